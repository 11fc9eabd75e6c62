/*
 * Receives device event notifications as a SOAP web service and defines the scan property names
 * and values that the rest of the code reads. Event acts only on the file-transferred event: it
 * loads the device's session by UUID and asks it to move the transferred file into the scan result
 * folder. Other event types are accepted and ignored. PropName holds PropNameValue pairs for the
 * job-settable scan properties, plus plain string keys for transfer settings and extension labels.
 * PropValue holds the literal values those properties take, grouped by property.
 */
using System; 
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using CommonOSA;


/// <summary>
/// Summary description for MfpSink
/// </summary>
[WebService(Namespace = "http://tempuri.org/")]
[WebServiceBinding(ConformsTo = System.Web.Services.WsiProfiles.BasicProfile1_1)]
public class MfpSink : System.Web.Services.WebService
{
    /// <summary>
    /// The action and namespaces here decide which SOAP requests reach this method. In the wrapped
    /// literal style, event-data is a child element and the other parameters are attributes of the
    /// wrapper element.
    /// </summary>
    [WebMethod]
    [SoapDocumentMethod(
        "urn:schemas-sc-jp:mfp:osa-1-1/Event",
        RequestNamespace = "urn:schemas-sc-jp:mfp:osa-1-1",
        ResponseNamespace = "urn:schemas-sc-jp:mfp:osa-1-1",
        Use = System.Web.Services.Description.SoapBindingUse.Literal,
        ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped
    )]
    public void Event(
        [XmlElement(ElementName = "event-data")]
        EVENT_DATA_TYPE eventdata, 
        [XmlAttribute("generic")] 
        ref string generic, 
        [XmlAttribute("product-family", DataType = "positiveInteger")] 
        String productfamily, 
        [XmlAttribute("product-version")] 
        String productversion,
        [XmlAttribute("operation-version")] 
        String operationversion
        )
    {
        //Start check login event
        if (eventdata.details is DETAILS_ON_FILE_TRANSFERRED_TYPE)
        {
            // Load runs before GetSession for the same device uuid. The explicit cast throws
            // InvalidCastException if the stored session is not a DeviceSession, and a null
            // session makes the MoveFile call throw.
            BaseHelper.Load(eventdata.deviceinfo.uuid);
            DeviceSession ds = (DeviceSession)BaseHelper.GetSession(eventdata.deviceinfo.uuid);
            // The file name comes from the device's event. MoveFile resolves it against the
            // configured scan folder and ignores names that fall outside it.
            ds.MoveFile(((DETAILS_ON_FILE_TRANSFERRED_TYPE)eventdata.details).filename);
        }
    }
}

namespace OSAScan
{
    /// <summary>
    /// Each static field pairs two strings. JobSettableProp uses the pair's value member for
    /// currentData lookups and its displyName member for resource keys.
    /// </summary>
    public class PropName : CommonConst
    {
        public static PropNameValue DUPLEX_MODE = new PropNameValue("DuplexMode", "DUPLEX_MODE");
        public static PropNameValue DUPLEX_DIR = new PropNameValue("DuplexDir", "DUPLEX_DIR");
        public static PropNameValue ROTATION = new PropNameValue("Rotation", "ROTATION");
        public static PropNameValue ORIGINAL_SIZE = new PropNameValue("OriginalSize", "ORIGINAL_SIZE");
        public static PropNameValue SEND_SIZE = new PropNameValue("SendSize", "SEND_SIZE");
        public static PropNameValue RESOLUTION = new PropNameValue("Resolution", "RESOLUTION");
        public static PropNameValue FILE_FORMAT = new PropNameValue("FileFormat", "FILE_FORMAT");
        public static PropNameValue PDF_PASSWORD = new PropNameValue("PdfPassword", "PDF_PASSWORD");
        public static PropNameValue COMPRESSION = new PropNameValue("Compression", "COMPRESSION");
        public static PropNameValue COMPRESSION_RATIO = new PropNameValue("CompressionRatio", "COMPRESSION_RATIO");
        public static PropNameValue COLOR_MODE = new PropNameValue("ColorMode", "COLOR_MODE");
        public static PropNameValue EXPOSURE_LEVEL = new PropNameValue("ExposureLevel", "EXPOSURE_LEVEL");
        public static PropNameValue EXPOSURE_MODE = new PropNameValue("ExposureMode", "EXPOSURE_MODE");
        public static PropNameValue SPECIAL_MODE = new PropNameValue("SpecialMode", "SPECIAL_MODE");
        public static PropNameValue PREVIEW = new PropNameValue("Preview", "PREVIEW");

        //add private value to transfer to host device 
        public const string TRANSRER_PROTOCOL = "TransferProtocol";
        public const string FILE_NAME = "FileName";
        public const string HTTP_URL = "HttpUrl";
        public const string SMB_USER_NAME = "SmbUsername";
        public const string SMB_PASSWORD = "SmbPassword";
        public const string SMB_DEST_PATH = "SmbDestPath";
        public const string FTP_URL_TYPE = "FtpUrlType";
        public const string FTP_HOST = "FtpHost";
        public const string FTP_DEST_PATH = "FtpDestPath";
        public const string TRANSRER_PROTOCOL_HTTP = "http";
        public const string TRANSRER_PROTOCOL_SMB = "smb";
        public const string TRANSRER_PROTOCOL_FTP = "ftp";
        /// <summary>
        /// SCAN_SMB and SCAN_FTP are compared with the ScanProtocol app setting in
        /// DeviceSession.MoveFile. SCAN_HTTP selects no folder there, so MoveFile returns without
        /// moving anything.
        /// </summary>
        public const string SCAN_HTTP = "scan-http";
        public const string SCAN_SMB = "scan-smb";
        public const string SCAN_FTP = "scan-ftp";
        /// <summary>
        /// Extension labels returned by DeviceSession.GetFileExtension for the FILE_FORMAT values.
        /// </summary>
        public const string TIF = "TIF";
        public const string PDF = "PDF";
        public const string JPG = "JPG";
        public const string XPS = "XPS";
        public const string FILE_TRANSFERRED_URL = "filetransferredUrl";
    }
    /// <summary>
    /// Literal property values grouped by property. GetFileExtension compares the FILE_FORMAT
    /// strings with the value returned by GetPropValue.
    /// </summary>
    public class PropValue
    {
        public const string TRUE = "true";
        public const string FALSE = "false";
        public class DUPLEX_MODE
        {
            public const string SIMPLEX = "simplex";
            public const string DUPLEX = "duplex";
        }
        public class ORIGINAL_SIZE
        {
            public const string AUTO = "auto";
        }
        public class SEND_SIZE
        {
            public const string AUTO = "auto";
        }
        /// <summary>
        /// Fifteen formats: GetFileExtension maps the twelve PDF variants to PDF, and maps tiff,
        /// jpeg and xps one to one.
        /// </summary>
        public class FILE_FORMAT
        {
            public const string PDF = "pdf";
            public const string PDFA = "pdfa";
            public const string ENCRYPT_PDF = "encrypt_pdf";
            public const string TIFF = "tiff";
            public const string JPEG = "jpeg";
            public const string XPS = "xps";
            public const string COMPACT_PDF = "compact_pdf";
            public const string COMPACT_PDF_ULTRA_FINE = "compact_pdf_ultra_fine";
            public const string COMPACT_PDFA = "compact_pdfa";
            public const string COMPACT_PDFA_ULTRA_FINE = "compact_pdfa_ultra_fine";
            public const string ENCRYPT_COMPACT_PDF = "encrypt_compact_pdf";
            public const string ENCRYPT_COMPACT_PDF_ULTRA_FINE = "encrypt_compact_pdf_ultra_fine";
            public const string PRIORITY_BLACK_PDF = "priority_black_pdf";
            public const string PRIORITY_BLACK_PDFA = "priority_black_pdfa";
            public const string ENCRYPT_PRIORITY_BLACK_PDF = "encrypt_priority_black_pdf";
        }
        public class COMPRESSION
        {
            public const string NONE = "none";
            public const string MH = "mh";
            public const string MR = "mr";
            public const string MMR = "mmr";
            public const string JPEG = "jpeg";
        }
        public class COMPRESSION_RATIO
        {
            public const string LOW = "low";
            public const string MIDDLE = "middle";
            public const string HIGH = "high";
            public const string PRIORITY_BLACK = "priority_black";
        }
        public class COLOR_MODE
        {
            public const string AUTO = "auto";
            public const string MONOCHROME = "monochrome";
            public const string GRAYSCALE = "grayscale";
            public const string FULL_COLOR = "fullcolor";
            public const string COLOR_GRAYSCALE = "color_grayscale";
        }
        public class SPECIAL_MODE
        {
            public const string NONE = "none";
        }
        /// <summary>
        /// Holds the strings minValue and maxValue, not numeric exposure levels.
        /// </summary>
        public class EXPOSURE_LEVEL
        {
            public const string MIN_VALUE = "minValue";
            public const string MAX_VALUE = "maxValue";
        }
    }

}

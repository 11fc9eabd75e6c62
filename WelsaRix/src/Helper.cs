using System;
using System.Web;
using System.IO;
using System.Security.Principal;
using System.Xml.Serialization;
using CommonOSA;

public class Helper : CommonOSA.BaseHelper  
{    
    // Parameters :
    /*
    CommonOSA.OsaRequestInfo req,             OSA OSA request information.
    string PhysicalApplicationPath,          PhysicalApplicationPath is absolute path of an application.
    string errPage = "ErrorPage.aspx?",      This is used as a prefix of the referenced URL when local error occures.
   
    DeviceSession s                          s contains void and a session is created with this method.
    
    The returned boolean:
    false : the destination folder cannot be accessed, otherwise the result of CommonOSA.BaseHelper.Create.
    */
    public static bool Create(CommonOSA.OsaRequestInfo req, string PhysicalApplicationPath, ref string errPage, out DeviceSession s)
    {
        // An out parameter must be assigned on every path, so the session exists even when the
        // folder check below returns false.
        s = new DeviceSession();
        s.appPath = PhysicalApplicationPath;
        // Example for error handling.
        String destFolder = GetAppSettingString("ScanResult");

        // The write check runs before the base Create, so a folder that cannot be written to stops
        // setup before any base session is built.
        if (!CommonOSA.BaseHelper.CheckForPermission(destFolder))
        {
            string strAccessCode = "ACCESS_FOLDER";
            // The message is appended to the caller's prefix, for example "ErrorPage.aspx?"
            // becomes "ErrorPage.aspx?InitializationError.aspx?code=ACCESS_FOLDER&msg=" followed
            // by the folder.
            errPage = errPage + string.Format("InitializationError.aspx?code={0}&msg={1}", strAccessCode, destFolder);         
            return false;
        }
        return CommonOSA.BaseHelper.Create(req, PhysicalApplicationPath, ref errPage, s);
    }
    // return an object casted to DeviceSession, not CommonOSA.Session.

    public static DeviceSession GetSession(HttpRequest request)
    {
        string deviceName = CommonOSA.OsaRequestInfo.GetDeviceId(request);
        // Sessions are keyed by device id. A stored session that is not a DeviceSession makes this
        // cast throw, while null passes through as null.
        return (DeviceSession)CommonOSA.BaseHelper.GetSession(deviceName);
    }

    public static void SetSession(HttpRequest request, DeviceSession Session)
    {
        string deviceName = CommonOSA.OsaRequestInfo.GetDeviceId(request);
        CommonOSA.BaseHelper.SetSession(deviceName, Session);
    }

    /// <summary>
    /// The connection string of the fax server's database on the given server, signed in with the
    /// DBUsername and DBPassword settings.
    /// </summary>
    public static string GetConnectionString(string server)
    {
        return string.Format("Data source={0};Initial Catalog=fxc;user id={1};password={2}", server, GetAppSettingString("DBUsername"), GetAppSettingString("DBPassword"));
    }

    // Parameters  DeviceSession s is to obtain information to create a scan job.
    public static SetJob.SetJobElements Scan(DeviceSession s)
    {      
        // This is set on the session before it is converted into job elements below.
        CommonOSA.BaseHelper.SetEventValue(s, "filetransferredUrl", s.req.GetAppBaseUrl() + "/MfpSink.asmx");

        SetJob.SetJobElements setJobElements = CommonOSA.BaseHelper.ConvertToSetJobElements(s);

        CommonOSA.BaseHelper.SetPropertyValue(setJobElements, "FileName", s.scanFileName);

        string strScanProtocol = CommonOSA.BaseHelper.GetAppSettingString("ScanProtocol");
        // A missing or unknown ScanProtocol value matches no case and leaves the transfer settings
        // as the conversion produced them.
        switch (strScanProtocol)
        {
            case "scan-http":
                CommonOSA.BaseHelper.SetPropertyValue(setJobElements, "TransferProtocol", "http");
                CommonOSA.BaseHelper.SetPropertyValue(setJobElements, "HttpUrl", s.req.GetAppBaseUrl() + "/HttpScanReceiver.aspx");
                break;
            case "scan-smb":
                CommonOSA.BaseHelper.SetPropertyValue(setJobElements, "TransferProtocol", "smb");
                CommonOSA.BaseHelper.SetPropertyValue(setJobElements, "SmbUsername", CommonOSA.BaseHelper.GetAppSettingString("SmbUsername"));
                CommonOSA.BaseHelper.SetPropertyValue(setJobElements, "SmbPassword", CommonOSA.BaseHelper.GetAppSettingString("SmbPassword"));
                CommonOSA.BaseHelper.SetPropertyValue(setJobElements, "SmbDestPath", CommonOSA.BaseHelper.GetAppSettingString("SmbDestination"));
                break;
            case "scan-ftp":
                CommonOSA.BaseHelper.SetPropertyValue(setJobElements, "FtpUrlType", "ftp");
                // The FTP host is this application's own host address, with files placed at the
                // root "/".
                CommonOSA.BaseHelper.SetPropertyValue(setJobElements, "FtpHost", s.req.GetAppHostAddress());
                CommonOSA.BaseHelper.SetPropertyValue(setJobElements, "FtpDestPath", "/");
                break;               
        }

        return setJobElements;
    }

    #region Print

    /// <summary>
    /// A method to create SetEvent information.
    /// Parameters: session is to determine the current session.
    /// Sets the file name and the download URL of the print file.
    /// </summary>
    public static SetJob.SetJobElements Print(DeviceSession currentSession)
    {
        SetJob.SetJobElements setJobElements = CommonOSA.BaseHelper.ConvertToSetJobElements(currentSession);

        FileInfo fInfo = new System.IO.FileInfo(currentSession.printFile);

        // truncate length of the file name to allowed max length.
        JobSettableProp p = new JobSettableProp(currentSession);
        // The limit stays "0", meaning no limit, when the FileName property list has no maxLength
        // entry. int.Parse throws on a non-numeric value.
        string StrMaxLength = "0";
        foreach (GetJob.PropertyAppInfo propInfo in p.GetPropList("FileName"))
        {
            switch (propInfo.name)
            {
                case "minLength":
                    break;
                case "maxLength":
                    StrMaxLength = propInfo.Value;
                    break;
            }
        }

        string strFileName = fInfo.Name;
        // With maxLength 8, "report2024.pdf" becomes "report20", so the extension can be cut off.
        if (int.Parse(StrMaxLength) > 0 && fInfo.Name.Length > int.Parse(StrMaxLength))
            strFileName = fInfo.Name.Substring(0, int.Parse(StrMaxLength));

        CommonOSA.BaseHelper.SetPropertyValue(setJobElements, "FileName", strFileName);

        // The download path uses the full name, so only the job FileName is shortened.
        string href = "/doc/" + fInfo.Name;
        CommonOSA.BaseHelper.SetPropertyValue(setJobElements, "HttpUrl", HttpUtility.UrlPathEncode(currentSession.req.GetAbsoluteUrl(href)));

        return setJobElements;
    }

    #endregion

    #region fax

    // This sub string includes the extension of the file, like 'abc....ext'. Names longer than 10 characters are cut to 9.
    public static string CutFileName(string strValue)
    {
        // Only the last dot-separated part is the extension, so "a.b.c" gives name "a.b". A name
        // with no dot gives an empty name and is returned unchanged.
        string[] parts = strValue.Split(new char[] { '.' });
        string[] nameParts = new string[parts.Length - 1];
        Array.Copy(parts, nameParts, parts.Length - 1);
        string name = string.Join(".", nameParts); // Name without the extension.

        string strExt = parts[parts.Length - 1];
        if (OSAPrint.PropValue.PAGE_SHOW_CHARACTER_COUNT < name.Length)
        {
            // For example, "quarterlyreport.pdf" becomes "quarterly....pdf". A name of exactly 10
            // characters is kept whole.
            return name.Substring(0, 9) + "...." + strExt;
        }

        return (strValue);

    }
    #endregion
}

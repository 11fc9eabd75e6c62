/*
 * Extends the base device session with scan and print state and builds the JSONP URLs for the
 * device's web API. Each URL carries the callback name and the session's vKey, and job URLs also
 * add a job id or a parameters URL. MoveFile handles a finished scan: it finds the transferred
 * file in the configured SMB or FTP folder and moves it into the application's scan result folder.
 * GetFileExtension reads the chosen file format through a JobSettableProp built on this session
 * and maps it to an extension label.
 */
using System;
using System.IO;
using System.Web;
using CommonOSA;

/// <summary>
/// Summary description for DeviceSession
/// </summary>


[Serializable()]
public class DeviceSession : BaseDeviceSession
{
    public string originalSizeLabel = string.Empty;
    public string sendSizeLabel = string.Empty;
    public string appPath = string.Empty;
    public string colorMode;
    public string printFile = string.Empty;
    public string xpsEnabled = string.Empty;
    public string postScriptEnabled = string.Empty;
    public string scanFileName;
    public string aspSessionID;
    public int currentPage;
    public bool isPrint = false;

    /// <summary>
    /// Path segment for the print API. The print URLs append it to GetAppWebBaseUrl, while the
    /// scan-side job URLs use GetAppWebUrl.
    /// </summary>
    public string appWebAppPathPrint = "mfpprint";
    /// <summary>
    /// callBack, vKey and jobId are appended without URL encoding in these builders, so they must
    /// already be URL-safe.
    /// </summary>
    public string GetDeviceSettingsURL(string callBack)
    {
        return req.GetAppWebBaseUrl()
            + "mfpcommon/GetDeviceSettings/v1?res=jsonp&callback=" + callBack + "&vkey=" + vKey;
    }

    public string GetJobSettableElementsURL(string callBack)
    {
        return req.GetAppWebUrl()
            + "/GetJobSettableElements/v1?res=jsonp&callback=" + callBack + "&vkey=" + vKey;
    }

    /// <summary>
    /// The key is encoded inside the parameters URL, and then the whole URL is encoded again so it
    /// stays a single paramsurl value. For example, key a&amp;b becomes a%26b inside, and %2526 in
    /// the outer query.
    /// </summary>
    public string ExecuteJobURL(string callBack, string key)
    {
        string paramsUrl = HttpUtility.UrlEncode(
            req.GetAppBaseUrl() + "/GetJobParams.aspx?key=" + HttpUtility.UrlEncode(key)
            );
        return req.GetAppWebUrl()
            + "/ExecuteJob/v1?res=jsonp&callback=" + callBack + "&vkey=" + vKey + "&paramsurl=" + paramsUrl;
    }

    public string GetJobStatusURL(string callBack, string jobId)
    {
        return req.GetAppWebUrl()
            + "/GetJobStatus/v1?res=jsonp&callback=" + callBack + "&vkey=" + vKey + "&jobid=" + jobId;
    }

    public string CancelJobURL(string callBack, string jobId)
    {
        return req.GetAppWebUrl()
            + "/CancelJob/v1?res=jsonp&callback=" + callBack + "&vkey=" + vKey + "&jobid=" + jobId;
    }

    public string GetLoginUserURL(string callBack)
    {
        return req.GetAppWebBaseUrl()
            + "mfpcommon/GetLoginUser/v1?res=jsonp&callback=" + callBack + "&vkey=" + vKey;
    }

    public void MoveFile(string scanFileName)
    {
        string scanFileDirectory = string.Empty;

        // Only scan-smb and scan-ftp set a folder. Any other protocol leaves the path empty,
        // Directory.Exists returns false for it, and the method returns.
        switch (BaseHelper.GetAppSettingString("ScanProtocol"))
        {
            case OSAScan.PropName.SCAN_SMB:
                scanFileDirectory = BaseHelper.GetAppSettingString("SmbSharedFolderPath");
                break;
            case OSAScan.PropName.SCAN_FTP:
                scanFileDirectory = BaseHelper.GetAppSettingString("FtpRoot");
                break;
        }

        if (false == Directory.Exists(scanFileDirectory)) { return; }

        // The root ends in exactly one separator, so the prefix test below rejects a sibling
        // folder such as C:\scan2 for the root C:\scan.
        string scanRoot = Path.GetFullPath(scanFileDirectory)
            .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)
            + Path.DirectorySeparatorChar;
        // GetFullPath resolves '..' segments, so a name like ..\x lands outside the root and fails
        // the prefix check. An absolute scanFileName replaces the folder in Path.Combine and is
        // rejected the same way.
        string scanFile = Path.GetFullPath(Path.Combine(scanFileDirectory, scanFileName));

        if (false == scanFile.StartsWith(scanRoot, StringComparison.OrdinalIgnoreCase)) { return; }

        if (false == File.Exists(scanFile)) { return; }

        // The destination keeps only the file name part, so folders inside the transferred name
        // are dropped.
        string scanResultDirectory = Path.Combine(
            this.appPath,
            BaseHelper.GetAppSettingString("ScanResult"));
        string destFile = Path.Combine(scanResultDirectory, Path.GetFileName(scanFileName));

        // An existing destination is never overwritten; the scanned file stays where it is.
        if (File.Exists(destFile)) { return; }

        // Only UnauthorizedAccessException is swallowed here. Other IO errors propagate to the
        // caller, such as the MfpSink event handler.
        try
        {
            File.Move(scanFile, destFile);
        }
        catch (UnauthorizedAccessException)
        {
            //ignore
        }
    }

    /// <summary>
    /// Get file extension
    /// </summary>
    /// <returns></returns>
    private string GetFileExtension()
    {
        string fileFormat = string.Empty;

        // Built on this session, so it reads this session's currentData. A missing description
        // document or value leaves fileFormat null, and null is returned.
        JobSettableProp jspFileFormat = new JobSettableProp(this);

        fileFormat = jspFileFormat.GetPropValue(OSAScan.PropName.FILE_FORMAT.value);


        if (!String.IsNullOrEmpty(fileFormat))
        {
            // The twelve PDF variants map to PDF, tiff to TIF, jpeg to JPG and xps to XPS. An
            // unlisted format is returned unchanged, and a null or empty value is returned as it
            // is.
            switch (fileFormat)
            {
                case OSAScan.PropValue.FILE_FORMAT.PDF:
                case OSAScan.PropValue.FILE_FORMAT.PDFA:
                case OSAScan.PropValue.FILE_FORMAT.ENCRYPT_PDF:
                case OSAScan.PropValue.FILE_FORMAT.COMPACT_PDF:
                case OSAScan.PropValue.FILE_FORMAT.COMPACT_PDF_ULTRA_FINE:
                case OSAScan.PropValue.FILE_FORMAT.COMPACT_PDFA:
                case OSAScan.PropValue.FILE_FORMAT.COMPACT_PDFA_ULTRA_FINE:
                case OSAScan.PropValue.FILE_FORMAT.ENCRYPT_COMPACT_PDF:
                case OSAScan.PropValue.FILE_FORMAT.ENCRYPT_COMPACT_PDF_ULTRA_FINE:
                case OSAScan.PropValue.FILE_FORMAT.PRIORITY_BLACK_PDF:
                case OSAScan.PropValue.FILE_FORMAT.PRIORITY_BLACK_PDFA:
                case OSAScan.PropValue.FILE_FORMAT.ENCRYPT_PRIORITY_BLACK_PDF:
                    fileFormat = OSAScan.PropName.PDF;
                    break;
                case OSAScan.PropValue.FILE_FORMAT.TIFF:
                    fileFormat = OSAScan.PropName.TIF;
                    break;
                case OSAScan.PropValue.FILE_FORMAT.JPEG:
                    fileFormat = OSAScan.PropName.JPG;
                    break;
                case OSAScan.PropValue.FILE_FORMAT.XPS:
                    fileFormat = OSAScan.PropName.XPS;
                    break;
            }
        }

        return fileFormat;
    }

    public string GetPrintJobSettableElementsURL(string callBack)
    {
        return req.GetAppWebBaseUrl()
            + appWebAppPathPrint + "/GetJobSettableElements/v1?res=jsonp&callback=" + callBack + "&vkey=" + vKey;
    }

    public string ExecutePrintJobURL(string callBack, string key)
    {
        string paramsUrl = HttpUtility.UrlEncode(
             req.GetAppBaseUrl() + "/GetJobParams.aspx?key=" + HttpUtility.UrlEncode(key)
             );
        return req.GetAppWebBaseUrl()
            + appWebAppPathPrint + "/ExecuteJob/v1?res=jsonp&callback=" + callBack + "&vkey=" + vKey + "&paramsurl=" + paramsUrl;
    }

    public string GetPrintJobStatusURL(string callBack, string jobId)
    {
        return req.GetAppWebBaseUrl()
            + appWebAppPathPrint + "/GetJobStatus/v1?res=jsonp&callback=" + callBack + "&vkey=" + vKey + "&jobid=" + jobId;
    }

    public string CancelPrintJobURL(string callBack, string jobId)
    {
        return req.GetAppWebBaseUrl()
            + appWebAppPathPrint + "/CancelJob/v1?res=jsonp&callback=" + callBack + "&vkey=" + vKey + "&jobid=" + jobId;
    }

}

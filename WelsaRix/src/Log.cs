using System;
using System.IO;

/// <summary>
/// Summary description for Log
/// </summary>
public class Log
{
    private string _serverLoc = String.Empty;
    /// <summary>
    /// logFile Constructor
    /// </summary>
    /// <param name="location"></param>
	public Log(string location)
	{
        // location is a folder. Each log file name is appended to it after a backslash.
        _serverLoc = location;
	}

    /// <summary>
    /// Create HTTP server logs in debug view mode
    /// </summary>
    /// <param name="msg"></param>
    public void DebugLog(string msg)
    {
        // The file is opened in append mode, created if absent, shared with other writers, and
        // closed before the method returns. Timestamps use local time in the current culture's format.
        using (StreamWriter writer = new StreamWriter(new FileStream(_serverLoc + "\\DebugLog.txt", FileMode.Append, FileAccess.Write, FileShare.ReadWrite)))
        {
            writer.WriteLine(string.Format("[{0}] - {1}", System.DateTime.Now.ToString(), msg));
        } // end of using    
    }


    /// <summary>
    /// Create SYSlogs
    /// </summary>
    /// <param name="msg"></param>
    public void SysLog(string msg)
    {
        using (StreamWriter writer = new StreamWriter(new FileStream(_serverLoc + "\\SysLog.txt", FileMode.Append, FileAccess.Write, FileShare.ReadWrite)))
        {
            writer.WriteLine(string.Format("[{0}] - {1}", System.DateTime.Now.ToString(), msg));
        } // end of using    
    }


}

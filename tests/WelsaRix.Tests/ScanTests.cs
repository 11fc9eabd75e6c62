/*
 * Exercises the scan side: starting the device session, the scan setting pages, a scan job, the
 * HTTP receiver, and moving transferred files into result/. ScanMain builds a session up to Main
 * in the order the pages' scripts post, and Key and JobParams then read what GetJobParams returns
 * for that device. Settings writes a temporary configuration for a new AppDomain, so that
 * Helper.Create and DeviceSession.MoveFile run under other appSettings. Data crosses into and out
 * of that domain through SetData and GetData, and each test unloads its domain when done.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Script.Serialization;
using System.Xml.Linq;
using WelsaRix.Tests;
using Xunit;

// The start on the device, the scan setting pages and the scan job, through the panel (the MFP stand-in).
public class ScanTests
{
    /// <summary>
    /// The namespace of the elements in GetJobParams' XML answer.
    /// </summary>
    static readonly XNamespace Osa = "urn:schemas-sc-jp:mfp:osa-1-1";
    /// <summary>The application's web root, where scans land in result/.</summary>
    static readonly string Web = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../WelsaRix/src"));

    /// <summary>Starts the device session and the scan job as the pages' scripts do; the last page is Main.</summary>
    static Panel ScanMain()
    {
        Panel p = new Panel();
        p.Start();
        p.Get("ScanDefault.aspx");
        p.Submit(null, new Dictionary<string, string> { { "JobSettableElements", p.CallDevice()["GetJobSettableElementsCallback"] } });
        Assert.EndsWith("/Main.aspx", p.Url.AbsolutePath);
        return p;
    }

    /// <summary>The device's key, as Main's ExecuteJob address names it.</summary>
    static string Key(Panel p)
    {
        // The key sits in a URL-encoded query inside Main's HTML, where %3d is '='.
        return Regex.Match(p.Html, "key%3d(\\w+)").Groups[1].Value;
    }

    /// <summary>The job properties GetJobParams gives the device, values of a repeated property joined by ','.</summary>
    static Dictionary<string, string> JobParams(string key)
    {
        XElement complex = XDocument.Parse(new WebClient().DownloadString(Panel.PanelUrl + "GetJobParams.aspx?key=" + key)).Root
            .Element(Osa + "config-data").Element(Osa + "complex");
        // Grouping keeps every value of a property that is named more than once; for example, two
        // special modes give blank_and_back_shadow_skip,job_build.
        return complex.Elements(Osa + "property").GroupBy(e => (string)e.Attribute("sys-name"))
            .ToDictionary(g => g.Key, g => string.Join(",", g.Select(e => e.Value)));
    }

    /// <summary>Runs code in a domain whose configuration has the given appSettings (the running application's are fixed).</summary>
    static AppDomain Settings(params string[] keyValues)
    {
        string config = Path.GetTempFileName();
        // Arguments are read in pairs: Settings("A","1","B","2") writes two add elements, and an
        // odd last argument is dropped by the integer division.
        File.WriteAllText(config, "<configuration><appSettings>" + string.Concat(Enumerable.Range(0, keyValues.Length / 2)
            .Select(i => "<add key='" + keyValues[2 * i] + "' value='" + keyValues[2 * i + 1] + "'/>")) + "</appSettings></configuration>");
        // ApplicationBase is the test folder, so the new domain loads the same assemblies and
        // reads only the temporary configuration.
        return AppDomain.CreateDomain("settings", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
    }

    [Theory]
    [InlineData(null, "/LOGIN.aspx")]
    [InlineData("{\"loginName\":\"CORP\\\\alice\",\"domainName\":\"CORP\",\"emailAddress\":\"\",\"employeeID\":\"\"}", "/fxMainMenu.aspx")]
    public void StartFillsDeviceSession(string sso, string page)
    {
        Panel p = new Panel();
        p.Get("Default.aspx");
        Dictionary<string, string> device = p.CallDevice();
        // Default asks the device for exactly these three results.
        Assert.Equal(new[] { "GetDeviceSettingsCallback", "GetJobSettableElementsCallback", "GetLoginUserElementsCallback" }, device.Keys.OrderBy(k => k));

        // A null SSO leads to the login page; SSO JSON with a login and domain name goes straight
        // to the fax main menu.
        p.Submit(null, new Dictionary<string, string> { { "JobSettableElements", device["GetJobSettableElementsCallback"] }, { "SSO", sso } });

        Assert.Equal(page, p.Url.AbsolutePath);
        if (sso == null)
        {
            Assert.Contains("href='VGA.css'", p.Html);
        }
        // Both paths leave ColorMode auto in the device's job parameters.
        Assert.Equal("auto", JobParams("MFP0001")["ColorMode"]);
    }

    static void Create()
    {
        string err = "";
        DeviceSession s;
        // Runs inside the settings domain; the result goes back as a bool and a string, which both
        // cross domains by value.
        AppDomain.CurrentDomain.SetData("ok", Helper.Create(null, "/tmp", ref err, out s));
        AppDomain.CurrentDomain.SetData("err", err);
    }

    [Fact]
    public void UnwritableResultFolderStopsStart()
    {
        AppDomain d = Settings("ScanResult", "/proc/welsarix");
        d.DoCallBack(Create);
        Assert.False((bool)d.GetData("ok"));
        // The error is a page address that carries the code and the folder.
        Assert.Equal("InitializationError.aspx?code=ACCESS_FOLDER&msg=/proc/welsarix", d.GetData("err"));
        AppDomain.Unload(d);
    }

    [Theory]
    [InlineData("ResolutionSetting", "HiddenResolution", "id_resolution_2", "HiddenResolution=id_resolution_4", "Resolution", "400")]
    [InlineData("ColorModeSetting", "HiddenColorMode", "id_color_mode_1", "HiddenColorMode=id_color_mode_3", "ColorMode", "fullcolor")]
    [InlineData("SendSizeSetting", "HiddenSendSize", "id_send_size_0", "HiddenSendSize=id_send_size_11", "SendSize", "invoice_r")]
    [InlineData("SourceSetting", "HiddenRotation", "id_rotation_0", "HiddenRotation=id_rotation_1", "Rotation", "rot_90")]
    [InlineData("FileFormatSetting", "HiddenFileFormat", "tiff", "HiddenFileFormat=xps", "FileFormat", "xps")]
    [InlineData("SpModeSetting", "HiddenSpecialMode1", "", "HiddenSpecialMode1=id_special_mode_2&HiddenSpecialMode2=id_special_mode_3", "SpecialMode", "blank_and_back_shadow_skip,job_build")]
    [InlineData("SpModeSetting", "HiddenSpecialMode1", "", "", "SpecialMode", "none")]
    public void SettingPageStoresChoice(string page, string hidden, string current, string choice, string property, string expected)
    {
        Panel p = ScanMain();
        string key = Key(p);
        p.Get(page + ".aspx");
        Dictionary<string, string> f = p.Fields();
        Assert.Equal(current, f[hidden]);
        // Only button ids are checked for the selected colour; FileFormat uses a plain value, and
        // SpModeSetting starts empty.
        if (current.StartsWith("id_"))
        {
            Assert.Contains("background-color:" + CommonOSA.BasePage.SELECTED_COLOR, p.Tag("input", "id=\"" + current + "\"")["style"]);
        }
        System.Collections.Specialized.NameValueCollection changes = HttpUtility.ParseQueryString(choice);
        foreach (string k in changes) { f[k] = changes[k]; }
        // Finds the input whose value is OK and posts its name, as clicking it would.
        f[Regex.Match(p.Html, "name=\"(\\w+)\" value=\"OK\"").Groups[1].Value] = "OK";

        // Posted without following the redirect: Main sets the fax defaults again when it loads.
        HttpWebRequest req = (HttpWebRequest)WebRequest.Create(p.Url);
        req.CookieContainer = p.Cookies;
        req.AllowAutoRedirect = false;
        req.Method = "POST";
        req.ContentType = "application/x-www-form-urlencoded";
        byte[] body = Encoding.UTF8.GetBytes(string.Join("&", f.Select(x => HttpUtility.UrlEncode(x.Key) + "=" + HttpUtility.UrlEncode(x.Value))));
        using (Stream s = req.GetRequestStream()) { s.Write(body, 0, body.Length); }
        // 302 Found shows that the page accepted the post and redirected.
        using (HttpWebResponse res = (HttpWebResponse)req.GetResponse()) { Assert.Equal(HttpStatusCode.Found, res.StatusCode); }

        // Uses the key read before the post.
        Assert.Equal(expected, JobParams(key)[property]);
    }

    [Fact]
    public void RotatedOnlySizeIsLabelledAsBase()
    {
        Panel p = ScanMain();
        string key = Key(p);
        p.Get("OriginalSizeSetting.aspx");
        // id_original_size_12 is labelled Invoice on the page, while the job gets invoice_r.
        Assert.Equal("A4 (rotated)", p.Tag("input", "id=\"id_original_size_3\"")["value"]);
        Assert.Equal("Invoice", p.Tag("input", "id=\"id_original_size_12\"")["value"]);

        p.Submit("id_btn_ok", new Dictionary<string, string> { { "HiddenOriginalSize", "id_original_size_12" } });

        Assert.Equal("Invoice", p.Tag("input", "id=\"id_btn_original_size\"")["value"]);
        Assert.Equal("invoice_r", JobParams(key)["OriginalSize"]);
    }

    [Fact]
    public void ScanJobDeliversFileOverHttp()
    {
        Panel p = ScanMain();
        p.Post("SetParameter.aspx", new Dictionary<string, string> { { "Preview", "true" } });
        p.Get("Main.aspx");
        Assert.True(p.Tag("input", "id=\"id_preview\"").ContainsKey("checked"));

        // The callback is JSON text, and the fourth piece between quotes is the job id, as long as
        // jobId is the first key: {"jobId":"J1"} splits into {, jobId, :, J1, }.
        string jobId = p.CallDevice()["ExecuteJobCallback"].Split('"')[3];
        p.Post("JobStatus.aspx", new Dictionary<string, string> { { "jid", jobId } });
        string status = Regex.Match(p.Html, "'(http[^']*GetJobStatus[^']*)'").Groups[1].Value;
        Assert.Contains("\"FINISHED\"", Panel.WaitForJob(status));
        Assert.Matches("<div id=\"FINISHED\"[^>]*><p>[^<]+</p></div>", p.Html);

        Dictionary<string, object> job = new JavaScriptSerializer().Deserialize<List<Dictionary<string, object>>>(new WebClient().DownloadString(Panel.PanelUrl + "_stub/jobs"))
            .Single(j => (string)j["jobId"] == jobId);
        Dictionary<string, object> param = (Dictionary<string, object>)job["params"];
        // JavaScriptSerializer gives event as an int, so it is compared with 200 and not "200".
        Assert.Equal(new object[] { "http", "true", 200 }, new[] { param["TransferProtocol"], param["Preview"], job["event"] });
        Assert.EndsWith("/HttpScanReceiver.aspx", (string)param["HttpUrl"]);
        Assert.EndsWith("/MfpSink.asmx", (string)param["filetransferredUrl"]);
        // The received file is stored in the web root's result folder, named by FileName plus
        // .tif.
        Assert.True(File.Exists(Path.Combine(Web, "result", param["FileName"] + ".tif")));
    }

    static HttpStatusCode Upload(string name)
    {
        using (HttpClient http = new HttpClient())
        using (MultipartFormDataContent form = new MultipartFormDataContent())
        {
            // The body is the same four bytes on every call; only the file name varies.
            form.Add(new ByteArrayContent(Encoding.ASCII.GetBytes("scan")), "file", name);
            return http.PostAsync(Panel.AppUrl + "HttpScanReceiver.aspx", form).Result.StatusCode;
        }
    }

    [Fact]
    public void ReceiverStoresOnlyScansInsideResultAndSurvivesAFailedSave()
    {
        string id = Guid.NewGuid().ToString("N");
        // Both answers are OK even where nothing is stored: the .aspx name is not written, and the
        // pdf lands in result and not one folder up.
        Assert.Equal(HttpStatusCode.OK, Upload(id + ".aspx"));
        Assert.Equal(HttpStatusCode.OK, Upload("..\\" + id + ".pdf"));
        Assert.False(File.Exists(Path.Combine(Web, "result", id + ".aspx")));
        Assert.False(File.Exists(Path.Combine(Web, id + ".pdf")));
        Assert.Equal("scan", File.ReadAllText(Path.Combine(Web, "result", id + ".pdf")));

        // A folder where the file would go makes the save fail; the application goes on.
        Directory.CreateDirectory(Path.Combine(Web, "result", id + "d.pdf"));
        // Its status is not checked; the upload after it must still succeed.
        Upload(id + "d.pdf");
        Assert.Equal(HttpStatusCode.OK, Upload(id + "e.pdf"));
        Assert.True(File.Exists(Path.Combine(Web, "result", id + "e.pdf")));
    }

    static void Move()
    {
        // appPath and the file name come from the test domain through GetData.
        new DeviceSession { appPath = (string)AppDomain.CurrentDomain.GetData("app") }.MoveFile((string)AppDomain.CurrentDomain.GetData("name"));
    }

    [Theory]
    [InlineData("scan-smb", "a.tif", false, true)]
    [InlineData("scan-ftp", "a.tif", false, true)]
    [InlineData("scan-smb", "../a.tif", false, false)]
    [InlineData("scan-smb", "a.tif", true, false)]
    public void TransferredFileMovesIntoResult(string protocol, string name, bool existing, bool moved)
    {
        // Each case works in its own temp folder: in/ holds the scanned file, and app/result/ is
        // the target.
        string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        string scanned = Path.Combine(dir, "in", name), result = Path.Combine(dir, "app", "result", "a.tif");
        Directory.CreateDirectory(Path.Combine(dir, "in"));
        Directory.CreateDirectory(Path.GetDirectoryName(result));
        File.WriteAllText(scanned, "scan");
        if (existing) { File.WriteAllText(result, "old"); }

        // The SMB share and the FTP root both point at in/, so either protocol finds the same
        // file; ScanResult is resolved under app.
        AppDomain d = Settings("ScanProtocol", protocol, "SmbSharedFolderPath", dir + "/in", "FtpRoot", dir + "/in", "ScanResult", "result");
        d.SetData("app", Path.Combine(dir, "app"));
        d.SetData("name", name);
        d.DoCallBack(Move);
        AppDomain.Unload(d);

        // A moved file is gone from in/; a name with ../, or an existing target, leaves it in
        // place and keeps the old result.
        Assert.Equal(!moved, File.Exists(scanned));
        Assert.Equal(moved ? "scan" : existing ? "old" : null, File.Exists(result) ? File.ReadAllText(result) : null);
    }
}

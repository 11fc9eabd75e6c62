/*
 * Unit tests that run the shared page and helper code in-process, with no web server. A static
 * constructor points ASP.NET's global resource lookup at the application assembly. Worker and
 * Request build an HttpRequest from a plain header collection. Session loads DeviceSession from
 * the Json constant, which every property test starts from. ListPage is a minimal BasePage whose
 * only job is to exercise the button-list builder.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.Hosting;
using System.Web.UI.WebControls;
using System.Xml.Linq;
using CommonOSA;
using Xunit;

// The shared core rules: job settings, request information, the device JSON in and the job XML out, list buttons.
public class CoreTests
{
    /// <summary>
    /// The device response the property tests depend on is one ScanJob complex with three
    /// properties. ColorMode is a list that defaults to auto. SpecialMode is a list of none, a and
    /// b that defaults to none. FileName is a string carrying one appInfo entry, maxLength 64.
    /// </summary>
    const string Json = "{\"JobSettableElementsResponse\":{\"xmldocout\":{\"complex\":[{\"sysname\":\"ScanJob\",\"property\":["
        + "{\"sysname\":\"ColorMode\",\"isType\":\"list\",\"value\":\"auto\",\"allowedValueList\":[\"auto\",\"monochrome\",\"fullcolor\"]},"
        + "{\"sysname\":\"SpecialMode\",\"isType\":\"list\",\"value\":\"none\",\"allowedValueList\":[\"none\",\"a\",\"b\"]},"
        + "{\"sysname\":\"FileName\",\"isType\":\"string\",\"value\":\"\",\"appInfo\":[{\"name\":\"maxLength\",\"Value\":\"64\"}]}"
        + "]}]},\"generic\":\"1.0\"}}";

    /// <summary>
    /// AppGlobalResourcesAssembly has no public setter, so it is set by reflection. A static
    /// constructor runs before the first test instance is built, so every test sees the setting,
    /// including the resource-text lookups in PropTextComesFromResourceKey.
    /// </summary>
    static CoreTests()
    {
        // Global resources come from the application's assembly, as in the running application.
        typeof(HttpContext).GetField("AppGlobalResourcesAssembly", BindingFlags.Static | BindingFlags.NonPublic)
            .SetValue(null, typeof(DeviceSession).Assembly);
    }

    /// <summary>A request carrying the given headers.</summary>
    class Worker : SimpleWorkerRequest
    {
        /// <summary>
        /// Answers both known and unknown header lookups; a header that is absent reads as null.
        /// </summary>
        readonly NameValueCollection headers;
        /// <summary>
        /// The application path is "/" and the physical path is /tmp, with an empty query string;
        /// page output goes to TextWriter.Null and is discarded.
        /// </summary>
        public Worker(NameValueCollection headers) : base("/", "/tmp", "Default.aspx", "", TextWriter.Null) { this.headers = headers; }
        /// <summary>
        /// ASP.NET asks for known headers such as User-Agent by index, so the index is turned back
        /// into its name and read from the same collection.
        /// </summary>
        public override string GetKnownRequestHeader(int index) { return headers[GetKnownRequestHeaderName(index)]; }
        public override string GetUnknownRequestHeader(string name) { return headers[name]; }
        /// <summary>
        /// Headers with no known index (GetKnownRequestHeaderIndex gives -1), such as X-UISessionId
        /// or X-WA-Port, are reported as name and value pairs.
        /// </summary>
        public override string[][] GetUnknownRequestHeaders()
        {
            return headers.AllKeys.Where(k => GetKnownRequestHeaderIndex(k) < 0).Select(k => new[] { k, headers[k] }).ToArray();
        }
    }

    /// <summary>
    /// User-Agent and X-UISessionId "ui-1" are always sent. The resolution and port headers are
    /// added only when not null, so tests can cover their absence.
    /// </summary>
    static OsaRequestInfo Request(string agent, string resolution, string port)
    {
        NameValueCollection h = new NameValueCollection { { "User-Agent", agent }, { "X-UISessionId", "ui-1" } };
        if (resolution != null) { h["X-BC-Resolution"] = resolution; }
        if (port != null) { h["X-WA-Port"] = port; }
        return new OsaRequestInfo(new HttpContext(new Worker(h)).Request, "sid");
    }

    static DeviceSession Session()
    {
        DeviceSession s = new DeviceSession();
        // Fills the session's settable elements from Json. Every property value and allowed list
        // used below comes from there.
        BaseHelper.JsonDeSerialize(Json, s);
        return s;
    }

    /// <summary>
    /// In these rows, product-family="37" with no resolution header gives VGA, while 99 gives
    /// Half-VGA. An explicit WVGA header gives Css/WVGA. Port "8081;x" is read as 8081, and a
    /// missing port reads as "0". An agent without OpenSystems gives a null family.
    /// </summary>
    [Theory]
    [InlineData("Mozilla/5.0 (OpenSystems; product-family=\"37\"; x)", null, "8081;x", "37", "VGA", "8081")]
    [InlineData("Mozilla/5.0 (OpenSystems; product-family=\"99\"; x)", null, null, "99", "Half-VGA", "0")]
    [InlineData("Mozilla/5.0 (OpenSystems; product-family=\"57\"; x)", "WVGA", "80", "57", "Css/WVGA", "80")]
    [InlineData("Mozilla/5.0", null, null, null, "Half-VGA", "0")]
    public void RequestInfoReadsPanelHeaders(string agent, string resolution, string port, string family, string css, string webPort)
    {
        OsaRequestInfo req = Request(agent, resolution, port);
        Assert.Equal(family, req.GetProductFamily());
        Assert.Equal(css, req.GetBC_Resolution());
        Assert.Equal(webPort, req.GetAppWebPort());
    }

    /// <summary>
    /// Setting an unknown property is ignored. The default still reads the JSON value auto after
    /// ColorMode is changed. A single value set on a property that already holds several values
    /// reads back null, while the multi-value list stays. GetPropList gives the allowed values of a
    /// list property, or the appInfo array of a string property such as FileName.
    /// </summary>
    [Fact]
    public void PropKeepsSingleAndMultiValues()
    {
        DeviceSession s = Session();
        JobSettableProp prop = new JobSettableProp(s);
        prop.SetPropValue("ColorMode", "monochrome");
        prop.SetPropValue("Unknown", "x");
        prop.SetMultiPropValue("SpecialMode", new List<string> { "a", "b" });
        prop.SetPropValue("SpecialMode", "a");

        Assert.Equal("monochrome", prop.GetPropValue("ColorMode"));
        Assert.Equal("auto", prop.GetDefaultPropValue("ColorMode"));
        Assert.Null(prop.GetPropValue("Unknown"));
        Assert.Null(prop.GetPropValue("SpecialMode"));
        Assert.Equal(new[] { "a", "b" }, prop.GetMultiPropValue("SpecialMode"));
        Assert.Equal(new[] { "none", "a", "b" }, prop.GetPropList("SpecialMode"));
        Assert.Equal("64", ((GetJob.PropertyAppInfo[])prop.GetPropList("FileName"))[0].Value);
        // A session with no JSON loaded has no properties, so any read gives null.
        Assert.Null(new JobSettableProp(new DeviceSession()).GetPropValue("ColorMode"));
    }

    /// <summary>
    /// A known value maps to its resource text, and so does a value containing a slash ("a4/r"). An
    /// unknown value is echoed as given, and null gives an empty string.
    /// </summary>
    [Theory]
    [InlineData("monochrome", "Monochrome")]
    [InlineData("a4/r", "A4 (rotated)")]
    [InlineData("NOPE", "NOPE")]
    [InlineData(null, "")]
    public void PropTextComesFromResourceKey(string value, string text)
    {
        // Only the "a4/r" row is an original-size value; every other row is looked up as a colour
        // mode.
        PropNameValue name = value == "a4/r" ? OSAScan.PropName.ORIGINAL_SIZE : OSAScan.PropName.COLOR_MODE;
        Assert.Equal(text, new JobSettableProp(Session()).GetResourcePropVal(name, value));
    }

    /// <summary>
    /// The property order in the output is as follows. The JSON properties come first, in JSON
    /// order: ColorMode keeps auto, SpecialMode is written once per value, and FileName keeps its
    /// place but takes the new value "scan1". Next comes the event value added by
    /// ConvertToSetJobElements. Last is HttpUrl, which did not exist before and is appended.
    /// </summary>
    [Fact]
    public void SessionGoesOutAsJobElementsXml()
    {
        DeviceSession s = Session();
        // Gives the session a request, so that the X-UISessionId header "ui-1" reaches the JobId
        // element.
        s.req = Request("Mozilla/5.0 (OpenSystems; product-family=\"37\")", null, "8081");
        new JobSettableProp(s).SetMultiPropValue("SpecialMode", new List<string> { "a", "b" });
        BaseHelper.SetEventValue(s, "filetransferredUrl", "http://h/MfpSink.asmx");
        SetJob.SetJobElements job = BaseHelper.ConvertToSetJobElements(s);
        BaseHelper.SetPropertyValue(job, "FileName", "scan1");
        BaseHelper.SetPropertyValue(job, "HttpUrl", "http://h/r");

        string xml = BaseHelper.Serialize(job);
        Assert.StartsWith("<?xml version=\"1.0\" encoding=\"utf-8\"?>", xml);
        XNamespace ns = "urn:schemas-sc-jp:mfp:osa-1-1";
        XElement root = XDocument.Parse(xml).Root;
        Assert.Equal(ns + "SetJobElements", root.Name);
        Assert.Equal("scan", (string)root.Element(ns + "JobId").Element(ns + "job-type"));
        Assert.Equal("ui-1", (string)root.Element(ns + "JobId").Element(ns + "UISessionId"));
        XElement complex = root.Element(ns + "config-data").Element(ns + "complex");
        Assert.Equal("ScanJob", (string)complex.Attribute("sys-name"));
        Assert.Equal(new[] { "ColorMode=auto", "SpecialMode=a", "SpecialMode=b", "FileName=scan1", "filetransferredUrl=http://h/MfpSink.asmx", "HttpUrl=http://h/r" },
            complex.Elements(ns + "property").Select(p => (string)p.Attribute("sys-name") + "=" + p.Value));
    }

    [Fact]
    public void LoginUserJsonFillsSsoFields()
    {
        DeviceSession s = new DeviceSession();
        // The C# literal holds a JSON escape that decodes to CORP\jdoe. The login name is kept
        // whole, not split into user and domain, and the missing domainName stays null.
        BaseHelper.JsonDeSerializeSSO("{\"loginName\":\"CORP\\\\jdoe\",\"emailAddress\":\"j@x\",\"employeeID\":\"7\"}", s);
        Assert.Equal(new[] { "CORP\\jdoe", null, "j@x", "7" }, new[] { s.SSOloginName, s.SSOdomainName, s.SSOemailAddress, s.SSOemployeeID });
    }

    [Fact]
    public void PermissionOnlyForWritableFolder()
    {
        // A new GUID folder that does not exist yet. The check must create it (Directory.GetFiles
        // would throw otherwise) and leave no file behind in it.
        string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "result");
        Assert.True(BaseHelper.CheckForPermission(folder));
        Assert.Empty(Directory.GetFiles(folder));
        // No directory can be made under /proc, so the check must report false rather than throw.
        Assert.False(BaseHelper.CheckForPermission("/proc/welsarix"));
    }

    /// <summary>
    /// Reaches BasePage's list-button builder with a chosen property set. IsLoopContinue returns
    /// true for auto, which keeps auto out of the buttons, so only monochrome and fullcolor are
    /// built.
    /// </summary>
    class ListPage : BasePage
    {
        public ListPage(JobSettableProp p) { prop = p; }
        protected override bool IsLoopContinue(System.Web.UI.Control f, string[] l, PropNameValue n, string v) { return v == "auto"; }
    }

    [Fact]
    public void ListButtonsMarkCurrentValueAndMapBack()
    {
        DeviceSession s = Session();
        JobSettableProp prop = new JobSettableProp(s);
        prop.SetPropValue("ColorMode", "fullcolor");
        Panel form = new Panel();
        HiddenField hidden = new HiddenField { ID = "HiddenColorMode" };

        // The current value is fullcolor, so its button, id_color_mode_2, gets SELECTED_COLOR as
        // its background and its id is written into the hidden field. The click script passes the
        // button id, the group div id and the hidden field id. The first control added to the form
        // is the literal that opens the group div.
        List<WebControl> list = new ListPage(prop).CreateListButtons(form, BasePage.ControlType.Button, OSAScan.PropName.COLOR_MODE, "btn", hidden);

        Assert.Equal(new[] { "id_color_mode_1", "id_color_mode_2" }, list.Select(c => c.ID));
        Assert.Equal("id_color_mode_2", hidden.Value);
        Assert.Equal(new[] { null, BasePage.SELECTED_COLOR }, list.Select(c => c.Style["background-color"]));
        Assert.Equal("return SelectedControl('id_color_mode_1', 'id_div_group_color_mode', 'HiddenColorMode');", ((Button)list[0]).OnClientClick);
        Assert.Equal("<div id=\"id_div_group_color_mode\">", ((System.Web.UI.LiteralControl)form.Controls[0]).Text);
        // Stores the buttons under key K so that a button id maps back to its value. An unknown
        // key gives an empty map, not null.
        s.SetControlValue("K", list);
        Assert.Equal("fullcolor", s.GetControlValue("K")["id_color_mode_2"]);
        Assert.Empty(s.GetControlValue("none"));
    }

    /// <summary>
    /// The rows show how names are shortened. A part before the last dot of up to 10 characters is
    /// kept. A longer part is cut to 9 characters, then "..." and the extension are added:
    /// "quarterlyreport" becomes "quarterly" plus ".....pdf". A name without a dot is never cut.
    /// </summary>
    [Theory]
    [InlineData("quarterlyreport.pdf", "quarterly....pdf")]
    [InlineData("abcdefghij.pdf", "abcdefghij.pdf")]
    [InlineData("first.second.part.txt", "first.sec....txt")]
    [InlineData("averyveryverylongname", "averyveryverylongname")]
    public void CutFileNameKeepsExtension(string name, string expected)
    {
        Assert.Equal(expected, Helper.CutFileName(name));
    }

    [Fact]
    public void RemoveNbspIgnoresCase()
    {
        // Both spellings of the entity are removed, but the space typed after the first one stays,
        // giving "a b".
        Assert.Equal("a b", RemoveNBSP.Remove("a&nbsp; b&NBSP;"));
    }
}

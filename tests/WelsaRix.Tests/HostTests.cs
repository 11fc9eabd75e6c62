using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Resources;
using System.Text.RegularExpressions;
using WelsaRix.Tests;
using Xunit;

// The error pages, GetResourcesString and the application class's encoding, through the running application.
public class HostTests
{
    static readonly HttpClient http = new HttpClient { BaseAddress = new System.Uri("http://127.0.0.1:8080/") };

    /// <summary>
    /// ASP.global_asax lives in the compiled application assembly, so the expected texts are the
    /// same resources the pages use.
    /// </summary>
    static readonly ResourceManager res = new ResourceManager("Resources.OSAStrings", typeof(ASP.global_asax).Assembly);

    /// <summary>
    /// The rows cover these cases. A known code formats its ERR_ text with msg HTML-encoded. An
    /// unknown code or a lone msg is shown itself, encoded. On FatalErrorForm, msg wins over a
    /// known code. A known code alone gives its text with nothing filled in.
    /// </summary>
    [Theory]
    [InlineData("InitializationError.aspx?code=ACCESS_FOLDER&msg=/srv/a%26b", "ERR_ACCESS_FOLDER", "/srv/a&amp;b")]
    [InlineData("InitializationError.aspx?code=1%3C2%26", null, "1&lt;2&amp;")]
    [InlineData("InitializationError.aspx?msg=1%3C2", null, "1&lt;2")]
    [InlineData("FatalErrorForm.aspx?code=ACCESSDENIED&msg=1%3C2", null, "1&lt;2")]
    [InlineData("FatalErrorForm.aspx?code=ACCESSDENIED", "ERR_ACCESSDENIED", null)]
    [InlineData("FatalErrorForm.aspx?code=1%3C2", null, "1&lt;2")]
    public void ErrorPageShowsDetail(string url, string key, string arg)
    {
        string body = http.GetStringAsync(url).Result;
        Assert.Contains("<p>" + (key == null ? arg : string.Format(res.GetString(key), arg)) + "</p>", body);
    }

    [Theory]
    [InlineData("ACCESS_FILE", null)]
    [InlineData("NOPE", "1&lt;2")]
    public void GetResourcesStringAnswersText(string key, string expected)
    {
        // Posts k as the resource key and code as the detail, with characters that need HTML
        // encoding.
        var form = new FormUrlEncodedContent(new Dictionary<string, string> { { "k", key }, { "code", "1<2" } });
        string body = http.PostAsync("GetResourcesString.aspx", form).Result.Content.ReadAsStringAsync().Result;
        // A known key answers its ERR_ text unchanged; an unknown key answers the code,
        // HTML-encoded.
        Assert.Equal(expected ?? res.GetString("ERR_" + key), body);
    }

    /// <summary>
    /// The rows show the rule. Only an OpenSystems panel with a product family gets Shift_JIS when
    /// it asks first. UTF-7, unknown charsets and non-panel agents all get UTF-8.
    /// </summary>
    [Theory]
    [InlineData("Mozilla/5.0 (OpenSystems; product-family=\"37\")", "Shift_JIS, utf-8;q=0.5", "shift_jis")]
    [InlineData("Mozilla/5.0 (OpenSystems)", "utf-7", "utf-8")]
    [InlineData("Mozilla/5.0 (OpenSystems)", "x-none", "utf-8")]
    [InlineData("Mozilla/5.0", "shift_jis", "utf-8")]
    public void ResponseEncodingFollowsPanelCharset(string agent, string charset, string expected)
    {
        var req = new HttpRequestMessage(HttpMethod.Get, "InitializationError.aspx?msg=%E6%97%A5%E6%9C%AC");
        req.Headers.TryAddWithoutValidation("User-Agent", agent);
        // TryAddWithoutValidation lets values such as "x-none" through without HttpClient's header
        // checks.
        req.Headers.TryAddWithoutValidation("Accept-Charset", charset);
        HttpResponseMessage resp = http.SendAsync(req).Result;
        Assert.Equal(expected, resp.Content.Headers.ContentType.CharSet.ToLowerInvariant());
        // Decoding the bytes with the expected encoding must give back the two characters sent in
        // msg, so the body really was written in that encoding.
        Assert.Contains("<p>\u65E5\u672C</p>", Encoding.GetEncoding(expected).GetString(resp.Content.ReadAsByteArrayAsync().Result));
    }

    [Fact]
    public void PagesWithoutDeviceSessionDoNotFail()
    {
        // Straight to the application, so no device id and no device session.
        Panel p = new Panel { Url = new System.Uri(Panel.AppUrl) };
        p.Get("login.aspx");
        Assert.NotNull(p.Tag("input", "name=\"txtUN\""));
        p.Post("JobPrintStatus.aspx", Panel.F("jid", "1"));
        Assert.Contains("GetJobStatusCallback", p.Html);
        p.Get("SpModeSetting.aspx");
        // The submit button is found by its value, OK, because its name is not fixed.
        p.Submit(Regex.Match(p.Html, "name=\"(\\w+)\" value=\"OK\"").Groups[1].Value);
        Assert.EndsWith("/Main.aspx", p.Url.AbsolutePath);
    }
}

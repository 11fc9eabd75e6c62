/*
 * Drives the panel through the sent-fax inbox, the message preview and the print flow, then checks
 * what the device received. Send posts a SOAP Send request to the dispatcher so the inbox has
 * fresh rows. Print goes from the preview to PrintSetting in the order the pages' scripts would.
 * Choose posts one setting page and reads the job parameters stored for device key MFP0001. The
 * print tests call Print first, since the setting pages and the job parameters work on the session
 * it builds.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Script.Serialization;
using WelsaRix.Tests;
using Xunit;

// Sent faxes: the inbox, the preview and printing a message on the MFP, through the panel and the stand-ins.
public class PrintTests
{
    static string Value(Panel p, string name)
    {
        // If the input has no value attribute this returns an empty string, so an empty field and
        // an absent value compare alike.
        Dictionary<string, string> a = p.Tag("input", "name=\"" + Regex.Escape(name) + "\"");
        return a.ContainsKey("value") ? a["value"] : "";
    }

    static string Label(Panel p, string id)
    {
        // Takes the text up to the first tag after the element with this id; if the id is not
        // found, the result is an empty string, because the group of a failed match is empty.
        return Regex.Match(p.Html, "id=\"" + id + "\"[^>]*>([^<]*)<").Groups[1].Value;
    }

    static string[] Rows(Panel p)
    {
        // Gives the message numbers from the grid's FX- cells as strings, in page order.
        return Regex.Matches(p.Html, "<td>FX-(\\d+)</td>").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
    }

    static string DeviceUrl(Panel p, string op)
    {
        // Finds the first absolute http(s) address whose path holds /op/v1, then decodes HTML
        // entities such as &amp; so the address can be requested as is.
        return HttpUtility.HtmlDecode(Regex.Match(p.Html, @"https?://[^'""\s<>]*/" + op + @"/v1[^'""\s<>]*").Value);
    }

    /// <summary>A sent fax of alice's from the given sender, made at the fax server's dispatcher.</summary>
    static void Send(string sender)
    {
        using (WebClient c = new WebClient())
        {
            c.Headers["Content-Type"] = "text/xml; charset=utf-8";
            // SOAP 1.1 routes the call by this header, and the body names the operation again.
            c.Headers["SOAPAction"] = "http://tempuri.org/wfDispatcher/Send";
            // The user id is fixed and sender goes into the XML as is, so callers pass plain text.
            c.UploadString("http://127.0.0.1/wfDispatcher.svc", "<s:Envelope xmlns:s='http://schemas.xmlsoap.org/soap/envelope/'><s:Body>"
                + "<Send xmlns='http://tempuri.org/'><userID>2001</userID><senderName>" + sender + "</senderName><senderCompName/>"
                + "<subject/><note/><billingCode/><priority>0</priority><scheduleDate/><isOnHold>false</isOnHold></Send></s:Body></s:Envelope>");
        }
    }

    /// <summary>Print on fax 3001's preview, then PrintDefault as its script does; the last page is PrintSetting.</summary>
    static string Print(Panel p)
    {
        // Message 3001 is the one the preview test reads field by field.
        p.Get("fxPreviewInbox.aspx?MessageID=3001");
        p.Submit("btnPrint", new Dictionary<string, string> { { "txtCopies", "3" } });
        Assert.EndsWith("/PrintDefault.aspx", p.Url.AbsolutePath);
        // Read from the redirect before the next post changes Url;
        // PrintSendsDownloadedMessageToDevice downloads this name from doc/.
        string name = HttpUtility.ParseQueryString(p.Url.Query)["filename"];
        Dictionary<string, string> device = p.CallDevice();
        // The device results are keyed by callback name; the settings result is JSON, and only its
        // PostScript and XPS flags are posted back.
        Dictionary<string, string> settings = new JavaScriptSerializer().Deserialize<Dictionary<string, string>>(device["GetDeviceSettingsCallback"]);
        p.Submit(null, new Dictionary<string, string> { { "JobSettableElements", device["GetJobSettableElementsCallback"] },
            { "PostScriptEnabled", settings["PostScriptEnabled"] }, { "XpsEnabled", settings["XpsEnabled"] } });
        Assert.EndsWith("/PrintSetting.aspx", p.Url.AbsolutePath);
        return name;
    }

    /// <summary>Posts a print setting page with its choice, then reads the job the device would get.</summary>
    static string Choose(Panel p, string page, string ok, Dictionary<string, string> choice)
    {
        p.Get(page);
        p.Submit(ok, choice);
        Assert.EndsWith("/PrintSetting.aspx", p.Url.AbsolutePath);
        // A fresh WebClient carries none of the panel's cookies, so the answer comes from what the
        // server stored for MFP0001.
        return new WebClient().DownloadString(Panel.PanelUrl + "GetJobParams.aspx?key=MFP0001");
    }

    [Fact]
    public void InboxListsSearchesPagesAndOpensPreview()
    {
        Panel p = new Panel().Login();
        // A random sender keeps this run's faxes apart from rows already in the inbox when
        // searching.
        string sender = "Pager" + Guid.NewGuid().ToString("N").Substring(0, 8);
        // With five rows to a page, as the next assert shows, six messages fill page 1 and leave
        // one row for page 2.
        for (int i = 0; i < 6; i++) { Send(sender); }

        p.Get("fxInbox.aspx");
        Assert.Equal(5, Rows(p).Length);
        // Rows must be sorted by message number, newest first.
        Assert.Equal(Rows(p).OrderByDescending(int.Parse), Rows(p));

        p.Submit("imgSearch", new Dictionary<string, string> { { "txtSearch", sender } });
        string[] first = Rows(p);
        Assert.Equal(first.OrderByDescending(int.Parse), first);
        Assert.Contains("Current Page: 1/2", p.Html);
        // Posts the grid's pager event the way its page-link script would.
        p.Submit(null, new Dictionary<string, string> { { "__EVENTTARGET", "gvInbox" }, { "__EVENTARGUMENT", "Page$2" } });
        Assert.Contains("Current Page: 2/2", p.Html);
        // The single row on page 2 is older than the last row on page 1, so paging keeps the
        // descending order.
        Assert.True(int.Parse(Rows(p).Single()) < int.Parse(first.Last()));

        p.Submit("imgSearch", new Dictionary<string, string> { { "txtSearch", "3003" } });
        Assert.Empty(Rows(p));
        p.Submit("imgSearch", new Dictionary<string, string> { { "txtSearch", "3002" } });
        Assert.Equal(new[] { "3002" }, Rows(p));
        // ctl02 names the first data row, here the only match for 3002.
        p.Submit("gvInbox$ctl02$btnPreview");
        Assert.Equal("/fxPreviewInbox.aspx?MessageID=3002", p.Url.PathAndQuery);
    }

    [Fact]
    public void PreviewShowsMessageAndMovesWithinPageCount()
    {
        Panel p = new Panel().Login();
        p.Get("fxPreviewInbox.aspx?MessageID=3002");
        Assert.Equal("Failed - No answer", Value(p, "txtStatus"));
        // A message with no rows shows empty fields.
        p.Get("fxPreviewInbox.aspx?MessageID=9999");
        // Both fields read empty, through Value's empty-string fallback.
        Assert.Equal(new[] { "", "" }, new[] { "txtMessageID", "txtStatus" }.Select(n => Value(p, n)));

        p.Get("fxPreviewInbox.aspx?MessageID=3001");
        Assert.Equal(new[] { "3001", "FX-3001", "Quarterly report", "Completed", "2", "+1 555 0301", "BC-3001-A", "1" },
            new[] { "txtMessageID", "txtMsgNo", "txtSubject", "txtStatus", "txtPageCount", "txtRemoteCSID", "txtBCValue", "txtCurrentpage" }.Select(n => Value(p, n)));
        // Parsed with the invariant culture, so the check does not depend on the machine's locale.
        Assert.Equal(new DateTime(2024, 5, 2, 10, 0, 0), DateTime.Parse(Value(p, "txtCrDate"), CultureInfo.InvariantCulture));

        // Next goes to page 2, and the image link then asks for page=1: links count pages from
        // zero, while txtCurrentpage counts from one. A second Next stays on 2 because the message
        // has 2 pages.
        p.Submit("btnPageNext");
        Assert.Equal("2", Value(p, "txtCurrentpage"));
        Assert.Contains("id=3001&amp;page=1&amp;", p.Html);
        p.Submit("btnPageNext");
        Assert.Equal("2", Value(p, "txtCurrentpage"));
        p.Submit("btnPrevious");
        Assert.Equal("1", Value(p, "txtCurrentpage"));
        Assert.Contains("id=3001&amp;page=0&amp;", p.Html);
    }

    [Fact]
    public void PrintSendsDownloadedMessageToDevice()
    {
        Panel p = new Panel().Login();
        string name = Print(p);
        // Downloaded before the job runs, so the bytes can be compared with the file the device
        // fetched.
        byte[] doc = new WebClient().DownloadData(Panel.AppUrl + "doc/" + name);
        Assert.Equal(Helper.CutFileName(name), Label(p, "id_Label_Guide"));
        Assert.Contains("id=\"id_copies\" value=\"3\"", p.Html);
        Assert.Equal(new[] { "Auto", "Sort", "Simplex", "" }, new[] { "id_Label_Paper", "id_Label_Processing", "id_Label_Duplex_Dir", "id_Label_Retention" }.Select(l => Label(p, l)));

        Choose(p, "PaperSetting.aspx", "id_paper_ok", new Dictionary<string, string> { { "HiddenPaperSize", "id_papersize_2" } });
        string execute = DeviceUrl(p, "ExecuteJob");
        // Sets copies to 2 and monochrome after the setting page, so the job carries 2 copies and
        // not the 3 posted in Print.
        p.Post("SetParameter.aspx", new Dictionary<string, string> { { "Copies", "2" }, { "ColorMode", "monochrome" } });
        // The ExecuteJob address is read through Panel.Jsonp, and its jobId names the job that the
        // following steps check.
        string job = new JavaScriptSerializer().Deserialize<Dictionary<string, string>>(Panel.Jsonp(execute))["jobId"];
        p.Post("JobPrintStatus.aspx", new Dictionary<string, string> { { "jid", job } });
        string status = DeviceUrl(p, "GetJobStatus");
        Assert.Contains("\"FINISHED\"", Panel.WaitForJob(status));
        // The panel page must also show a FINISHED block that holds text.
        Assert.Matches("id=\"FINISHED\"[^>]*><p>\\w+", p.Html);

        Dictionary<string, object> printed = new JavaScriptSerializer().Deserialize<List<Dictionary<string, object>>>(
            new WebClient().DownloadString(Panel.PanelUrl + "_stub/jobs")).Single(j => (string)j["jobId"] == job);
        Dictionary<string, object> sent = (Dictionary<string, object>)printed["params"];
        // The device gets only the first 20 characters of the stored name as FileName; a4 comes
        // from id_papersize_2, chosen above.
        Assert.Equal(new object[] { name.Substring(0, 20), "2", "monochrome", "a4" }, new[] { "FileName", "Copies", "ColorMode", "PaperSize" }.Select(k => sent[k]));
        Assert.EndsWith("/doc/" + name, (string)sent["HttpUrl"]);
        // The file the device printed must hold the same bytes served at doc/.
        Assert.Equal(doc, File.ReadAllBytes((string)printed["file"]));
    }

    [Fact]
    public void ProcessingIsOneGroupOfCollateAndStaple()
    {
        Panel p = new Panel().Login();
        Print(p);
        // Collate and staple share the HiddenCollate field, so choosing group after staple
        // replaces it and sets staple to staple_none.
        string job = Choose(p, "ProcessingSetting.aspx", "id_processing_ok", new Dictionary<string, string> { { "HiddenCollate", "id_staple_1" } });
        Assert.Equal("Staple", Label(p, "id_Label_Processing"));
        Assert.Contains("\"Staple\">staple<", job);
        job = Choose(p, "ProcessingSetting.aspx", "id_processing_ok", new Dictionary<string, string> { { "HiddenCollate", "id_collate_1" } });
        Assert.Equal("Group", Label(p, "id_Label_Processing"));
        Assert.Contains("\"Collate\">group<", job);
        Assert.Contains("\"Staple\">staple_none<", job);
    }

    [Fact]
    public void DuplexDirectionForcesDuplex()
    {
        Panel p = new Panel().Login();
        Print(p);
        // Picking a duplex direction turns duplex on; choosing simplex afterwards leaves book as
        // the direction in the job.
        string job = Choose(p, "DuplexSetting.aspx", "id_duplex_ok", new Dictionary<string, string> { { "HiddenDuplex", "id_duplex_dir_1" } });
        Assert.Equal("Tablet", Label(p, "id_Label_Duplex_Dir"));
        Assert.Contains("\"DuplexMode\">duplex<", job);
        Assert.Contains("\"DuplexDir\">tablet<", job);
        job = Choose(p, "DuplexSetting.aspx", "id_duplex_ok", new Dictionary<string, string> { { "HiddenDuplex", "id_duplex_mode_0" } });
        Assert.Equal("Simplex", Label(p, "id_Label_Duplex_Dir"));
        Assert.Contains("\"DuplexMode\">simplex<", job);
        Assert.Contains("\"DuplexDir\">book<", job);
    }

    [Fact]
    public void FilingIsSavedOnlyWhileRetentionIsChecked()
    {
        Panel p = new Panel().Login();
        Print(p);
        Dictionary<string, string> choice = new Dictionary<string, string> { { "id_chk_retention", "on" }, { "HiddenRetention", "id_retention_2" }, { "HiddenFiling", "id_filing_1" } };
        string job = Choose(p, "FilingSetting.aspx", "id_filing_ok", choice);
        Assert.Equal(new[] { "Hold after print", "Quick" }, new[] { "id_Label_Retention", "id_Label_Filing" }.Select(l => Label(p, l)));
        Assert.Contains("\"Retention\">hold_after_print<", job);
        Assert.Contains("\"Filing\">quick<", job);
        // With the retention box cleared, the job gets retention none and filing main, even though
        // HiddenFiling still names id_filing_1.
        choice["id_chk_retention"] = null;
        job = Choose(p, "FilingSetting.aspx", "id_filing_ok", choice);
        Assert.Contains("\"Retention\">none<", job);
        Assert.Contains("\"Filing\">main<", job);

        choice["id_chk_retention"] = choice["id_chk_password"] = "on";
        choice["id_retention-password"] = "12345";
        Assert.Contains("\"RetentionPassword\">12345<", Choose(p, "FilingSetting.aspx", "id_filing_ok", choice));
        // Opened again and confirmed: the stored password is in an enabled box, as a browser posts no disabled field.
        p.Get("FilingSetting.aspx");
        Assert.False(p.Tag("input", "id=\"id_retention-password\"").ContainsKey("disabled"));
        p.Submit("id_filing_ok");
        // Only the page's own fields are posted here, so the stored password has to come back from
        // the reopened page.
        Assert.Contains("\"RetentionPassword\">12345<", new WebClient().DownloadString(Panel.PanelUrl + "GetJobParams.aspx?key=MFP0001"));
    }
}

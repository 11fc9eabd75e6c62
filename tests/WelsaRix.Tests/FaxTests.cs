/*
 * End-to-end tests that drive the running fax pages through Panel, which acts as the device's
 * browser. Get and Post load pages; Submit posts the current form, optionally naming the button,
 * with field changes built by F. Each test then checks the HTML, the URL or the posted field
 * values. Most tests start from Login, and Scan carries a composed fax through the scan job to
 * fxFaxOut.aspx. Scalar reads and writes the fax server's SQL database directly, to check what was
 * stored or to set up a row.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Net;
using System.ServiceModel.Description;
using System.Text.RegularExpressions;
using WelsaRix.Tests;
using static WelsaRix.Tests.Panel;
using Xunit;

// The fax pages (login, composing, options, cover page, address book, recipients, sending) through the panel and the
// fax server stand-in.
public class FaxTests
{
    /// <summary>
    /// The fax server database the pages write to, used here only to check results and to add or
    /// remove test rows.
    /// </summary>
    const string Db = "Data source=127.0.0.1;Initial Catalog=fxc;user id=t;password=t";

    static object Scalar(string sql, long id, string n = "")
    {
        using (SqlConnection c = new SqlConnection(Db))
        using (SqlCommand cmd = new SqlCommand(sql, c))
        {
            cmd.Parameters.AddWithValue("@id", id);
            cmd.Parameters.AddWithValue("@n", n);
            c.Open();
            return cmd.ExecuteScalar();
        }
    }

    /// <summary>From ScanDefault.aspx on: the scan page, the job at the device, then fxFaxOut.aspx when scan is true.</summary>
    static void Scan(Panel p, bool scan)
    {
        Assert.EndsWith("ScanDefault.aspx", p.Url.AbsolutePath);
        string elements = null;
        // Takes the last device call whose key contains JobSettable. Its value is the
        // settable-elements answer that is posted back as the page's JobSettableElements field.
        foreach (KeyValuePair<string, string> d in p.CallDevice()) { if (d.Key.Contains("JobSettable")) { elements = d.Value; } }
        // A null button posts the form as it stands, as the device's callback does.
        p.Submit(null, F("JobSettableElements", elements));
        if (scan)
        {
            // The ExecuteJobCallback answer carries the job id as JSON; the first capture group is
            // that id.
            string job = Regex.Match(p.CallDevice()["ExecuteJobCallback"], "\"jobId\":\"([^\"]+)\"").Groups[1].Value;
            p.Post("JobStatus.aspx", F("jid", job));
            // Takes the first http or https URL that contains GetJobStatus and stops at quotes,
            // whitespace or angle brackets. Its "&amp;" is decoded because the URL was read from
            // HTML.
            string status = Regex.Match(p.Html, @"https?://[^'""\s<>]*GetJobStatus[^'""\s<>]*").Value.Replace("&amp;", "&");
            WaitForJob(status);
        }
        // Reached even when no scan ran. SendWithoutScannedFileShowsTheError depends on this to
        // get the missing-file error.
        p.Get("fxFaxOut.aspx");
    }

    [Fact]
    public void LoginChecksUserNameAndPassword()
    {
        Panel p = new Panel();
        p.Start();
        // A wrong password keeps the login page; the right one moves to the main menu with sender
        // fields filled from the user's record.
        p.Submit("btnSubmit", F("txtUN", "alice", "txtPwd", "wrong"));
        Assert.Contains("Login Failed", p.Html);
        p.Submit("btnSubmit", F("txtUN", "alice", "txtPwd", "alice123"));
        Assert.EndsWith("fxMainMenu.aspx", p.Url.AbsolutePath);
        Assert.Equal("Alice Archer", p.Fields()["txtSenderName"]);
        Assert.Equal("Acme Corp", p.Fields()["txtSenderCompany"]);
    }

    [Fact]
    public void SingleSignOnLogsInTheUserAtThePanel()
    {
        using (WebClient c = new WebClient())
        {
            c.DownloadString(Panel.PanelUrl + "_stub/login?loginName=CORP%5Cbob&domainName=CORP&emailAddress=bob%40example.com&employeeID=1002");
            Panel p = new Panel();
            // Logout sits in finally, so a failing Start does not leave the stub user signed in
            // for later tests.
            try { p.Start(); }
            finally { c.DownloadString(Panel.PanelUrl + "_stub/logout"); }
            Assert.EndsWith("fxMainMenu.aspx", p.Url.AbsolutePath);
            Assert.Equal("Bob Baker", p.Fields()["txtSenderName"]);

            // An id from 1000 to 2000 does not sign on: the login page shows its form, once.
            c.DownloadString(Panel.PanelUrl + "_stub/login?loginName=CORP%5Csvc&domainName=CORP&emailAddress=&employeeID=1500");
            p = new Panel();
            try { p.Start(); }
            finally { c.DownloadString(Panel.PanelUrl + "_stub/logout"); }
            Assert.EndsWith("login.aspx", p.Url.AbsolutePath, StringComparison.OrdinalIgnoreCase);
            Assert.NotNull(p.Tag("input", "name=\"txtUN\""));
        }
    }

    [Fact]
    public void ComposingKeepsFieldsAndNeedsARecipient()
    {
        Panel p = new Panel().Login();
        // These fields are entered before going to the options page and cancelling back. The
        // assertion then shows the main menu kept all five.
        p.Submit("imgFaxOptions", F("txtSenderName", "A. Archer", "txtSubject", "Hello", "txtNote", "Note 1", "ddlPriority", "2", "chkHold", "on"));
        p.Submit("btnCancel");
        Dictionary<string, string> f = p.Fields();
        // Joined with "|" so one assertion shows every value. The note is compared trimmed.
        Assert.Equal("A. Archer|Hello|Note 1|2|on", f["txtSenderName"] + "|" + f["txtSubject"] + "|" + f["txtNote"].Trim() + "|" + f["ddlPriority"] + "|" + f["chkHold"]);
        p.Submit("btnContinue");
        Assert.Contains("Please enter one or more recipients to continue!", p.Html);
        p.Submit("btnContinue", F("txtRecpName", "Zed", "txtFax", "555-7777"));
        Assert.EndsWith("ScanDefault.aspx", p.Url.AbsolutePath);
    }

    [Fact]
    public void FaxOptionsAreSavedAndRefuseABadEmail()
    {
        Panel p = new Panel().Login();
        p.Submit("imgFaxOptions");
        // "bad@" is refused, so the options page stays. The billing value entered with it stays in
        // the form and is saved by the next Save.
        p.Submit("btnSave", F("txtEmailNotify", "bad@", "txtBilling", "B-1"));
        Assert.EndsWith("fxFaxOption.aspx", p.Url.AbsolutePath);
        p.Submit("btnSave", F("txtEmailNotify", "n@example.com", "txtSchedule", "2030/01/02 10:00:00", "txtTracking", "T-1", "chkMSF", "on"));
        Assert.EndsWith("fxMainMenu.aspx", p.Url.AbsolutePath);
        p.Submit("imgFaxOptions");
        Dictionary<string, string> f = p.Fields();
        // chkMSS was never checked, and an unchecked box posts nothing, so it is absent from the
        // fields.
        Assert.Equal("B-1|2030/01/02 10:00:00|T-1|n@example.com|on|False", f["txtBilling"] + "|" + f["txtSchedule"] + "|" + f["txtTracking"]
            + "|" + f["txtEmailNotify"] + "|" + f["chkMSF"] + "|" + f.ContainsKey("chkMSS"));
    }

    [Fact]
    public void CoverPageIsChosenAndPreselected()
    {
        Panel p = new Panel().Login();
        p.Submit("imgCoverPages");
        // The three cover pages are listed in this order, and another user's private cover is not
        // offered.
        Assert.Matches("(?s)Plain Cover.*Standard Cover.*Team Cover", p.Html);
        Assert.DoesNotContain("Bob Private Cover", p.Html);
        p.Submit("btnSave");
        Assert.Contains("Please select a cover page", p.Html);
        p.Submit("btnSave", F("rbtCoverPage", "201"));
        p.Submit("imgCoverPages");
        Assert.Equal("201", p.Fields()["rbtCoverPage"]);

        // A chosen cover page that is gone from the list leaves the list with none selected.
        Scalar("INSERT INTO fxtb_Documents VALUES (@id, 2, 2001, 1, 1, @n, '', '.doc', 1)", 290, "Gone Cover");
        p.Get("fxCoverPage.aspx");
        p.Submit("btnSave", F("rbtCoverPage", "290"));
        Scalar("DELETE FROM fxtb_Documents WHERE xDocumentID = @id", 290);
        p.Submit("imgCoverPages");
        Assert.Contains("Standard Cover", p.Html);
        Assert.False(p.Fields().ContainsKey("rbtCoverPage"));
    }

    /// <summary>
    /// GridView paging is driven by the standard postback fields, with __EVENTARGUMENT "Page$n".
    /// </summary>
    [Fact]
    public void AddressBookSearchesPagesAndAddsRecipients()
    {
        Panel p = new Panel().Login();
        p.Submit("imgAddRecp");
        Assert.Matches("(?s)Carol Chen.*Dan Dorsey.*Current Page: 1/3", p.Html);
        Assert.DoesNotContain("Mona Marsh", p.Html);
        p.Submit(null, F("__EVENTTARGET", "GridView1", "__EVENTARGUMENT", "Page$3"));
        // An empty search goes back to the full list at page 1, even after paging to page 3.
        p.Submit("imgSearch", F("txtSearch", ""));
        Assert.Matches("(?s)Carol Chen.*Current Page: 1/3", p.Html);
        p.Submit("imgSearch", F("txtSearch", "Klein"));
        Assert.Contains("Kate Klein", p.Html);
        Assert.DoesNotContain("Carol Chen", p.Html);
        p.Submit("imgManualEntry");
        p.Submit("btnAddManualRecipient", F("txtRecipientName", "Zed", "txtFax", ""));
        Assert.Contains("Fax number is required", p.Html);
        p.Submit("btnAddManualRecipient", F("txtRecipientName", "Zed", "txtFax", "555-7777"));
        p.Submit("imgWelsarixAddress");
        // Row ctl02 is the first data row of the page shown. It is checked while paging away, and
        // it is still checked on return to page 1, so selections survive paging.
        p.Submit(null, F("GridView1$ctl02$chkSel", "on", "__EVENTTARGET", "GridView1", "__EVENTARGUMENT", "Page$3"));
        Assert.Contains("Current Page: 3/3", p.Html);
        p.Submit(null, F("GridView1$ctl03$chkSel", "on", "__EVENTTARGET", "GridView1", "__EVENTARGUMENT", "Page$1"));
        Assert.Equal("on", p.Fields()["GridView1$ctl02$chkSel"]);
        p.Submit("btnSave");
        p.Submit("imgAddRecp");
        p.Submit("btnViewRecp");
        // The saved recipients are the manual entry followed by the two address-book picks, in
        // that order.
        Assert.Matches("(?s)Zed.*Carol Chen.*Leo Lang.*5550404", p.Html);
    }

    /// <summary>Posts the given page again after Exit has cleared the session, as a page left open on the panel does.</summary>
    static void AfterExit(Panel p, string button, Dictionary<string, string> changes)
    {
        // Saves the page, exits through the main menu to clear the session, then restores the
        // saved HTML and URL. The next Submit therefore posts the stale form. The restore must
        // come after Exit.
        string html = p.Html;
        Uri url = p.Url;
        p.Get("fxMainMenu.aspx");
        p.Submit("btnExit");
        p.Html = html;
        p.Url = url;
        p.Submit(button, changes);
    }

    [Fact]
    public void RecipientIsKeptOrRemovedAfterTheSessionIsCleared()
    {
        Panel p = new Panel().Login();
        p.Submit("imgAddRecp");
        p.Submit("imgManualEntry");
        // Even with the session gone, adding a manual recipient still reports success.
        AfterExit(p, "btnAddManualRecipient", F("txtRecipientName", "Zed", "txtFax", "555-7777"));
        Assert.Contains("Recipient : Zed being added succesfully", p.Html);

        p = new Panel().Login();
        p.Submit("imgAddRecp");
        p.Submit("btnSave", F("GridView1$ctl02$chkSel", "on"));
        p.Submit("imgAddRecp");
        p.Submit("btnViewRecp");
        // Removing from a stale recipient list lands on the main menu.
        AfterExit(p, "btnRemove", F("GridView1$ctl02$chkSel", "on"));
        Assert.EndsWith("fxMainMenu.aspx", p.Url.AbsolutePath);
    }

    [Fact]
    public void SelectedRecipientsAreListedAndRemoved()
    {
        Panel p = new Panel().Login();
        p.Submit("imgAddRecp");
        // Rows ctl02 and ctl05 are the first and fourth data rows. Only the first is removed
        // later.
        p.Submit("btnSave", F("GridView1$ctl02$chkSel", "on", "GridView1$ctl05$chkSel", "on"));
        p.Submit("imgAddRecp");
        p.Submit("btnViewRecp");
        Assert.Matches("(?s)Carol Chen.*Erin Ellis", p.Html);
        p.Submit("btnRemove", F("GridView1$ctl02$chkSel", "on"));
        p.Submit("imgAddRecp");
        p.Submit("btnViewRecp");
        Assert.DoesNotContain("Carol Chen", p.Html);
        Assert.Contains("Erin Ellis", p.Html);
    }

    [Fact]
    public void FaxIsSentWithCoverPageAndRecipients()
    {
        Panel p = new Panel().Login();
        p.Submit("imgCoverPages");
        p.Submit("btnSave", F("rbtCoverPage", "201"));
        p.Submit("imgAddRecp");
        p.Submit("btnSave", F("GridView1$ctl02$chkSel", "on"));
        p.Submit("btnContinue", F("txtSubject", "Sent by test"));
        Scan(p, true);
        // The fax-out page shows the new message's number, which keys the database checks below.
        long id = long.Parse(Regex.Match(p.Html, @"Message ID: (\d+)").Groups[1].Value);
        Assert.Equal("Sent by test", Scalar("SELECT xSubject FROM fxtb_Messages WHERE xMessageID = @id", id));
        Assert.Equal("555-0201", Scalar("SELECT xMsgDisplayAddr FROM fxtb_Messages_Transacts WHERE xMessageID = @id", id));
        // With one cover page chosen and one scan, the message has two document rows.
        Assert.Equal(2, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM fxtb_Messages_Docs WHERE xMessageID = @id", id)));
        // A reload shows the fax sent and sends nothing again.
        p.Get("fxFaxOut.aspx");
        Assert.Contains("Message ID: " + id, p.Html);
    }

    [Fact]
    public void SendWithoutScannedFileShowsTheError()
    {
        Panel p = new Panel().Login();
        p.Submit("btnContinue", F("txtFax", "555-7777"));
        Scan(p, false);
        Assert.Contains("Unable to create fax message. Info: Send Fax Error: Could not find file", p.Html);
    }

    [Fact]
    public void DispatcherContractHasEveryCalledAndUploadOperation()
    {
        ContractDescription contract = ContractDescription.GetContract(typeof(FXDIS.wfDispatcher));
        // Lists every expected operation name that the WCF contract description cannot find; the
        // list must be empty.
        Assert.Empty(new[] { "AuthenticateGateway", "Send", "UploadAttBegin", "UploadAtt", "UploadAttEnd" }.Where(o => contract.Operations.Find(o) == null));
    }

    /// <summary>Runs in a domain of its own: once System.Web is loaded, Mono reads WCF client settings from web configuration.</summary>
    static void SendWithNotify()
    {
        // Two recipients differing in their last flag; both must get the notify address.
        List<FXRecipient> recipients = new List<FXRecipient> { new FXRecipient("A", "", "555-1", "", "", false), new FXRecipient("B", "", "555-2", "", "", true) };
        List<AttachDoc> docs = new List<AttachDoc> { new AttachDoc { CoverPageName = "Standard Cover", CoverPageID = "201" } };
        // A callback in another domain cannot return a value, so the message id from Send is
        // handed back through the domain's data under "id".
        AppDomain.CurrentDomain.SetData("id", new FXFax().Send("2001", "Alice", "Acme", "Notify", "", "", 1, "", false, true, true, false, false, docs, recipients, "", "n@example.com"));
    }

    [Fact]
    public void SendWithNotifyEmailGivesEachRecipientTheAddress()
    {
        // Uses the same setup as the test domain, so the notify send reads the same configuration
        // files. The domain is unloaded after the id is read.
        AppDomain d = AppDomain.CreateDomain("notify", null, AppDomain.CurrentDomain.SetupInformation);
        d.DoCallBack(SendWithNotify);
        long id = long.Parse((string)d.GetData("id"));
        AppDomain.Unload(d);
        // Self-join that counts transactions whose parent belongs to this message and whose
        // display address is the notify email. Two means one per recipient.
        Assert.Equal(2, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM fxtb_Messages_Transacts r JOIN fxtb_Messages_Transacts n ON "
            + "n.xParentMsgTransactID = r.xMsgTransactID WHERE r.xMessageID = @id AND n.xMsgDisplayAddr = @n", id, "n@example.com")));
    }
}

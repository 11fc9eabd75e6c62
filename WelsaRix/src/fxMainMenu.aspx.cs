/*
 * Main fax menu. It shows the sender and message fields kept in the session. Before moving to fax
 * options, cover pages or the address book, it saves them back into the same Session["sender"] and
 * Session["faxObj"] objects that those pages read. Continue adds a recipient typed here to
 * Session["recipients"] and appends any cover page in Session["CP"] to Session["attachDocs"]. It
 * goes on to ScanDefault.aspx only once at least one recipient exists. OnInit loads the device
 * session just for the stylesheet link, and Exit clears the whole session.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


public partial class fxMainMenu : System.Web.UI.Page
{
    protected DeviceSession current_session;
    private Log logger;

    protected void Page_Load(object sender, EventArgs e)
    {
        logger = new Log(Server.MapPath(""));

        lblError.Text = string.Empty;

        if (!IsPostBack)
        {
            // Session["sender"] and Session["faxObj"] are set by login; if either is missing, the
            // reads below throw NullReferenceException.
            Sender s = Session["sender"] as Sender;
            txtSenderCompany.Text = s.SenderCompany;
            txtSenderName.Text = s.SenderName;
            FXObject f = Session["faxObj"] as FXObject;
            txtSubject.Text = f.MessageSubject;
            txtNote.Text = f.MessageNote;
            chkHold.Checked = f.IsOnHold;
            // A priority with no matching list item, say 7, leaves the list's current selection
            // unchanged.
            ListItem p = ddlPriority.Items.FindByValue(f.Priority.ToString());
            if (p != null) ddlPriority.SelectedValue = p.Value;
        }
    }

    protected override void OnInit(EventArgs e)
    {
        CommonOSA.BaseHelper.Load(Request);
        current_session = Helper.GetSession(Request);
        // Without a stored session the page returns before the stylesheet is set and before
        // base.OnInit.
        if (current_session == null)
        {
            return;
        }
        activeStyleSheet.Text = "<link rel='stylesheet' type='text/css' href='" + current_session.cssFile + ".css'>";
        base.OnInit(e);
    }

    protected void imgFaxOptions_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
        SavePageInfo();
        Response.Redirect("fxFaxOption.aspx");
    }

    protected void imgCoverPages_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
        SavePageInfo();
        Response.Redirect("fxCoverPage.aspx");
    }

    protected void imgAddRecp_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
        SavePageInfo();
        Response.Redirect("fxAddressBook.aspx");
    }

    /// <summary>
    /// Copies the form back into the session objects. The note is kept untrimmed, and a non-numeric
    /// priority value makes Convert.ToInt32 throw FormatException.
    /// </summary>
    private void SavePageInfo()
    {
        FXObject faxObj = Session["faxObj"] as FXObject;
        faxObj.IsOnHold = chkHold.Checked;
        faxObj.MessageNote = txtNote.Text;
        faxObj.MessageSubject = txtSubject.Text.Trim();
        faxObj.Priority = Convert.ToInt32(ddlPriority.SelectedItem.Value);
        Session["faxObj"] = faxObj;

        Sender s = Session["sender"] as Sender;
        s.SenderName = txtSenderName.Text.Trim();
        s.SenderCompany = txtSenderCompany.Text.Trim();
        Session["sender"] = s;
    }

    protected void btnContinue_Click(object sender, EventArgs e)
    {
        int count = 0;
        List<FXRecipient> recipients = Session["recipients"] as List<FXRecipient>;

        // store current information
        SavePageInfo();

        // A recipient is added only when a fax number is typed; the name and company may be empty.
        if (!String.IsNullOrEmpty(txtFax.Text.Trim()))
        {
            recipients.Add(new FXRecipient(txtRecpName.Text.Trim(), txtRecpComp.Text.Trim(), txtFax.Text.Trim(), string.Empty, string.Empty, true));
            Session["recipients"] = recipients;
        }

        // check for recipients list
        count = recipients.Count;
        // The count includes recipients gathered earlier. For example, two from the address book
        // plus none typed here still gives 2 and continues, while 0 shows the error.
        if (count > 0)
        {
            // add the cover page to the attached documents
            List<AttachDoc> attachDocs = Session["attachDocs"] as List<AttachDoc>;
            // Session["attachDocs"] must exist when a cover page is set; login creates it as an
            // empty list.
            if (Session["CP"] != null)
            {
                attachDocs.Add(Session["CP"] as AttachDoc);
                Session["attachDocs"] = attachDocs;
            }

            // continue transmission at ScanDefault.aspx page for 2 step Scan
            Response.Redirect("ScanDefault.aspx", false);
        }
        else
        {
            lblError.Text = "Please enter one or more recipients to continue!";
        }
    }
    protected void btnInbox_Click(object sender, EventArgs e)
    {
        Response.Redirect("fxInbox.aspx");
    }
    protected void btnExit_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
        // Removes every session entry, including the login id and the fax state, before returning
        // to default.aspx.
        Session.Clear();
        Response.Redirect("default.aspx");
    }

    /// <summary>
    /// Get DefaultProfile of OSA.
    /// </summary>    
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
    }

    /// <summary>
    /// Get ASP.global_asax object of OSA.
    /// </summary>    
    protected ASP.global_asax ApplicationInstance
    {
        get { return ((ASP.global_asax)(this.Context.ApplicationInstance)); }
    }
}

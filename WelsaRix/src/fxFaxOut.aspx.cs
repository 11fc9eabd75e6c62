/*
 * Sends the prepared fax once and shows the outcome. On the first GET, Page_Load reuses a result
 * kept in session or else calls SendFax. SendFax gathers the sender, options, recipients, an
 * optional cover page and the scanned file from session state, sends them through FXFax, stores
 * the result and deletes the scanned file. A numeric result is shown as a message ID and anything
 * else as an error. Reset clears the fax-related session keys and returns to the main menu, while
 * cancel clears the whole session.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using CommonOSA;
using System.Collections.Generic;
using System.IO;
using FXDIS;

public class fxFaxOut : System.Web.UI.Page
{
    protected Literal activeStyleSheet;
    protected Label id_Label_Title;
    protected Button id_status_cancel;
    protected Button btnReset;
    protected Label lblMsgId;
    protected HtmlForm form1;

    private string _faxStatus = String.Empty;
    private Log logger;

    protected void Page_Load(object sender, EventArgs e)
    {
        logger = new Log(Server.MapPath(""));
        lblMsgId.Text = string.Empty;

        // Sending runs only on the first GET, so a postback from the reset or cancel buttons does
        // not send the fax again; a reload shows the result kept from that send.
        if (!this.IsPostBack)
        {
            logger.DebugLog("call send fax");
            long msgId = 0;
            string retVal = Session["faxResult"] != null ? Session["faxResult"].ToString() : SendFax();
            // A result that parses as a long, such as 12345, is shown as a message ID; an error
            // text such as one starting with Send Fax Error shows the failure line.
            if (Int64.TryParse(retVal, out msgId))
            {
                lblMsgId.Text = string.Format("Fax Message Successfully Created. Message ID: {0}", retVal);
            }
            else
            {
                lblMsgId.Text = string.Format("Unable to create fax message. Info: {0}. Please consult support.", retVal);
            }

        }
    }

    protected override void OnInit(EventArgs e)
    {
        BaseHelper.Load(Request);
        DeviceSession currentSession = Helper.GetSession(Request);
        activeStyleSheet.Text = "<link rel='stylesheet' type='text/css' href='" + currentSession.cssFile + ".css'>";
        base.OnInit(e);
    }


    private string SendFax()
    {
        string esubject = string.Empty;
        string emessage = string.Empty;
        string eBillingCode = string.Empty;
        string eSchedule = string.Empty;
        string eTracking = string.Empty;
        // Default priority, replaced by the fax options when they are present.
        int ePriority = 60;
        string retResult = string.Empty;
        string userID;
        string fileName = string.Empty;
        bool onHold = false;

        bool mss = false;
        bool msf = false;
        bool useDefaultNotify = false;
        bool useDefaultCp = false;

        try
        {
            // A missing UID or scanFileName throws here and comes back through the catch block as
            // an error result.
            userID = Session["UID"].ToString();

            fileName = Session["scanFileName"].ToString();
            // Without a recipients entry nothing is sent and an error text is returned.
            if (Session["recipients"] != null)
            {
                Sender sender = Session["sender"] as Sender;

                // Options from the stored fax object override the defaults; without it, an empty
                // subject, note, billing code, schedule and tracking are sent.
                if (Session["faxObj"] != null)
                {
                    FXObject fxObj = Session["faxObj"] as FXObject;
                    eBillingCode = fxObj.BillingCode;
                    eSchedule = fxObj.MessageSchedule;
                    eTracking = fxObj.MessageTracking;
                    msf = fxObj.NotifyOnFail;
                    mss = fxObj.NotifyOnSucess;
                    onHold = fxObj.IsOnHold;
                    esubject = fxObj.MessageSubject.ToString();
                    emessage = fxObj.MessageNote.ToString();
                    ePriority = fxObj.Priority;
                }


                logger.DebugLog("prep recipient list");
                List<FXRecipient> fxRecipients = Session["recipients"] as List<FXRecipient>;
                logger.DebugLog("recipients: "+ fxRecipients.Count());
                //used to add cover page to fax doc
                List<AttachDoc> attachmentDocuments = new List<AttachDoc>();

                AttachDoc coverPage;
                // A stored cover page goes first in the attachment list; without one, both the
                // default-notify and default-cover-page flags are passed as true.
                if (Session["CP"] != null)
                {
                    coverPage = Session["CP"] as AttachDoc;
                    attachmentDocuments.Add(coverPage);
                    logger.DebugLog("cover page: " + coverPage.CoverPageName);
                }
                else
                {
                    useDefaultNotify = true;
                    useDefaultCp = true;
                }
                AttachDoc attachment = new AttachDoc();
                logger.DebugLog("Attachment file name: " + fileName);
                // The scan is looked for as a PDF first and then as a TIFF under the application's
                // result folder; if neither exists, the path still ends in .pdf and CoverPageName
                // stays unset.
                string fileExtension = ".pdf";
                if (File.Exists(Path.Combine(Request.PhysicalApplicationPath, "result", fileName + ".pdf")))
                {
                    fileExtension = ".pdf";
                    attachment.CoverPageName = fileName + fileExtension;

                }
                else if (File.Exists(Path.Combine(Request.PhysicalApplicationPath, "result", fileName + ".tif")))
                {
                    fileExtension = ".tif";
                    attachment.CoverPageName = fileName + fileExtension;
                }
                String fileLocation = string.Format("result\\{0}{1}", fileName, fileExtension);

                logger.DebugLog("pdf path: " + Request.PhysicalApplicationPath + fileLocation);

                attachment.CoverPagePath = Request.PhysicalApplicationPath + fileLocation;
                // The scanned document is attached unmerged, after any cover page.
                attachment.IsMergeDoc = false;
                attachmentDocuments.Add(attachment);

                logger.DebugLog("document total: " + attachmentDocuments.Count);

                FXFax fax = new FXFax();

                retResult = fax.Send(userID, sender.SenderName, sender.SenderCompany, esubject, emessage,
                    eBillingCode, ePriority, eSchedule, onHold, mss, msf, useDefaultNotify, useDefaultCp,
                    attachmentDocuments, fxRecipients, eTracking);
                logger.DebugLog("send fax result: " + retResult);

                lblMsgId.Text = retResult.ToString();

                // Only a completed send stores its result in session; error results are returned
                // but not kept.
                Session["faxResult"] = retResult.ToString();

                // Delete from file system
                File.Delete(attachment.CoverPagePath);
            }
            else
            {
                retResult = "Send Fax Error: No recipient, fax options being added";
            }

        }
        catch (Exception err)
        {
            // Any failure, including one in the send itself, becomes an error string returned to
            // Page_Load instead of an exception.
            logger.SysLog("Send Fax Error: " + err.Message);
            retResult = "Send Fax Error: " + err.Message;
            lblMsgId.Text = retResult.ToString();
        }

        return retResult;
    }

    protected void btnReset_Click(object sender, EventArgs e)
    {
        // Clears the fax-related keys and resets recipients and attachments to empty lists so the
        // next fax starts fresh; UID and sender stay in session.
        Session["CP"] = null;
        Session["recipients"] = new List<FXRecipient>();
        Session["attachDocs"] = new List<AttachDoc>();
        Session["isScan"] = null;
        Session["faxResult"] = null;

        // Passing false lets the request finish instead of ending the response at once.
        Response.Redirect("fxMainMenu.aspx", false);

    }

    protected void id_status_cancel_Click(object sender, EventArgs e)
    {
        // Cancel drops all session state, including the user ID, before returning to the start
        // page.
        Session.Clear();
        Response.Redirect("default.aspx");
    }
}

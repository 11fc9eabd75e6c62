/*
 * Edits the fax options held in the session fax object: email notification, billing code,
 * schedule, tracking, and the notify-on-fail and notify-on-success flags. The first request copies
 * the object's values into the form. Save, when both validators pass, writes the trimmed text and
 * checkbox states back and returns to fxMainMenu.aspx. Cancel returns without touching the object.
 * Session["faxObj"] must already exist; login creates it.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

public partial class fxFaxOption : System.Web.UI.Page
{
    List<FXObject> faxObj = new List<FXObject>();
    private Log logger;

    protected void Page_Load(object sender, EventArgs e)
    {
        logger = new Log(Server.MapPath(""));

        lblError.Text = string.Empty;

        if (!IsPostBack)
        {
            // A missing faxObj gives null from the as-cast, and the next line then throws
            // NullReferenceException.
            FXObject fxObj = Session["faxObj"] as FXObject;
            txtEmailNotify.Text = fxObj.MessageEmailNotify;
            txtBilling.Text = fxObj.BillingCode;
            txtSchedule.Text = fxObj.MessageSchedule;
            txtTracking.Text = fxObj.MessageTracking;
            chkMSF.Checked = fxObj.NotifyOnFail;
            chkMSS.Checked = fxObj.NotifyOnSucess;
        }
    }

    protected void btnSave_Click(object sender, EventArgs e)
    {
        lblError.Visible = false;

        // validate for valid email and schedule fax if any
        if (RegularExpressionValidator1.IsValid && RegularExpressionValidator2.IsValid)
        {
            FXObject fxObj = Session["faxObj"] as FXObject;
            fxObj.BillingCode = txtBilling.Text.Trim();
            fxObj.MessageSchedule = txtSchedule.Text.Trim();
            fxObj.MessageTracking = txtTracking.Text.Trim();
            fxObj.MessageEmailNotify = txtEmailNotify.Text.Trim();
            fxObj.NotifyOnFail = chkMSF.Checked;
            fxObj.NotifyOnSucess = chkMSS.Checked;
            Session["faxObj"] = fxObj;

            // With false the response is not ended, so the page lifecycle finishes before the
            // redirect is sent.
            Response.Redirect("fxMainMenu.aspx", false);
        }
    }

    protected void btnCancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("fxMainMenu.aspx");
    }

    private bool ValidateEmail(String email)
    {
        string pattern = @"^([\w-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$";
        return System.Text.RegularExpressions.Regex.IsMatch(email, pattern);
    }

    /// <summary>
    /// Get DefaultProfile of OSA.
    /// </summary>    
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
    }

    /// <summary>
    /// Get ASP.global_asax object of OSA.
    /// </summary>    
    protected new ASP.global_asax ApplicationInstance
    {
        get { return ((ASP.global_asax)(this.Context.ApplicationInstance)); }
    }
}

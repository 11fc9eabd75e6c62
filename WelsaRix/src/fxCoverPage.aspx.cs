/*
 * Lists the cover-page documents the signed-in user may use as radio buttons and stores the chosen
 * one in session for the main menu. On first load LoadCoverPage queries the database with
 * Session["UID"] and Session["fxIP"], fills the coverpages field and caches the same list in
 * Session["cpList"]. Page_Load binds that list and preselects the cover page already held in
 * Session["CP"]. The field starts empty on every request, so btnSave_Click reads the cached
 * session list to turn the selected value back into an AttachDoc.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Net.Sockets;
using System.Net.Mail;
using System.Xml.Serialization;
using System.Data;
using System.Web.SessionState;
using log4net;
using log4net.Config;
using CommonOSA;
using FXAPI;
using System.Data.SqlClient;
using System.Web.Services.Protocols;
using System.Web.Services.Description;

#endregion

/// <summary>
/// Description:
/// Cover page selection.
/// This page display all cover page that is eligle to the current user. It will allow to
/// the prefer cover page.
/// </summary>
/// 
public partial class fxCoverPage : System.Web.UI.Page
{
    #region Private member variables

    private Log logger;

    private List<AttachDoc> coverpages = new List<AttachDoc>();

    #endregion

    #region Protected methods

    protected void Page_Load(object sender, System.EventArgs e)
    {
        logger = new Log(Server.MapPath(""));
        // Cleared on every request so the validation message from btnSave_Click shows only on the
        // postback that produced it.
        lblInfo.Text = string.Empty;
        if (!IsPostBack)
        {
            // Session["UID"] and Session["fxIP"] must be set before this page is reached; ToString
            // on a missing session entry throws.
            LoadCoverPage(Session["UID"].ToString());
            rbtCoverPage.DataSource = coverpages;
            rbtCoverPage.DataBind();
            if (Session["CP"] != null)
            {
                AttachDoc ad = Session["CP"] as AttachDoc;
                // A cover page no longer in the list leaves none selected.
                ListItem item = rbtCoverPage.Items.FindByValue(ad.CoverPageID);
                if (item != null)
                {
                    item.Selected = true;
                }
            }
        }
    }

    protected void btnBack_Click(object sender, System.EventArgs e)
    {
        Response.Redirect("fxMainMenu.aspx");
    }

    protected void btnSave_Click(object sender, System.EventArgs e)
    {
        if (rbtCoverPage.SelectedIndex != -1)
        {
            string val = rbtCoverPage.SelectedItem.Value;
            AttachDoc newAttach = new AttachDoc();
            // Fields are rebuilt on each request, so on this postback coverpages is empty; the
            // list cached by LoadCoverPage is used instead, falling back to the empty field if the
            // session entry is gone.
            coverpages = Session["cpList"] as List<AttachDoc> ?? coverpages;
            foreach (AttachDoc cp in coverpages)
            {
                if (cp.CoverPageID == val)
                {
                    newAttach = cp;
                    break;
                }
            }
            // If no cached entry matches the selected value, the empty AttachDoc created above is
            // what gets stored.
            Session["CP"] = newAttach;
        }
        else
        {
            // With nothing selected the page stays and shows this message; the redirect below is
            // reached only after a selection has been saved.
            lblInfo.Text = "Please select a cover page to continue or press [Back] button to cancel.";
            return;
        }

        {
            Response.Redirect("fxMainMenu.aspx");
        }

    }
    #endregion

    #region Private methods

    /// <summary>
    /// Keeps fxtb_Documents rows with xDocTypeID 2 that the user owns, that share the user's domain
    /// with xVisibilityID 2, or that have xVisibilityID 3, sorted by xDocName; each row is appended
    /// to coverpages and the whole list is cached in Session["cpList"].
    /// </summary>
    private void LoadCoverPage(string uid)
    {
        string sqlstr = @"SELECT xDocumentID, xDocName, xUploadPath, xDocFileExt, xIsMerge 
               FROM dbo.fxtb_Documents WITH (NOLOCK)
               WHERE xDocTypeID = 2 AND ((xUserID = @uid) 
               OR (xDomainID = dbo.fxfn_DomainID_get(@uid) AND xVisibilityID = 2) OR (xVisibilityID = 3)) 
               ORDER BY xDocName ";


        string connstr = Helper.GetConnectionString(Session["fxIP"].ToString());
        SqlConnection conn = new SqlConnection(connstr);
        SqlCommand thecommand = new SqlCommand(sqlstr, conn);
        thecommand.Parameters.AddWithValue("@uid", uid);
        try // we assume it went ok until we know otherwise
        {
            conn.Open();
            IDataReader thereader = thecommand.ExecuteReader();
            while (thereader.Read())
            {
                AttachDoc coverpage = new AttachDoc();
                coverpage.CoverPageID = thereader.GetValue(0).ToString();
                coverpage.CoverPageName = thereader.GetString(1);
                coverpage.CoverPagePath = string.Empty;
                // The cast needs a non-null bit value; a DBNull throws here, and the catch then
                // leaves the rows read so far in coverpages without updating Session["cpList"].
                coverpage.IsMergeDoc = (Boolean)thereader.GetValue(4);
                coverpages.Add(coverpage);
            }
            thereader.Close();
            conn.Close();
            Session["cpList"] = coverpages;
        }
        catch (Exception ex)
        {
            // Errors are only logged, so Page_Load still binds whatever was loaded, possibly an
            // empty list.
            logger.SysLog("Load cover page: " + ex.Message);
        }
        finally
        {
            conn.Close();
        }
    }
    #endregion
}

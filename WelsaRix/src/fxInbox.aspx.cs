/*
 * Lists a user's fax inbox messages from a SQL Server database and lets the user page, search and
 * preview them. The first GET loads folder "1001" for Session["UID"] and caches the result as a
 * DataTable in Session["inboxDT"]. Searching replaces that cached table with a filtered query.
 * Paging rebinds the GridView from the cached table without querying again. Preview buttons look
 * up the row's data key and redirect to the preview page with the message ID in the query string.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using System.Data.SqlClient;
using System.Data;
using System.Data.OleDb;

public partial class fxInbox : System.Web.UI.Page
{
    Log logger;
    public int totalRows = 0;

    protected void Page_Load(object sender, EventArgs e)
    {
        // The logger is recreated on every request, postbacks included.
        logger = new Log(Server.MapPath(""));

        // Postbacks skip the query and rely on the table already cached in the session.
        if (!Page.IsPostBack)
        {
            LoadInbox(Session["UID"].ToString(), "1001");
            // A failed query is only logged and leaves Session["inboxDT"] as it was. A table from
            // an earlier load is then still shown, and with no table the grid is not bound.
            if (Session["inboxDT"] != null)
            {
                DataBindGrid();
                lblPage.Text = String.Format("Current Page: {0}/{1}", "1", gvInbox.PageCount.ToString());
            }
        }
    }


    //load faxing inbox
    private void DataBindGrid()
    {
        // The as cast yields null when the entry is missing or is not a DataTable, and binding
        // null shows an empty grid.
        DataTable dt = Session["inboxDT"] as DataTable;
        gvInbox.DataSource = dt;
        gvInbox.DataBind();
    }

    
    private void LoadInbox(String uid, string folderID)
    {
        // Returns only the 100 newest entries, ordered by xUserMsgID descending. The LEFT JOIN
        // keeps owner rows with no matching message, whose message columns come back null, and
        // ISNULL takes the complete date, falling back to the schedule date.
        string strSQLMsg = @"SELECT TOP 100 o.xUserMsgID
      ,o.xMessageID 
      ,m.xMsgNo 
      ,ISNULL(m.xCompleteDate,m.xScheduleDate) xCrDate 
      ,dbo.fxfn_Msg_Tracking_Concat(m.xMessageID) xTrackValue 
      ,m.xSenderName 
      ,dbo.fxfn_msg_LSS_info_get(m.xMessageID,o.xUserMsgID) xMsgStatus 
      ,dbo.fxfn_Msg_TopXsactPageCount_get(m.xMessageID) xPageCount 
      ,dbo.fxfn_Msg_LSS_ErrInfo_get(m.xMessageID,o.xUserMsgID) xMsgStatusErrInfo 
      ,dbo.fxfn_XmitCallerID_get_byMsg(m.xMessageID) xCallerID 
FROM dbo.fxtb_Messages_Owners o WITH (NOLOCK) 
       LEFT JOIN dbo.fxtb_Messages m WITH (NOLOCK) ON (o.xMessageID = m.xMessageID) 
WHERE o.xUserID = @uid AND o.xFolderID = @folderID
            AND o.xIsDeleted = 0 ORDER BY o.xUserMsgID DESC";

        // The connection string is built from the session's fxIP, so each user queries the server
        // stored for their session.
        String connectMsgString = Helper.GetConnectionString(Session["fxIP"].ToString());
        SqlConnection conMsg = new SqlConnection(connectMsgString);
        SqlCommand cmdMsg = new SqlCommand(strSQLMsg, conMsg);
        cmdMsg.CommandTimeout = 120;
        cmdMsg.Parameters.AddWithValue("@uid", uid);
        cmdMsg.Parameters.AddWithValue("@folderID", folderID);

        try
        {
            conMsg.Open();
            SqlDataAdapter sda = new SqlDataAdapter(cmdMsg);
            DataSet dataSet = new DataSet();
            // Fill leaves an already opened connection open, so the finally block closes it on
            // success and on failure alike.
            sda.Fill(dataSet);
            Session["inboxDT"] = dataSet.Tables[0];            
        }
        catch (Exception ex)
        {
            logger.SysLog("Load cover page: " + ex.Message);
        }
        finally
        {
            conMsg.Close();
        }
    }

    private void LoadInbox(String uid, string folderID,string searchString)
    {
        // Unlike the first overload, this query has no TOP limit. It keeps rows whose message ID
        // or sender name contains the search text, so "12" matches any ID containing 12.
        string strSQLMsg = @"SELECT o.xUserMsgID
      ,o.xMessageID 
      ,m.xMsgNo 
      ,ISNULL(m.xCompleteDate,m.xScheduleDate) xCrDate 
      ,dbo.fxfn_Msg_Tracking_Concat(m.xMessageID) xTrackValue 
      ,m.xSenderName 
      ,dbo.fxfn_msg_LSS_info_get(m.xMessageID,o.xUserMsgID) xMsgStatus 
      ,dbo.fxfn_Msg_TopXsactPageCount_get(m.xMessageID) xPageCount 
      ,dbo.fxfn_Msg_LSS_ErrInfo_get(m.xMessageID,o.xUserMsgID) xMsgStatusErrInfo 
      ,dbo.fxfn_XmitCallerID_get_byMsg(m.xMessageID) xCallerID 
FROM dbo.fxtb_Messages_Owners o WITH (NOLOCK) 
       LEFT JOIN dbo.fxtb_Messages m WITH (NOLOCK) ON (o.xMessageID = m.xMessageID) 
WHERE o.xUserID = @uid AND o.xFolderID = @folderID
            AND o.xIsDeleted = 0 
   AND (o.xMessageID  like '%' + @search + '%' OR m.xSenderName  like '%' + @search + '%') ORDER BY o.xUserMsgID DESC";

        String connectMsgString = Helper.GetConnectionString(Session["fxIP"].ToString());
        SqlConnection conMsg = new SqlConnection(connectMsgString);
        SqlCommand cmdMsg = new SqlCommand(strSQLMsg, conMsg);
        cmdMsg.CommandTimeout = 120;
        cmdMsg.Parameters.AddWithValue("@uid", uid);
        cmdMsg.Parameters.AddWithValue("@folderID", folderID);
        // A null search becomes an empty string. LIKE '%%' then matches every non-null value, so
        // only rows where both the ID and the sender name are null are dropped.
        cmdMsg.Parameters.AddWithValue("@search", searchString ?? string.Empty);

        try
        {
            conMsg.Open();
            SqlDataAdapter sda = new SqlDataAdapter(cmdMsg);
            DataSet dataSet = new DataSet();
            sda.Fill(dataSet);
            Session["inboxDT"] = dataSet.Tables[0];
        }
        catch (Exception ex)
        {
            logger.SysLog("Load cover page search: " + ex.Message);
        }
        finally
        {
            conMsg.Close();
        }
    }

    protected override void OnInit(EventArgs e)
    {        
        base.OnInit(e);
    }
    protected void imgSearch_Click(object sender, ImageClickEventArgs e)
    {
        LoadInbox(Session["UID"].ToString(), "1001",txtSearch.Text);
        if (Session["inboxDT"] != null)
        {
            // The page index is reset so the new results start on the first page, matching the "1"
            // written in the label.
            gvInbox.PageIndex = 0;
            DataBindGrid();
            lblPage.Text = String.Format("Current Page: {0}/{1}", "1", gvInbox.PageCount.ToString());
        }
    }

    protected void gvInbox_PageIndexChanged(object sender, EventArgs e)
    {
        // PageIndexChanging has already set the new index, so rebinding from the cached table
        // shows that page.
        DataBindGrid();
        RefreshPageNumber();
    }

    protected void gvInbox_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // Negative indexes are ignored and the grid stays on its current page.
        if (e.NewPageIndex >= 0)
        {
            gvInbox.PageIndex = e.NewPageIndex;
        }
    }


    private void RefreshPageNumber()
    {
        // With no rows the label is hidden, but its text is still set to page 1 of 1.
        if (gvInbox.PageCount == 0)
        {
            lblPage.Visible = false;
            lblPage.Text = String.Format("Current Page: {0}/{1}", gvInbox.PageIndex + 1, 1);
        }
        else
        {
            lblPage.Visible = true;
            // For example, PageIndex 2 with 5 pages shows "Current Page: 3/5".
            lblPage.Text = String.Format("Current Page: {0}/{1}", gvInbox.PageIndex + 1, gvInbox.PageCount);
        }
    }

    protected void gvInbox_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        string messageID = string.Empty;
        int index = -1;
        Label1.Text = e.CommandName;
        // CommandArgument holds the row index, which DataKeys uses to find the message ID. The
        // redirect below carries no query string.
        if (e.CommandName == "preview")
        {
            // Convert the row index stored in the CommandArgument property to an Integer.
            index = Convert.ToInt32(e.CommandArgument);
            messageID = gvInbox.DataKeys[index].Value.ToString();

            Response.Redirect("PreviewInbox.aspx");


        }
    }
    protected void btnBack_Click(object sender, EventArgs e)
    {
        Response.Redirect("fxMainMenu.aspx");
    }
    protected void btnPreview_Click(object sender, EventArgs e)
    {
        // Determine the RowIndex of the Row whose Button was clicked.   
        Button btnPreview = sender as Button;
        // The button's parent is the grid cell, and the cell's parent is the row, so this gets the
        // row whose button was clicked.
        GridViewRow gvr = (GridViewRow)btnPreview.Parent.Parent;
        
         // DataKeys is indexed by the row's position on the current page, so RowIndex gives the
         // key of the clicked row.
         string messageID = gvInbox.DataKeys[gvr.RowIndex].Value.ToString();

        string url = String.Format(@"fxPreviewInbox.aspx?MessageID={0}",messageID);

        Response.Redirect(url);

    }
}

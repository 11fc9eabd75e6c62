/*
* This preview page preview the message that send to others user.
* This will get the message id that sent out and will display the 
* complete information about this message, which include who received the
* message, the recipent's fax no, the fax transmission result, etc.
* */

#region Using directives

using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml;
using System.Data.SqlClient;
using System.IO;
using log4net;
using log4net.Config;
using CommonOSA;

#endregion

public partial class fxPreviewInbox : CommonOSA.BasePage
{
    #region private member variables

    /// <summary>
    /// Taken from the MessageID request parameter on every request, including postbacks, so the
    /// button handlers can use it.
    /// </summary>
    private string messageID = String.Empty;
    /// <summary>
    /// One-based page number shown to the user; the preview image URL uses the zero-based value
    /// pageCounter - 1.
    /// </summary>
    private Int32 pageCounter = 1;
    protected DeviceSession current_session;
    /// <summary>
    /// Replaced on every request by the host of the wfApi service URL; the preview image URLs are
    /// built against this host.
    /// </summary>
    private String serverIP = "localhost";
    private Log logger;

    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        this.logger = new Log(Server.MapPath(""));
        // Request.Params throws on ToString when MessageID is absent, so every link to this page
        // must carry it; the value is also copied to Session["MessageID"].
        messageID = Request.Params["MessageID"].ToString();
        Session["MessageID"] = messageID;

        FXAPI.wfApi objWfServer = new FXAPI.wfApi();
        String theURL = objWfServer.Url;
        Uri uri = new Uri(theURL);
        // Uri.Host drops scheme and port, so a service at an address with a custom port yields
        // only the host name, and the image URLs below always use plain http on the default port.
        serverIP = uri.Host;

        if (!this.Page.IsPostBack)
        {
            this.btnPageNext.Enabled = true;
            this.btnPrevious.Enabled = true;
            // LoadTransactDetail must run before the page-count check below, because it is the
            // call that fills txtPageCount.
            if (!String.IsNullOrEmpty(messageID))
            {
                LoadMessageDetail(messageID);
                LoadTransactDetail(messageID);
                this.GetBarcodeValue(messageID);

                // xInitPageCount is defaulted to 0 by the query, so a message without a recorded
                // page count lands in the else branch and has printing and page navigation
                // disabled.
                if (Convert.ToInt32(txtPageCount.Text) > 0)
                {
                    // Shows the first page: the page parameter is zero-based ("0") while the label
                    // and txtCurrentpage start at 1.
                    imgPreviewFax.ImageUrl = string.Format("http://{0}/deliveryPage.aspx?id={1}&page={2}&width=300", serverIP, messageID, "0");
                    lblPage.Text = string.Format("Current Page: {0}/{1}", pageCounter.ToString(), txtPageCount.Text);
                    txtCurrentpage.Text = "1";
                }
                else
                {
                    btnPrint.Enabled = false;
                    btnPageNext.Enabled = false;
                    btnPrevious.Enabled = false;
                }
            }
        }
    }

    /// <summary>
    /// The setup only runs while the inherited prop is null; that branch is also the only place
    /// current_session is assigned, which btnPrint_Click relies on.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        if (prop == null)
        {
            BaseHelper.Load(Request);
            current_session = Helper.GetSession(this.Request);
            prop = new JobSettableProp(current_session);
            // The stylesheet name comes from the device session, so the page style follows
            // whatever cssFile that session carries.
            activeStyleSheet.Text = "<link rel='stylesheet' type='text/css' href='" + current_session.cssFile + ".css'>";
        }
        base.OnInit(e);
    }

    /// <summary>
    /// counter is the zero-based page index for the image service; the label is rebuilt from
    /// txtCurrentpage, which callers must update before calling.
    /// </summary>
    public void LoadImg(string messageID, Int32 counter)
    {
        imgPreviewFax.ImageUrl = string.Format("http://{0}/deliveryPage.aspx?id={1}&page={2}&width=300", serverIP, messageID, counter.ToString());

        RefreshPageNumber();
    }

    /// <summary>
    /// Both numbers come from text boxes that keep their values across postbacks, e.g.
    /// txtCurrentpage "3" and txtPageCount "5" give "Current Page: 3/5".
    /// </summary>
    protected void RefreshPageNumber()
    {
        lblPage.Text = string.Format("Current Page: {0}/{1}", txtCurrentpage.Text, txtPageCount.Text);
    }

    /// <summary>
    /// Shows only the first barcode row returned for the message; with no rows txtBCValue keeps its
    /// previous text.
    /// </summary>
    private void GetBarcodeValue(string id)
    {
        string sqlstr = "SELECT xAppearInPage, xBarcodeValue, xBarCodeType from fxtb_messages_barcodes where xMessageID = @id";
        string connstr = Helper.GetConnectionString(Session["fxIP"].ToString());
        SqlConnection conn = new SqlConnection(connstr);
        SqlCommand thecommand = new SqlCommand(sqlstr, conn);
        thecommand.Parameters.AddWithValue("@id", id);
        try // we assume it went ok until we know otherwise
        {
            conn.Open();
            IDataReader thereader = thecommand.ExecuteReader();
            if (thereader.Read())
            {

                this.txtBCValue.Text = thereader["xBarcodeValue"].ToString();
            }
            thereader.Close();
        }
        catch (Exception sqlException)
        {
            // Errors are rethrown to the caller after the finally block closes the connection.
            throw sqlException;
        }
        finally
        {
            conn.Close();
        }
    }

    /// <summary>
    /// Builds one row per transaction of the message; for status 16 the error text is taken from
    /// the render record, falling back to the render job, for status 1 or 21 from the transmit
    /// functions or 'No Error', and is empty for all other statuses.
    /// </summary>
    private void LoadTransactDetail(string id)
    {
        // added the check for error message
        string sqlstr = @"SELECT t.xMsgTransactID, t.xParentMsgTransactID  
      ,t.xMessageID 
      ,t.xMsgTransactSeq 
      ,t.xCrDate 
      ,t.xTransactStatus 
      ,CASE WHEN t.xTransactStatus = 16 THEN ISNULL(r.xErrorInfo,j.xErrorInfo)  
            WHEN t.xTransactStatus IN (1,21) THEN ISNULL(dbo.fxfn_XmitErrInfo_get_byXsact(t.xMsgTransactID),'No Error') 
            WHEN t.xTransactStatus NOT IN (1,16,21) THEN ''  
       END AS xTransactStatusDef
      ,t.xMsgCompleteDate 
      ,t.xTransactAsTypeID 
      ,dbo.fxfn_Msg_TransactAsTypeDef_get(t.xTransactAsTypeID) AS xTransactAsTypeDef 
      ,t.xRecpCompName 
      ,t.xRecpName
      ,t.xMsgDisplayAddr 
      ,t.xAddressTypeID 
      ,dbo.fxfn_Address_TypeName_get(t.xAddressTypeID) AS xAddressTypeDef
      ,t.xLocalCSID 
      ,t.xDocumentID 
      ,t.xFaxDialString
      ,ISNULL(dbo.fxfn_XmitAttemptCount_get_byXsact(t.xMsgTransactID),0) AS xAttemptCount
      ,ISNULL(dbo.fxfn_XmitPageCount_get_byXsact(t.xMsgTransactID),0) AS xInitPageCount
      ,ISNULL(dbo.fxfn_XmitPageSent_get_byXsact(t.xMsgTransactID),0) AS xSentPageCount
      ,ISNULL(dbo.fxfn_XmitTime_get_byXsact(t.xMsgTransactID),0) AS xTransmitTimeTotal
      ,ISNULL(dbo.fxfn_XmitErrID_get_byXsact(t.xMsgTransactID),0) AS xTransmitErrID
      ,ISNULL(dbo.fxfn_XmitErrInfo_get_byXsact(t.xMsgTransactID),'No Error') AS xTransmitErrInfo
      ,ISNULL(dbo.fxfn_XmitRemoteCSID_get_byXsact(t.xMsgTransactID),'') AS xRemoteCSID
      ,ISNULL(dbo.fxfn_XmitSpeed_get_byXsact(t.xMsgTransactID),'') AS xTransmitSpeed 
      ,dbo.fxfn_Msg_TypeDef_get(m.xMsgTypeID) AS xMessageType             
      ,m.xMsgNo, m.xMsgTypeID
      ,ISNULL(dbo.fxfn_Msg_Tracking_Concat(m.xMessageID),'') AS xTrackValue
FROM dbo.fxtb_Messages_Transacts t WITH (NOLOCK) 
      LEFT JOIN dbo.fxtb_Messages m WITH (NOLOCK) ON (t.xMessageID = m.xMessageID) 
      LEFT JOIN dbo.fxtb_WF_Render r WITH (NOLOCK) ON (t.xDocumentID = r.xSourceID) 
        LEFT JOIN dbo.fxtb_WF_Render_Jobs j WITH (NOLOCK) ON (m.xMessageID = j.xSourceID AND j.xSourceTypeID = 2) 
WHERE t.xMessageID  = @id;"; 

        string connstr = Helper.GetConnectionString(Session["fxIP"].ToString());
        SqlConnection conn = new SqlConnection(connstr);
        SqlCommand thecommand = new SqlCommand(sqlstr, conn);
        thecommand.Parameters.AddWithValue("@id", id);
        string stringstatus = string.Empty;
        try // we assume it went ok until we know otherwise
        {
            conn.Open();
            IDataReader thereader = thecommand.ExecuteReader();
            // Only one row is read, and with no ORDER BY it is whichever transaction the server
            // returns first.
            if (thereader.Read())
            {
                // Default for any status code the switch does not list, such as 25 or anything
                // above 28.
                stringstatus = "Completed";
                // Statuses 1, 16 and 21 append the xTransactStatusDef text, so a failed send shows
                // as "Failed - " followed by the trimmed error info.
                switch (Convert.ToInt32(thereader["xTransactStatus"]))
                {
                    //success
                    case 0: stringstatus = "Completed"; break;
                    //fail
                    case 1: stringstatus = string.Format("{0} - {1}","Failed",thereader["xTransactStatusDef"].ToString().Trim()); break;
                    //blocked by config
                    case 2: stringstatus = "Blocked"; break;
                    //processing/busy
                    case 3: stringstatus = "Processing ..."; break;
                    //retry
                    case 4: stringstatus = "Re - Attempting ..."; break;
                    //pending in queue
                    case 5: stringstatus = "In Queue"; break;
                    //in schedule
                    case 6: stringstatus = "In Schedule"; break;
                    //sending
                    case 7: stringstatus = "Sending ..."; break;
                    //receiving
                    case 8: stringstatus = "Receiving ..."; break;
                    case 9: stringstatus = "Rendering ..."; break;
                    case 10: stringstatus = "Awaiting Approval"; break;
                    case 11: stringstatus = "Approved"; break;
                    case 12: stringstatus = "Disapproved"; break;
                    case 13: stringstatus = "On Hold - Schedule"; break;
                    case 14: stringstatus = "On Hold - Queue"; break;
                    case 15: stringstatus = "Cancelled"; break;
                    case 16: stringstatus = string.Format("{0} - {1}","Rendering Failed",thereader["xTransactStatusDef"].ToString().Trim()); break;
                    case 17: stringstatus = "Uploading ..."; break;
                    case 18: stringstatus = "Partial Failed"; break;
                    case 19: stringstatus = "On Hold - Message"; break;
                    case 20: stringstatus = "No Permission"; break;
                    case 21: stringstatus = string.Format("{0} - {1}","Forced To Stop By Agent",thereader["xTransactStatusDef"].ToString().Trim()); break;
                    case 22: stringstatus = "In Render Queue"; break;
                    case 23: stringstatus = "Pause"; break;
                    case 24: stringstatus = "Resume"; break;
                    case 26: stringstatus = "Purged"; break;
                    case 27: stringstatus = "Deleted"; break;
                    case 28: stringstatus = "Unauthorized Destination"; break;
                }
                this.txtCrDate.Text = thereader["xCrDate"].ToString();
                this.txtStatus.Text = stringstatus;
                // Read from the ISNULL-wrapped page count, so this is "0" rather than empty when
                // the transmit data has no count.
                this.txtPageCount.Text = thereader["xInitPageCount"].ToString();
                this.txtRemoteCSID.Text = thereader["xRemoteCSID"].ToString();
            }
            thereader.Close();
        }
        catch (Exception sqlException)
        {
            throw sqlException;
        }
        finally
        {
            conn.Close();
        }
    }

    /// <summary>
    /// Selects many message columns but only xMessageID, xMsgNo and xSubject are shown; if the
    /// message is not found those text boxes keep their previous values.
    /// </summary>
    private void LoadMessageDetail(string id) 
    {
        string sqlstr = "SELECT m.xMessageID \r\n"+
									"					,m.xMsgNo \r\n"+
									"					,m.xCrDate \r\n"+
									"					,m.xScheduleDate \r\n"+
									"					,m.xCompleteDate \r\n"+
									"					,dbo.fxfn_Msg_TypeDef_get(m.xMsgTypeID) AS xMessageType \r\n"+
									"					,dbo.fxfn_User_UserName_get(m.xUserID) AS xOwnerUserName \r\n"+
									"					,dbo.fxfn_Domain_DomainName_get(m.xDomainID) AS xOwnerDomainName \r\n"+
									"					,m.xSubject \r\n"+
									"					,dbo.fxfn_msg_Tracking_Concat(m.xMessageID) AS xTrackValue \r\n"+
									"					,(SELECT COUNT(d.xDocumentID) FROM dbo.fxtb_Messages_Docs d WITH (NOLOCK) WHERE d.xMessageID = m.xMessageID GROUP BY d.xMessageID) xDocCount \r\n"+
									"					,(SELECT COUNT(t.xMessageID) FROM dbo.fxtb_Messages_Transacts t WITH (NOLOCK) WHERE t.xMessageID = m.xMessageID AND t.xIsNotifyTransaction = 0 GROUP BY t.xMessageID) xTransactCount \r\n"+
									"					,RTRIM(CONVERT(CHAR,ISNULL(dbo.fxfn_Msg_XsactCount_get(m.xMessageID,0),0))) AS N'xComplCount' \r\n"+
									"					,RTRIM(CONVERT(CHAR,ISNULL(dbo.fxfn_Msg_XsactCount_get(m.xMessageID,3),0))) AS N'xProcessCount' \r\n"+
									"					,RTRIM(CONVERT(CHAR,ISNULL(dbo.fxfn_Msg_XsactCount_get(m.xMessageID,1),0))) AS N'xFailCount' \r\n" +
                                    "					,m.xBillingCode \r\n" +
									"					FROM dbo.fxtb_Messages m WITH (NOLOCK) \r\n"+
									"					WHERE m.xMessageID = @id";
        
        string connstr = Helper.GetConnectionString(Session["fxIP"].ToString());
        SqlConnection conn = new SqlConnection(connstr);
        SqlCommand thecommand = new SqlCommand(sqlstr, conn);
        thecommand.Parameters.AddWithValue("@id", id);
        try // we assume it went ok until we know otherwise
        {
            conn.Open();
            IDataReader thereader = thecommand.ExecuteReader();
            if (thereader.Read())
            {
                this.txtMessageID.Text = thereader["xMessageID"].ToString();
                this.txtMsgNo.Text = thereader["xMsgNo"].ToString();
                this.txtSubject.Text = thereader["xSubject"].ToString();
            }
            thereader.Close();
        }
        catch (Exception sqlException)
        {
            throw sqlException;
        }
        finally
        {
            conn.Close();
        }
    }

    /// <summary>
    /// Fills the same text boxes as the database loaders, but from the XML returned by the wfApi
    /// GetMessageDetails call.
    /// </summary>
    private void GetMessageDetails(String msgID)
    {
        String xTrackValue = string.Empty;
        String xBarCodes = string.Empty;
        String xMsgNo = string.Empty;
        String xMessageID = string.Empty;
        String xSubject = string.Empty;
        String xCreatedDate = string.Empty;
        String xStatus = string.Empty;
        String xPageCount = string.Empty;
        String xRemoteID = string.Empty;

        FXAPI.wfApi objWfServer = new FXAPI.wfApi();
        String messageInfo = objWfServer.GetMessageDetails(msgID);


        XmlReaderSettings settings = new XmlReaderSettings();
        settings.IgnoreWhitespace = true;
        // Newlines are stripped and the text trimmed before parsing, and IgnoreWhitespace skips
        // whitespace-only nodes.
        using (XmlReader reader = XmlReader.Create(new StringReader(messageInfo.Replace("\n", "").Trim()), settings))
        {
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    // ReadString takes the element's text content; if an element name repeats, the
                    // last occurrence wins.
                    switch (reader.Name)
                    {
                        case "Tracking": xTrackValue = reader.ReadString();
                            break;
                        case "BarCodes": xBarCodes = reader.ReadString();
                            break;
                        case "MessageNo": xMsgNo = reader.ReadString();
                            break;
                        case "Subject": xSubject = reader.ReadString();
                            break;
                        case "CreatedDate": xCreatedDate = reader.ReadString();
                            break;
                        case "Status": xStatus = reader.ReadString();
                            break;
                        case "PageCount": xPageCount = reader.ReadString();
                            break;
                        case "RemoteCSID": xRemoteID = reader.ReadString();
                            break;
                    }
                }
            }   
        }
        this.txtBCValue.Text = xBarCodes;
        this.txtCrDate.Text = xCreatedDate;
        // The message ID comes from the query-string field, not from the XML.
        this.txtMessageID.Text = messageID;
        this.txtMsgNo.Text = xMsgNo;
        this.txtPageCount.Text = xPageCount;
        this.txtRemoteCSID.Text = xRemoteID;
        this.txtStatus.Text = xStatus;
        this.txtSubject.Text = xSubject;
    }

    /// <summary>
    /// Writes buffer to a new file named by a fresh GUID, e.g. path "C:\site\doc" and type "TIF"
    /// give "C:\site\doc\&lt;guid&gt;.TIF", and returns that full path.
    /// </summary>
    private string ReturnFile(byte[] buffer, string type, string path)
    {
        Guid theGuid = Guid.NewGuid();
        String filename = theGuid.ToString();
        String myfullPath = path + "\\" + filename + "." + type;

        // Creates the target folder on first use so the write below does not fail on a missing
        // directory.
        if ( !System.IO.Directory.Exists(path ) )
            System.IO.Directory.CreateDirectory(path);
        // FileMode.CreateNew throws if the file already exists; the fresh GUID name keeps that
        // from happening in normal use.
        using (System.IO.FileStream newFile
                = new System.IO.FileStream(myfullPath, System.IO.FileMode.CreateNew, System.IO.FileAccess.Write, System.IO.FileShare.ReadWrite))
        {
            newFile.Write(buffer, 0, buffer.Length);
            newFile.Flush();
            newFile.Close();
        }

        return myfullPath;

    }
    #region btnPageNext_Click

    protected void btnPageNext_Click(object sender, ImageClickEventArgs e)
    {
        // Both values are read back from text boxes on each postback; the check stops at the last
        // page, e.g. page 5 of 5 does nothing.
        if (Convert.ToInt32(txtCurrentpage.Text) < Convert.ToInt32(txtPageCount.Text))
        {
            pageCounter = Convert.ToInt32(txtCurrentpage.Text);
            pageCounter++;
            txtCurrentpage.Text = pageCounter.ToString();
            // Passes the zero-based index, so moving from page 2 to 3 requests image page 2.
            LoadImg(txtMessageID.Text, pageCounter - 1);
        }
    }
    #endregion
        
    #region btnPrevious_Click
    protected void btnPrevious_Click(object sender, ImageClickEventArgs e)
    {
        // Page 1 is the lower bound; from page 3 the counter becomes 2 and image page 1 is
        // requested.
        if (Convert.ToInt32(txtCurrentpage.Text) > 1)
        {
            pageCounter = Convert.ToInt32(txtCurrentpage.Text);
            pageCounter--;
            txtCurrentpage.Text = pageCounter.ToString();
            LoadImg(txtMessageID.Text,pageCounter-1);
        }
    }
    #endregion
        
   
    #region btnPrint_Click
    protected void btnPrint_Click(object sender, EventArgs e)
    {
        //to get the file and print out
        FXAPI.wfApi objWfServer = new FXAPI.wfApi();

        byte[] newBuffer = null;
        String path = String.Empty;
        String strReturn = String.Empty;
        // An empty return string is treated as success with the file bytes in newBuffer; any other
        // text is shown as the error.
        path = objWfServer.DownloadMessageByte(messageID.Trim(), 1, "TIF", 0, out newBuffer);
        if (string.IsNullOrEmpty(path))
        {
            // Saves the downloaded bytes as a TIF under the site's ~/doc folder.
            strReturn = this.ReturnFile(newBuffer, "TIF", Server.MapPath("~/doc"));
            this.Label1.Text = "Message retrieve success.";
        }
        else
        {
            this.Label1.Text = "Return msg object error: " + path;
            return;
        }

        FileInfo newTempFile = new FileInfo(strReturn);

        logger.DebugLog("FilePath :" + strReturn);

        
        // The print page gets only the file name in the URL; the full path, name and copy count
        // are passed through Session.
        Session["fullPath"] = newTempFile.FullName;
        Session["curFile"] = newTempFile.Name;
        Session["copies"] = txtCopies.Text;
        // Uses current_session from OnInit; printFile is set before BaseHelper.Save so the saved
        // session state holds the new file path.
        current_session.printFile = newTempFile.FullName;
        BaseHelper.Save(Request);
        string url = String.Format("PrintDefault.aspx?filename={0}", newTempFile.Name);
        // Response.Redirect ends this response, so nothing after it runs.
        Response.Redirect(url);
        

    }
    #endregion

    #region btnBack_Click
    protected void btnBack_Click(object sender, EventArgs e)
    {
        Response.Redirect("fxInbox.aspx");
    }
    #endregion
   
}

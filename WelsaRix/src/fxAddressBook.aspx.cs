/*
 * Lets a user pick fax recipients from the WelsaRix SQL address book, from Exchange contacts or by
 * manual entry, and collects them in Session["recipients"] before returning to the main menu.
 * Loaded books live in the session: "AB" holds the WelsaRix list and "EAB" the Exchange list, and
 * _currentAB records which one is shown. Checked rows are tracked across grid pages as AddressID
 * strings in Session["CHECKED_ITEMS"]. Every handler that rebinds the grid first calls
 * RememberOldValues to capture the current page's checkboxes, then rebinds, then calls
 * RePopulateValues to restore them. btnSave_Click resolves the checked ids against the current
 * book.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using System.Collections;

public partial class fxAddressBook : System.Web.UI.Page
{
    /// <summary>
    /// The list bound to the grid. Loaders fill or replace it, and DataBindGrid reassigns it from
    /// the session.
    /// </summary>
    private List<FXRecipient> recipients = new List<FXRecipient>();
    /// <summary>
    /// Working copy of Session["recipients"] while entries are saved or added manually.
    /// </summary>
    private List<FXRecipient> sendRecipients = new List<FXRecipient>();
    private List<FXRecipient> manualAddRecp = new List<FXRecipient>();
    private List<FXRecipient> exchRecp = new List<FXRecipient>();
    private string UID = string.Empty;
    /// <summary>
    /// Either "FX" or "EX", kept in ViewState so postbacks (search, paging, save) stay on the book shown.
    /// </summary>
    private string _currentAB { get { return (string)ViewState["AB"] ?? "FX"; } set { ViewState["AB"] = value; } }//WelsaRix or Exchange
    /// <summary>
    /// Created in Page_Load, which runs before the click handlers, so it is set when the loaders'
    /// catch blocks log to it.
    /// </summary>
    Log logger;

    protected void Page_Load(object sender, EventArgs e)
    {
        logger = new Log(Server.MapPath(""));
        // On postback, the recipients button shows the count of Session["recipients"] and is
        // hidden when the list is missing or empty.
        if (this.Page.IsPostBack)
        {
            if (Session["recipients"] == null)
            {
                btnViewRecp.Visible = false;
            }
            else
            {
                btnViewRecp.Visible = true;
                if ((Session["recipients"] as List<FXRecipient>).Count > 0)
                {
                    int len = (Session["recipients"] as List<FXRecipient>).Count;
                    btnViewRecp.Text = "Recipient (" + len.ToString() + ")";
                }
                else
                    btnViewRecp.Visible = false;
            }
        }
        if (!Page.IsPostBack)
        {

            imgManualEntry.Visible = true;
            imgWelsarixAddress.Visible = false;

            // Session["enEx"] decides whether the Exchange button is offered. It is unboxed
            // directly, so the entry must be present.
            if ((bool)Session["enEx"])
            {
                imgExchange.Visible = true;
            }
            else
            {
                imgExchange.Visible = false;
            }
            //load recipient
            if (((Session["recipients"] == null || (Session["recipients"] as List<FXRecipient>).Count == 0)))
            {
                btnViewRecp.Visible = false;
            }
            else
            {
                btnViewRecp.Visible = true;
                if ((Session["recipients"] as List<FXRecipient>).Count > 0)
                {
                    int len = (Session["recipients"] as List<FXRecipient>).Count;
                    btnViewRecp.Text = "Recipients (" + len.ToString() + ")";
                }
                else
                    btnViewRecp.Visible = false;
            }

            // LoadAddressTypeConfig leaves the first item selected, so on the first load the
            // index-0 branch loads the WelsaRix book.
            LoadAddressTypeConfig();
            if (rbtAddressBookType.SelectedIndex == 1)
            {

                LoadExchangeAB(); //load exchange
                if (recipients.Count > 0)
                {
                    lblInfo.Text = recipients.Count.ToString();
                    GridView1.DataSource = recipients;
                    GridView1.DataBind();
                    DataBindGrid();
                }
            }
            else if (rbtAddressBookType.SelectedIndex == 0)
            {
                // txtSearch is empty here, so the LIKE pattern becomes '%%', and every non-null
                // address matches the search condition.
                LoadWelsaRixAB(Session["UID"].ToString(), txtSearch.Text); //load welsarix AB                                       
                if (recipients.Count > 0)
                {
                    DataBindGrid();//send recp to grid view
                    RefreshPageNumber();
                }

            }
        }
    }

    protected void imgWelsarixAddress_Click(object sender, ImageClickEventArgs e)
    {
        // Checks are captured before the reload, because the rebind replaces the grid rows.
        RememberOldValues();
        txtSearch.Text = string.Empty;
        LoadWelsaRixAB(Session["UID"].ToString(), txtSearch.Text); //load welsarix AB
        DataBindGrid();
        RePopulateValues();
        RefreshPageNumber();
        txtSearch.Visible = true;
        imgSearch.Visible = true;
        lblSearch.Visible = true;
        imgManualEntry.Visible = true;
        imgWelsarixAddress.Visible = false;//set as default
        if ((bool)Session["enEx"])
        {
            imgExchange.Visible = true;
        }
        else
        {
            imgExchange.Visible = false;
        }
        // Later searches, paging and saving read the WelsaRix book from here on.
        _currentAB = "FX";
        this.lblPage.Visible = true;
        GridView1.Visible = true;
        pnlManualEntry.Visible = false;
        Label4.Text = "WelsaRix Address Book";
    }

    protected void imgManualEntry_Click(object sender, ImageClickEventArgs e)
    {
        // The grid is still rebound and its checks restored while hidden, so the selection
        // survives a switch back. _currentAB is left unchanged, so saving still uses the book
        // shown before.
        RememberOldValues();
        DataBindGrid();
        RePopulateValues();
        lblPage.Visible = false;
        txtSearch.Visible = false;
        imgSearch.Visible = false;
        lblSearch.Visible = false;
        imgManualEntry.Visible = false;
        imgWelsarixAddress.Visible = true;
        if ((bool)Session["enEx"])
        {
            imgExchange.Visible = true;
        }
        else
        {
            imgExchange.Visible = false;
        }
        GridView1.Visible = false;
        pnlManualEntry.Visible = true;
        Label4.Text = "Manual Address Entry";
    }

    protected void imgExchange_Click(object sender, ImageClickEventArgs e)
    {
        // Clearing the search text before RememberOldValues has no effect on the captured checks,
        // which come only from the grid rows.
        txtSearch.Text = string.Empty;
        RememberOldValues();
        imgManualEntry.Visible = true;
        imgWelsarixAddress.Visible = true;
        imgExchange.Visible = false;
        // The full personal contact list is fetched again, which undoes any earlier Exchange
        // search filtering.
        LoadExchange2007AB();
        DataBindGrid(true);
        RePopulateValues();
        RefreshPageNumber();
        this._currentAB = "EX";
        GridView1.Visible = true;
        pnlManualEntry.Visible = false;
        Label4.Text = "Outlook Address Book";
    }

    protected void imgSearch_Click(object sender, ImageClickEventArgs e)
    {
        RememberOldValues();
        pnlManualEntry.Visible = false;
        bool switchToExchange = false;//switch to new exchange

        // WelsaRix searches run the SQL again. Exchange searches filter the cached list in memory.
        if (this._currentAB == "FX")
        {
            LoadWelsaRixAB(Session["UID"].ToString(), txtSearch.Text); //load welsarix AB             
        }
        else
        {
            List<FXRecipient> exchRecipients = Session["EAB"] as List<FXRecipient>;

            // Session["EAB"] is overwritten with the filtered result, so a second search narrows
            // the previous result instead of the full list until Exchange is reloaded.
            recipients = exchRecipients.FindAll(ExchangeItemSearch);
            Session["EAB"] = recipients;
            
            switchToExchange = true;
        }

        // A new result is shown from its first page.
        GridView1.PageIndex = 0;
        //switch to new exchange
        if (switchToExchange)
        {
            DataBindGrid(true);
        }
        else
        {
            DataBindGrid();
        }

        RePopulateValues();
        RefreshPageNumber();
        // This overwrites the text from RefreshPageNumber with page 1. When there are no rows,
        // PageCount is 0 and the text reads "1/0" while the label stays hidden.
        lblPage.Text = string.Format("Current Page: {0}/{1}", 1, GridView1.PageCount);
        Label4.Text = "Search Result";
    }

    protected void btnSave_Click(object sender, EventArgs e)
    {
        RememberOldValues();
        //add recipient
        if (pnlManualEntry.Visible == true)
        {
            // A filled-in manual entry is added before the checked grid rows.
            AddManualRecipient();
        }
        int checkedCount = 0;
        ArrayList checked_items = new ArrayList();
        List<FXRecipient> AB;
        // Only ids present in the book currently shown can match. A checked id from the other book
        // is dropped.
        if (_currentAB == "FX")
        {
            AB = Session["AB"] as List<FXRecipient>;
        }
        else
        {
            AB = Session["EAB"] as List<FXRecipient>;
        }
        if (Session["recipients"] != null)
            sendRecipients = Session["recipients"] as List<FXRecipient>;

        if (Session["CHECKED_ITEMS"] != null)
        {
            checked_items = Session["CHECKED_ITEMS"] as ArrayList;
            checkedCount = checked_items.Count;

            // Each checked id is compared as a string with every recipient's AddressID. Nothing is
            // compared with entries already in the list, so an id saved on two visits is appended
            // twice.
            for (int i = 0; i < checkedCount; i++)
            {
                foreach (FXRecipient recipient in AB)
                {
                    if (recipient.AddressID.ToString() == checked_items[i].ToString())
                    {
                        sendRecipients.Add(recipient);
                    }
                }
            }
            Session["recipients"] = sendRecipients;
        }
        // The selection and the manual list are cleared so that the next visit starts with no
        // checks.
        Session["CHECKED_ITEMS"] = null;
        Session["manualAddRecp"] = null;
        Response.Redirect("fxMainMenu.aspx");
    }

    protected void btnViewRecp_Click(object sender, EventArgs e)
    {
        Response.Redirect("fxSelectedRecp.aspx");
    }

    protected void btnBack_Click(object sender, EventArgs e)
    {
        Response.Redirect("fxMainMenu.aspx");
    }

    protected void btnAddManualRecipient_Click(object sender, EventArgs e)
    {
        // Checks are captured before the grid is hidden, so they are kept for a later save.
        RememberOldValues();
        this.GridView1.Visible = false;
        AddManualRecipient();
    }

    protected void GridView1_PageIndexChanged(object sender, EventArgs e)
    {
        // Runs after PageIndexChanging has set the new index. It rebinds the book in use and
        // restores the checks of rows on the new page.
        if (this._currentAB == "EX")
        {
            DataBindGrid(true);
        }
        else
        {
            DataBindGrid();
        }
        RePopulateValues();
        RefreshPageNumber();
    }
    protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // The outgoing page's checkboxes are captured before the index changes. Negative indexes
        // are ignored.
        RememberOldValues();
        if (e.NewPageIndex >= 0)
        {
            GridView1.PageIndex = e.NewPageIndex;
        }
    }

    private void RefreshPageNumber()
    {
        // PageCount is 0 when the grid has no rows, so the label is hidden.
        if (GridView1.PageCount == 0)
        {
            lblPage.Visible = false;
            lblPage.Text = string.Format("Current Page: {0}/{1}", GridView1.PageIndex + 1, 1);
            return;
        }
        lblPage.Visible = true;
        // Example: PageIndex 2 with 5 pages gives "Current Page: 3/5".
        lblPage.Text = string.Format("Current Page: {0}/{1}", GridView1.PageIndex + 1, GridView1.PageCount);
    }

    private void DataBindGrid()
    {
        // Binds the WelsaRix book. Session["AB"] has to be loaded before this is called.
        recipients = Session["AB"] as List<FXRecipient>;
        GridView1.DataSource = recipients;
        GridView1.DataBind();
    }

    /// <summary>
    /// The flag's value is not read. Calling this overload is what selects the Exchange list in
    /// Session["EAB"].
    /// </summary>
    private void DataBindGrid(bool exchange)
    {
        //switch to new exchange
        recipients = Session["EAB"] as List<FXRecipient>;
        GridView1.DataSource = recipients;
        GridView1.DataBind();    
    }

    private void DataBindSearchGrid()
    {        
        recipients = Session["SearchDG"] as List<FXRecipient>;
        GridView1.DataSource = recipients;
        GridView1.DataBind();
    }

    private void RememberOldValues()
    {
        ArrayList arrObj = new ArrayList();
        string index = "-1";
        //loop for current gridview's page
        foreach (GridViewRow row in GridView1.Rows)
        {
            // The row's data key, as set in the grid markup, becomes the string id stored in
            // CHECKED_ITEMS.
            index = GridView1.DataKeys[row.RowIndex].Value.ToString();
            bool result = ((CheckBox)row.FindControl("chkSel")).Checked;
            //check to retain checked items
            if (Session["CHECKED_ITEMS"] != null)
                arrObj = Session["CHECKED_ITEMS"] as ArrayList;
            if (result)
            {
                // Checked rows are added once, and unchecked rows are removed, so ids from other
                // pages stay untouched.
                if (!arrObj.Contains(index))
                {
                    arrObj.Add(index);
                }
            }
            else
                arrObj.Remove(index);
        }
        // Once CHECKED_ITEMS exists, arrObj is the session's own list, so removals reach the
        // session even when the count drops to zero and this store is skipped.
        if (arrObj != null && arrObj.Count > 0)
            Session["CHECKED_ITEMS"] = arrObj;
    }

    /// <summary>
    /// Only sets boxes to checked, for rows whose key is in CHECKED_ITEMS. Rows not in the list
    /// keep the state the bind gave them.
    /// </summary>
    private void RePopulateValues()
    {
        //repupulate checked items
        if (Session["CHECKED_ITEMS"] != null)
        {
            ArrayList arrObj = Session["CHECKED_ITEMS"] as ArrayList;
            if (arrObj != null && arrObj.Count > 0)
            {
                foreach (GridViewRow gvrow in GridView1.Rows)
                {
                    String index = GridView1.DataKeys[gvrow.RowIndex].Value.ToString();
                    if (arrObj.Contains(index))
                    {
                        CheckBox myCheckBox = (CheckBox)gvrow.FindControl("chkSel");
                        myCheckBox.Checked = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Loads the user's own contacts whose address type is 2 or 9, caches them in
    /// Session["allRecp"] and returns them. On any failure it logs and returns null.
    /// </summary>
    private List<FXRecipient> LoadAllFXAddressBook(string uid)
    {
        var allrecipients = new List<FXRecipient>();
        string selectQuery = @"SELECT xDisplayName, xCompName, xDisplayAddress, xAddressTypeID , xAddressID,xContactID
                                FROM dbo.fxvw_Contacts_List 
                                WHERE xUserID = @uid AND xIsSelfContact = 0 
                                AND (xAddressTypeID = 2 
                                OR xAddressTypeID = 9) ORDER BY xDisplayName";
        string cdn = Helper.GetConnectionString(Session["fxIP"].ToString());
        SqlConnection sqlCon = new SqlConnection(cdn);
        SqlCommand sqlCmd = new SqlCommand(selectQuery, sqlCon);
        sqlCmd.Parameters.AddWithValue("@uid", uid);

        try
        {
            sqlCon.Open();
            IDataReader sqlDReader = sqlCmd.ExecuteReader();
            while (sqlDReader.Read())
            {
                bool isRaw = false;
                // Address type 9 marks the recipient as raw.
                if (sqlDReader.GetValue(3).ToString().Equals("9"))
                {
                    isRaw = true;
                }
                FXRecipient recp = new FXRecipient();
                recp.RecipientName = sqlDReader.GetValue(0).ToString();
                recp.RecipientCompany = sqlDReader.GetValue(1).ToString();
                recp.RecipientFax = sqlDReader.GetValue(2).ToString();
                recp.IsRaw = isRaw;
                recp.AddressID = sqlDReader.GetValue(4).ToString();
                allrecipients.Add(recp);
            }
            sqlDReader.Close();
            sqlCon.Close();
            Session["allRecp"] = allrecipients;
            return allrecipients;
        }
        catch (Exception ex)
        {
            logger.SysLog("Retrieve address book: " + ex.Message);
            return null;
        }
        finally
        {
            sqlCon.Close();
        }  
    }

    /// <summary>
    /// Returns at most 100 rows. Column 4 here is xContactID, so AddressID holds the contact id.
    /// Rows are appended to recipients without clearing it first.
    /// </summary>
    private void LoadWelsaRixAB(string uid)
    {
        string selectQuery = @"SELECT  TOP 100 xDisplayName, xCompName, xDisplayAddress, xAddressTypeID , xContactID
                                FROM dbo.fxvw_Contacts_List 
                                WHERE xUserID = @uid AND xIsSelfContact = 0 
                                AND (xAddressTypeID = 2 
                                OR xAddressTypeID = 9) ORDER BY xDisplayName";
        string cdn = Helper.GetConnectionString(Session["fxIP"].ToString());
        SqlConnection sqlCon = new SqlConnection(cdn);
        SqlCommand sqlCmd = new SqlCommand(selectQuery, sqlCon);
        sqlCmd.Parameters.AddWithValue("@uid", uid);
        try
        {
            sqlCon.Open();
            IDataReader sqlDReader = sqlCmd.ExecuteReader();
            while (sqlDReader.Read())
            {
                bool isRaw = false;
                if (sqlDReader.GetValue(3).ToString().Equals("9"))
                {
                    isRaw = true;
                }
                FXRecipient recp = new FXRecipient();
                recp.RecipientName = sqlDReader.GetValue(0).ToString();
                recp.RecipientCompany = sqlDReader.GetValue(1).ToString();
                recp.RecipientFax = sqlDReader.GetValue(2).ToString();
                recp.IsRaw = isRaw;
                recp.AddressID = sqlDReader.GetValue(4).ToString();
                recipients.Add(recp);
            }
            sqlDReader.Close();
            sqlCon.Close();
            Session["AB"] = recipients;
        }
        catch (Exception ex)
        {
            logger.SysLog("Retrieve address book: " + ex.Message);
            // The error is logged and rethrown, so the page request fails.
            throw ex;
        }
        finally
        {
            sqlCon.Close();
        }
    }

    /// <summary>
    /// Searches the whole domain of the user: visibility 2 or 3 is visible to everyone, and
    /// visibility 1 only to its owner. The search text is matched as a substring of name, address
    /// or company.
    /// </summary>
    private void LoadWelsaRixAB(string uid, string searchString)
    {
        string selectQuery = @"SELECT xDisplayName, xCompName, xDisplayAddress, xAddressTypeID, xAddressID, C.xContactID AS xContactID
                                    FROM dbo.fxtb_Contacts C
                                    LEFT JOIN fxtb_Contact_Addresses CA on C.xContactID = CA.xContactID
                                    where xIsSelfContact <> 1
                                    AND xDomainID = dbo.fxfn_DomainID_get(@uid)
                                    AND xDisplayAddress IS NOT NULL
                                    AND xAddressTypeID IN (2,9)
                                    AND (xVisibilityID IN (2,3) OR (xVisibilityID = 1 AND xUserID = @uid))
                                    AND (xDisplayName like '%' + @search + '%' OR xDisplayAddress like '%' + @search + '%' OR xCompName like '%' + @search + '%')
                                    ORDER BY xDisplayName";
        string cdn = Helper.GetConnectionString(Session["fxIP"].ToString());
        SqlConnection sqlCon = new SqlConnection(cdn);
        SqlCommand sqlCmd = new SqlCommand(selectQuery, sqlCon);
        sqlCmd.Parameters.AddWithValue("@uid", uid);
        // A null search is sent as empty, which matches every row that the other filters allow.
        sqlCmd.Parameters.AddWithValue("@search", searchString ?? string.Empty);
        try
        {
            // Clearing first keeps repeated searches from accumulating rows.
            recipients.Clear();//refresh the recipeint list
            sqlCon.Open();
            IDataReader sqlDReader = sqlCmd.ExecuteReader();
            while (sqlDReader.Read())
            {
                bool isRaw = false;
                if (sqlDReader.GetValue(3).ToString().Equals("9"))
                {
                    isRaw = true;
                }
                FXRecipient recp = new FXRecipient();
                recp.RecipientName = sqlDReader.GetValue(0).ToString();
                recp.RecipientCompany = sqlDReader.GetValue(1).ToString();
                recp.RecipientFax = sqlDReader.GetValue(2).ToString();
                recp.IsRaw = isRaw;
                recp.AddressID = sqlDReader.GetValue(4).ToString();
                recipients.Add(recp);
            }
            sqlDReader.Close();
            sqlCon.Close();
            Session.Remove("AB");
            Session["AB"] = recipients;
            Label4.Text = "WelsaRix Address Book";
        }
        catch (Exception ex)
        {
            logger.SysLog("Retrieve address book: " + ex.Message);
            throw ex;
        }
        finally
        {
            sqlCon.Close();
        }
    }
    
    /// <summary>
    /// Loads Exchange contacts with the sender's credentials and stores them in Session["AB"], the
    /// same key the WelsaRix book uses.
    /// </summary>
    private void LoadExchangeAB()
    {
        Sender recSender = Session["sender"] as Sender;

        //lets get the exchange contact
        Exchange exch = new Exchange();
        // A "/" is appended to the Exchange address before it is passed in.
        recipients = exch.LoadExContacts(recSender.SenderUN, recSender.SenderPWD, (bool)Session["ExchangeFBA"], Session["ExchangeAddr"].ToString() + "/",
            Session["ExDomain"].ToString());

        Session["AB"] = recipients;
    }

    /// <summary>
    /// Reads the user's personal contacts over EWS into Session["EAB"]. Connect has to succeed
    /// before GetContacts is called.
    /// </summary>
    private void LoadExchange2007AB()
    {
        Sender recSender = Session["sender"] as Sender;
        recipients.Clear();
        FXC.Exchange.EWS ews = new FXC.Exchange.EWS(Session["ExchangeAddr"].ToString(), Session["ExDomain"].ToString(), recSender.SenderUN , recSender.SenderPWD);        
        ews.Connect();

        List<FXC.Exchange.EWSContact> exWSContact = new List<FXC.Exchange.EWSContact>();

        //"False" means get the USER's personal Outlook contacts.
        //"True" means it gets the PUBLIC contacts stored
        //in the public directory on the Exchange server.

        exWSContact = ews.GetContacts(false);

        foreach (FXC.Exchange.EWSContact exContact in exWSContact)
        {
            FXRecipient recp = new FXRecipient();
            recp.IsRaw = false;
            recp.RecipientCompany = exContact.CompanyName;
            recp.RecipientEmail = exContact.NotifyAddress;
            recp.RecipientFax = exContact.Address;
            recp.RecipientName = exContact.DisplayName;
            // AddressID comes from the contact, so the ids of checked rows can be matched against
            // this list when saving.
            recp.AddressID = exContact.AddressID;
            recipients.Add(recp);
        }        

        Session["EAB"] = recipients;
        Label4.Text = "Outlook Address Book";
    }

    /// <summary>
    /// Rebuilds the book-type list and selects its first item. It returns 0 when Exchange is
    /// enabled, with three items, and 1 otherwise, with two.
    /// </summary>
    private int LoadAddressTypeConfig()
    {
        //first clear
        rbtAddressBookType.Items.Clear();
        //if exchange enabled.
        if ((bool)Session["enEx"])
        {
            rbtAddressBookType.Items.Add("Welsarix Address");
            rbtAddressBookType.Items.Add("Manual Entry");
            rbtAddressBookType.Items.Add("Exchange Address Book");

            rbtAddressBookType.SelectedIndex = 0;
            pnlManualEntry.Visible = false;
            return 0;
        }
        else{
            rbtAddressBookType.Items.Add("Welsarix Address");
            rbtAddressBookType.Items.Add("Manual Entry");
            rbtAddressBookType.SelectedIndex = 0;
            pnlManualEntry.Visible = false;
            return 1;
        }
    }
    /// <summary>
    /// Predicate for FindAll. Both the search text and the fields are upper-cased, so matching
    /// ignores case. Example: "acme" becomes "ACME" and matches company "Acme Ltd". An empty search
    /// matches every item, because Contains("") is true.
    /// </summary>
    private bool ExchangeItemSearch(FXRecipient item)
    {
        bool status = false;
        string company = string.Empty;
        string fax = string.Empty;
        string name = string.Empty;

        //make txtSearch upper to perform case-insensitive search
        string searchStr = txtSearch.Text.Trim().ToUpper();
        
        // Null or empty fields become empty strings, so ToUpper is never called on null. Only the
        // name is trimmed.
        if (!string.IsNullOrEmpty(item.RecipientName))
            name = item.RecipientName.Trim();

        if (!string.IsNullOrEmpty(item.RecipientFax))
            fax = item.RecipientFax;
            
        if (!string.IsNullOrEmpty(item.RecipientCompany))
            company = item.RecipientCompany;

        if (company.ToUpper().Contains(searchStr) || fax.ToUpper().Contains(searchStr) || name.ToUpper().Contains(searchStr))
            status = true;

        return status;
    }

    private void AddManualRecipient()
    {        
        // Without a Session["recipients"] list the entry starts a new one.
        if (Page.IsValid == true)
        {
            //add the manual input recp to recipients session
            sendRecipients = Session["recipients"] as List<FXRecipient> ?? sendRecipients;
            FXRecipient recp = new FXRecipient();
            recp.RecipientName = txtRecipientName.Text.Trim();
            recp.RecipientCompany = txtCompanyName.Text.Trim();
            recp.RecipientFax = txtFax.Text.Trim();
            // "0" marks a manually entered recipient, since it has no address-book id.
            recp.AddressID = "0";
            sendRecipients.Add(recp);
            Session["recipients"] = sendRecipients;
            //string screen message                
            lblInfo.Text = "Recipient : " + txtRecipientName.Text.Trim() + " being added succesfully";
        }

        // The button label is refreshed from the session list whether or not an entry was added.
        List<FXRecipient> currentRecipients = Session["recipients"] as List<FXRecipient>;
        if (currentRecipients != null && currentRecipients.Count > 0)
        {
            btnViewRecp.Visible = true;
            int len = currentRecipients.Count;
            btnViewRecp.Text = "Recipient (" + len.ToString() + ")";
        }
        else
            btnViewRecp.Visible = false;


        // The inputs are cleared even when validation failed.
        txtRecipientName.Text = string.Empty;
        txtCompanyName.Text = string.Empty;
        txtFax.Text = string.Empty;
    }
}

/*
 * Shows the recipients kept in Session["recipients"] in a paged grid with a checkbox per row and
 * lets the user drop the checked ones. Checkbox state does not survive a page change on its own,
 * so before each rebind every visible row's state is written to two ViewState lists: absolute
 * data-item indexes, used to re-check boxes after binding, and grid data-key values, used to
 * decide what to remove. btnRemove_Click folds in the current page's boxes, writes back only the
 * recipients whose AddressID is not among the saved keys, and returns to the main menu.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Net.Sockets;
using System.Net.Mail;
using System.Xml.Serialization;
using System.Web.SessionState;
using log4net;
using log4net.Config;
using CommonOSA;
using FXAPI;
using System.Data.SqlClient;
using System.Web.Services.Protocols;
using System.Web.Services.Description;
using System.Web.Profile;


#endregion

/// <summary>
/// Description:
/// Selected recipient from address book.
/// This page will list the selected recipient from fxAddressBook. Allow the user to
/// remove some recipient or just accept the lists.
/// </summary>
/// 
public partial class fxSelectedRecp : System.Web.UI.Page
{
    #region Private member variables

    private Log logger;
    /// <summary>
    /// Holds the list bound to the grid or, during removal, the recipients that survive; it is
    /// rebuilt on each request.
    /// </summary>
    private List<FXRecipient> selRecp = new List<FXRecipient>();

    #endregion

    #region Protected member methods

    protected void Page_Load(object sender, System.EventArgs e)
    {
        logger = new Log(Server.MapPath(""));
            
        if (!IsPostBack)
        {
            // With no recipients in session the grid is never bound and stays empty.
            if (Session["recipients"] != null)
            { 
                DatabindGrid();
            }
            
        }
    }


    #region btnBack_Click
    protected void btnBack_Click(object sender, System.EventArgs e)
    {
        Response.Redirect("fxMainMenu.aspx");
    }
    #endregion

    #region btnRemove_Click
    /// <summary>
    /// Example: with recipients A, B and C and only B checked (on this or an earlier page),
    /// Session["recipients"] becomes A and C.
    /// </summary>
    protected void btnRemove_Click(object sender, System.EventArgs e)
    {
        //compare the selected and remove selected contact

        List<string> selC = SelectedContactItem;
        // A missing session list becomes an empty one, so the session always ends up holding a
        // list after removal.
        List<FXRecipient> recipients = Session["recipients"] as List<FXRecipient> ?? new List<FXRecipient>();
        this.selRecp = new List<FXRecipient>();

        //To persist the selected item
        foreach (GridViewRow g in GridView1.Rows)
        {
            CheckBox cb = g.FindControl("chkSel") as CheckBox;

            // DataItemIndex is the row's index within the whole data source, not within the
            // current page, so it stays unique across pages.
            IDataItemContainer container = (IDataItemContainer)(cb.NamingContainer);
            String value = GridView1.DataKeys[g.RowIndex].Value.ToString();

            if (cb.Checked)
            {
                // The current page's boxes must be folded in here, because the ViewState lists
                // only hold pages the user has already left.
                PersistRowIndex(container.DataItemIndex);
                PersistRowContact(value);
            }
            else
            {
                RemoveRowIndex(container.DataItemIndex);
                RemoveRowContact(value);
            }

        }


        // selC is the same list object the loop above updated, so boxes changed on this page are
        // included; a recipient is kept only when its AddressID is not among the checked keys.
        foreach (FXRecipient r in recipients)
        {
            if (!selC.Contains(r.AddressID))
            {

                selRecp.Add(r);
                
            }
        }
        Session["recipients"] = this.selRecp;
        Response.Redirect("fxMainMenu.aspx");
    }
    #endregion

    #region GridView1_PageIndexChanging
    /// <summary>
    /// Row states must be saved before PageIndex changes and the grid is rebound, because rebinding
    /// replaces the rows and their checkboxes.
    /// </summary>
    protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        foreach (GridViewRow g in GridView1.Rows)
        {
            CheckBox cb = g.FindControl("chkSel") as CheckBox;

            IDataItemContainer container = (IDataItemContainer)(cb.NamingContainer);
            String value = GridView1.DataKeys[g.RowIndex].Value.ToString();

            if (cb.Checked)
            {
                PersistRowIndex(container.DataItemIndex);
                PersistRowContact(value);
            }
            else
            {
                RemoveRowIndex(container.DataItemIndex);
                RemoveRowContact(value);
            }

        }

        // The new page is shown only after DatabindGrid rebinds from the session list and
        // reapplies the saved checks.
        GridView1.PageIndex = e.NewPageIndex;
        DatabindGrid();
    }
    #endregion

    #region DatabindGrid
    private void DatabindGrid()
    {
        // If the session entry is missing or not a List<FXRecipient> this is null and the grid
        // binds empty.
        this.selRecp = Session["recipients"] as List<FXRecipient>;
        GridView1.DataSource = this.selRecp;
        GridView1.DataBind();

        RePopulateCheckBoxes();
    }
    #endregion

    #region RePopulateCheckBoxes
    /// <summary>
    /// Must run after DataBind, since only then do the rows of the new page exist; boxes whose
    /// absolute index was saved are checked again.
    /// </summary>
    private void RePopulateCheckBoxes()
    {
        foreach (GridViewRow g in GridView1.Rows)
        {
            CheckBox cb = g.FindControl("chkSel") as CheckBox;
            IDataItemContainer container = (IDataItemContainer)(cb.NamingContainer);

            if (SelectedContactIndex != null)
            {
                List<int> result = SelectedContactIndex;
                if (result.Exists(delegate(int i) { return i == container.DataItemIndex; }))
                {
                    cb.Checked = true;
                }
            }

        }

    }
    #endregion

    #region RemoveRowIndex
    /// <summary>
    /// List.Remove drops the first matching value and does nothing if it is absent, so unchecking a
    /// box that was never saved is harmless.
    /// </summary>
    private void RemoveRowIndex(int p)
    {
        SelectedContactIndex.Remove(p);
    }
    #endregion

    #region PersistRowIndex
    /// <summary>
    /// The existence check keeps each index only once, however many times a page is revisited.
    /// </summary>
    private void PersistRowIndex(int p)
    {
        if (!SelectedContactIndex.Exists(delegate(int i) { return i == p; }))
        {
            SelectedContactIndex.Add(p);
        }
    }
    #endregion

    #region PersistRowContact
    /// <summary>
    /// Keys are stored at most once, so the removal loop sees each checked recipient once.
    /// </summary>
    private void PersistRowContact(String id)
    {
        if (!SelectedContactItem.Exists(delegate(string i) { return i == id; }))
        {
            SelectedContactItem.Add(id);
        }
    }
    #endregion

    #region RemoveRowContact
    private void RemoveRowContact(String id)
    {
        SelectedContactItem.Remove(id);
    }
    #endregion

    #region SelectedContactIndex
    /// <summary>
    /// Created lazily in ViewState so the checked indexes round-trip with the page and survive
    /// paging postbacks, but not a redirect.
    /// </summary>
    private List<int> SelectedContactIndex
    {
        get
        {
            if (this.ViewState["SELECTED_CUSTOMER_INDEX"] == null)
                this.ViewState["SELECTED_CUSTOMER_INDEX"] = new List<int>();
            return (List<int>)this.ViewState["SELECTED_CUSTOMER_INDEX"];
        }
    }
    #endregion

    #region SelectedContactItem
    /// <summary>
    /// Same lazy ViewState pattern as SelectedContactIndex, holding the grid data-key strings that
    /// btnRemove_Click compares with AddressID.
    /// </summary>
    private List<string> SelectedContactItem
    {
        get
        {
            if (this.ViewState["SELECTED_CONTACT_ITEM"] == null)
                this.ViewState["SELECTED_CONTACT_ITEM"] = new List<string>();
            return (List<string>)this.ViewState["SELECTED_CONTACT_ITEM"];
        }
    }
    #endregion

    #region imgSearch_Click

    protected void imgSearch_Click(object sender, ImageClickEventArgs e)
    {
        
    }
    #endregion

    #endregion
}

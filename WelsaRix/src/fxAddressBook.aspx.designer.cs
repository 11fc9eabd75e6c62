public partial class fxAddressBook
{
    protected global::System.Web.UI.WebControls.Literal activeStyleSheet;
    protected global::System.Web.UI.WebControls.Image hdr1;
    protected global::System.Web.UI.WebControls.Label Label4;
    protected global::System.Web.UI.WebControls.Button btnBack;
    protected global::System.Web.UI.WebControls.Button btnViewRecp;
    protected global::System.Web.UI.WebControls.ImageButton imgWelsarixAddress;
    protected global::System.Web.UI.WebControls.ImageButton imgManualEntry;
    protected global::System.Web.UI.WebControls.ImageButton imgExchange;
    protected global::System.Web.UI.WebControls.Label lblSearch;
    protected global::System.Web.UI.WebControls.TextBox txtSearch;
    protected global::System.Web.UI.WebControls.ImageButton imgSearch;
    protected global::System.Web.UI.WebControls.Button btnSave;
    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::System.Web.UI.WebControls.Label Label2;
    protected global::System.Web.UI.WebControls.TextBox txtRecipientName;
    protected global::System.Web.UI.WebControls.RadioButtonList rbtAddressBookType;
    protected global::System.Web.UI.WebControls.ListBox lstManualAddedRecp;
    protected global::System.Web.UI.WebControls.Label lblCompanyName;
    protected global::System.Web.UI.WebControls.TextBox txtCompanyName;
    protected global::System.Web.UI.WebControls.Label Label3;
    protected global::System.Web.UI.WebControls.TextBox txtFax;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
    protected global::System.Web.UI.WebControls.Button btnAddManualRecipient;
    protected global::System.Web.UI.WebControls.Label lblInfo;
    protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
    protected global::System.Web.UI.WebControls.Panel pnlManualEntry;
    protected global::System.Web.UI.WebControls.GridView GridView1;
    protected global::System.Web.UI.WebControls.Label lblPage;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}

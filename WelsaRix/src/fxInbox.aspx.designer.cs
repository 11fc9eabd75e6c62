public partial class fxInbox
{
    protected global::System.Web.UI.WebControls.GridView gvInbox;
    protected global::System.Web.UI.WebControls.TextBox txtSearch;
    protected global::System.Web.UI.WebControls.Label lblPage;
    protected global::System.Web.UI.WebControls.Label Label1;
}

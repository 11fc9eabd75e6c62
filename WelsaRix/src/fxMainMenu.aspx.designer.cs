public partial class fxMainMenu
{
    protected global::System.Web.UI.WebControls.Literal activeStyleSheet;
    protected global::System.Web.UI.WebControls.Label lblError;
    protected global::System.Web.UI.WebControls.TextBox txtSenderName;
    protected global::System.Web.UI.WebControls.TextBox txtSenderCompany;
    protected global::System.Web.UI.WebControls.TextBox txtSubject;
    protected global::System.Web.UI.WebControls.TextBox txtNote;
    protected global::System.Web.UI.WebControls.DropDownList ddlPriority;
    protected global::System.Web.UI.WebControls.CheckBox chkHold;
    protected global::System.Web.UI.WebControls.TextBox txtRecpName;
    protected global::System.Web.UI.WebControls.TextBox txtRecpComp;
    protected global::System.Web.UI.WebControls.TextBox txtFax;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}

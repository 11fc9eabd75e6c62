public partial class login
{
    protected global::System.Web.UI.WebControls.Literal activeStyleSheet;
    protected global::System.Web.UI.WebControls.TextBox txtUN;
    protected global::System.Web.UI.WebControls.TextBox txtPwd;
    protected global::System.Web.UI.WebControls.Label lblError;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}

public partial class fxFaxOption
{
    protected global::System.Web.UI.WebControls.Label lblError;
    protected global::System.Web.UI.WebControls.TextBox txtBilling;
    protected global::System.Web.UI.WebControls.TextBox txtSchedule;
    protected global::System.Web.UI.WebControls.TextBox txtTracking;
    protected global::System.Web.UI.WebControls.TextBox txtEmailNotify;
    protected global::System.Web.UI.WebControls.CheckBox chkMSS;
    protected global::System.Web.UI.WebControls.CheckBox chkMSF;
    protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
    protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}

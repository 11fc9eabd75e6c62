public partial class _Default
{
    protected global::System.Web.UI.WebControls.HiddenField JobSettableElements;
    protected global::System.Web.UI.WebControls.HiddenField SSO;
}

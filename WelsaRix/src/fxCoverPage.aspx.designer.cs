public partial class fxCoverPage
{
    protected global::System.Web.UI.WebControls.RadioButtonList rbtCoverPage;
    protected global::System.Web.UI.WebControls.Label lblInfo;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}

public partial class JobStatus
{
    protected global::System.Web.UI.WebControls.Literal activeStyleSheet;
    protected global::System.Web.UI.WebControls.Label id_Label_Title;
}

namespace WelsaRix.OSA40Ex
{
    public partial class JobPrintStatus
    {
        protected global::System.Web.UI.WebControls.Literal activeStyleSheet;
        protected global::System.Web.UI.WebControls.Label id_Label_Title;
    }
}

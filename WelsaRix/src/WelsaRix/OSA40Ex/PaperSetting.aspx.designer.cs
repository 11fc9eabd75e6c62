namespace WelsaRix.OSA40Ex
{
    public partial class PaperSetting
    {
        protected global::System.Web.UI.WebControls.Literal activeStyleSheet;
        protected global::System.Web.UI.WebControls.Label id_Label_Title;
        protected global::System.Web.UI.WebControls.HiddenField HiddenPaperSize;
        protected global::System.Web.UI.HtmlControls.HtmlForm paper_form;
    }
}

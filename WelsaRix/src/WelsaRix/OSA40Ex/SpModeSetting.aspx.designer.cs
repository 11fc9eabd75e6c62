namespace WelsaRix.OSA40Ex
{
    public partial class SpModeSetting
    {
        protected global::System.Web.UI.WebControls.Literal activeStyleSheet;
        protected global::System.Web.UI.WebControls.Label id_Label_Title;
        protected global::System.Web.UI.WebControls.HiddenField MultiItemValue;
        protected global::System.Web.UI.WebControls.HiddenField HiddenSpecialMode1;
        protected global::System.Web.UI.WebControls.HiddenField HiddenSpecialMode2;
        protected global::System.Web.UI.HtmlControls.HtmlForm spmode_form;
    }
}

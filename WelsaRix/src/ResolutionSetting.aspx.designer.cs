public partial class ResolutionSetting
{
    protected global::System.Web.UI.WebControls.Literal activeStyleSheet;
    protected global::System.Web.UI.WebControls.Label id_Label_Title;
    protected global::System.Web.UI.WebControls.HiddenField HiddenResolution;
    protected global::System.Web.UI.HtmlControls.HtmlForm resolution_form;
}

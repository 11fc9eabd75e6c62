public partial class OriginalSizeSetting
{
    protected global::System.Web.UI.WebControls.Literal activeStyleSheet;
    protected global::System.Web.UI.WebControls.Label id_Label_Title;
    protected global::System.Web.UI.WebControls.HiddenField HiddenOriginalSize;
    protected global::System.Web.UI.HtmlControls.HtmlForm original_size_form;
}

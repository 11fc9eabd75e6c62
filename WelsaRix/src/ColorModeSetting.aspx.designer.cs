public partial class ColorModeSetting
{
    protected global::System.Web.UI.WebControls.Literal activeStyleSheet;
    protected global::System.Web.UI.WebControls.Label id_Label_Title;
    protected global::System.Web.UI.WebControls.HiddenField HiddenColorMode;
    protected global::System.Web.UI.HtmlControls.HtmlForm color_mode_form;
}

public partial class ProcessingSetting
{
    protected global::System.Web.UI.WebControls.Literal activeStyleSheet;
    protected global::System.Web.UI.WebControls.Label id_Label_Title;
    protected global::System.Web.UI.WebControls.HiddenField HiddenCollate;
    protected global::System.Web.UI.HtmlControls.HtmlForm processing_form;
}

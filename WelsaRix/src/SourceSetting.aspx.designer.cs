public partial class SourceSetting
{
    protected global::System.Web.UI.WebControls.Literal activeStyleSheet;
    protected global::System.Web.UI.WebControls.Label id_Label_Title;
    protected global::System.Web.UI.WebControls.Button id_btn_original_size;
    protected global::System.Web.UI.WebControls.Button id_btn_send_size;
    protected global::System.Web.UI.WebControls.HiddenField HiddenDuplex;
    protected global::System.Web.UI.WebControls.HiddenField HiddenRotation;
    protected global::System.Web.UI.HtmlControls.HtmlForm src_form;
}

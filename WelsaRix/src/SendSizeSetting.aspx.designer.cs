public partial class SendSizeSetting
{
    protected global::System.Web.UI.WebControls.Literal activeStyleSheet;
    protected global::System.Web.UI.WebControls.Label id_Label_Title;
    protected global::System.Web.UI.WebControls.Button id_send_size_ok;
    protected global::System.Web.UI.WebControls.HiddenField HiddenSendSize;
    protected global::System.Web.UI.HtmlControls.HtmlForm send_size_form;
}

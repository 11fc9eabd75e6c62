public partial class fxPreviewInbox
{
    protected global::System.Web.UI.WebControls.Literal activeStyleSheet;
    protected global::System.Web.UI.WebControls.TextBox txtMessageID;
    protected global::System.Web.UI.WebControls.TextBox txtMsgNo;
    protected global::System.Web.UI.WebControls.TextBox txtSubject;
    protected global::System.Web.UI.WebControls.TextBox txtCrDate;
    protected global::System.Web.UI.WebControls.TextBox txtStatus;
    protected global::System.Web.UI.WebControls.TextBox txtPageCount;
    protected global::System.Web.UI.WebControls.TextBox txtRemoteCSID;
    protected global::System.Web.UI.WebControls.TextBox txtBCValue;
    protected global::System.Web.UI.WebControls.Image imgPreviewFax;
    protected global::System.Web.UI.WebControls.ImageButton btnPrevious;
    protected global::System.Web.UI.WebControls.ImageButton btnPageNext;
    protected global::System.Web.UI.WebControls.TextBox txtCurrentpage;
    protected global::System.Web.UI.WebControls.Label lblPage;
    protected global::System.Web.UI.WebControls.TextBox txtCopies;
    protected global::System.Web.UI.WebControls.Button btnPrint;
    protected global::System.Web.UI.WebControls.Label Label1;
}

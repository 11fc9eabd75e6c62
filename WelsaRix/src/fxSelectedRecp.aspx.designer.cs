public partial class fxSelectedRecp
{
    protected global::System.Web.UI.WebControls.GridView GridView1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}

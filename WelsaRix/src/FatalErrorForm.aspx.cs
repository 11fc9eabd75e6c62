/*
 * Shows a fatal error text taken from the query: an HTML-encoded msg if present, or else the
 * resource string for the code.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using CommonOSA;

/// <summary>
/// FatalErrorFormクラスのコードビハインド
/// </summary>
public partial class FatalErrorForm : CommonOSA.BasePage, System.Web.SessionState.IRequiresSessionState
{
    protected string detail = string.Empty;

    protected void Page_Load(object sender, System.EventArgs e)
    {
        // GETパラメータ「code」「msg」をチェック
        if (Request.Params["msg"] != null)
        {
            detail = HttpUtility.HtmlEncode(Request.Params["msg"]);
        }
        else if (Request.Params["code"] != null)
        {
            try
            {
                // A missing ERR_<code> resource comes back null and ToString throws, so code=7
                // without ERR_7 shows the encoded "7".
                detail = GetGlobalResourceObject("OSAStrings", "ERR_" + Request.Params["code"]).ToString();
            }
            catch (NullReferenceException)
            {
                detail = HttpUtility.HtmlEncode(Request.Params["code"].ToString());
            }
        }
    }
}

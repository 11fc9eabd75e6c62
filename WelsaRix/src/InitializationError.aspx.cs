/*
 * Builds an initialization error text from the query, preferring a code's resource string and
 * falling back to msg on its own.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using CommonOSA;

/// <summary>
/// InitializationErrorクラスのコードビハインド
/// </summary>
public partial class InitializationError : CommonOSA.BasePage, System.Web.SessionState.IRequiresSessionState
{
    protected string detail = string.Empty;

    protected void Page_Load(object sender, System.EventArgs e)
    {
        // GETパラメータ「code」「msg」をチェック
        if (Request.Params["code"] != null)
        {
            try
            {
                detail = GetGlobalResourceObject("OSAStrings", "ERR_" + Request.Params["code"]).ToString();
                if (Request.Params["msg"] != null)
                {
                    // msg is split on commas, each part is HTML-encoded, and the parts fill the
                    // resource's placeholders in order: code=3&msg=a,b gives ERR_3 with {0}=a and
                    // {1}=b.
                    detail = String.Format(detail, Array.ConvertAll(Request.Params["msg"].Split(','), s => HttpUtility.HtmlEncode(s)));
                }
            }
            catch (NullReferenceException)
            {
                // Reached when ERR_<code> is missing, and msg is then ignored.
                detail = HttpUtility.HtmlEncode(Request.Params["code"].ToString());
            }
        }
        else
            if (Request.Params["msg"] != null)
            {
                detail = HttpUtility.HtmlEncode(Request.Params["msg"]);
            }
    }
}

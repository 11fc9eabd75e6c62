/*
 * Returns, as plain response text, the global resource string ERR_ followed by the first posted
 * form value, or the HTML-encoded code request parameter when no such resource exists.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using CommonOSA;
using Resources;

public class GetResourcesString : BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string strKey = string.Empty;
        if (Request.ContentLength > 0)
            strKey = Request.Form[Request.Form.Keys[0]];

        string resourcesString = string.Empty;
        try
        {
            // A missing resource gives null, so ToString throws and the fallback runs.
            resourcesString = GetGlobalResourceObject("OSAStrings", "ERR_" + strKey).ToString();
        }
        catch (NullReferenceException)
        {
            resourcesString = HttpUtility.HtmlEncode(Request.Params["code"].ToString());
        }
        Response.Write(resourcesString);
    }
}

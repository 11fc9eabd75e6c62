/*
 * Writes every posted form field into the job properties under its own key and saves the state
 * after each one, so a form post sets job settings directly.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using CommonOSA;

public class SetParameter : BasePage
{
    protected DeviceSession currentSession;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (prop == null)
        {
            BaseHelper.Load(Request);

            currentSession = Helper.GetSession(Request);
            // With no device session nothing is written.
            if (currentSession == null)
                return;
            prop = new JobSettableProp(currentSession);
        }

        foreach (string s in Request.Form.AllKeys)
        {
            prop.SetPropValue(s, Request.Form[s]);
            BaseHelper.Save(Request);
        }
    }
}

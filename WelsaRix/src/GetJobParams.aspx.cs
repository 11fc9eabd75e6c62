/*
 * Loads the state named by the key parameter, builds print or scan job elements for that device
 * session, saves the state and writes the serialized result as the whole response.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using CommonOSA;
using System.Web.SessionState;

public class GetJobParams : BasePage, IRequiresSessionState {

	/**
	 * 画面の初期設定処理
	 */
	protected void Page_Load(object sender, EventArgs e) {

		string key = Request.Params["key"];
		BaseHelper.Load(key);
		DeviceSession currentSession = (DeviceSession)BaseHelper.GetSession(key);

        SetJob.SetJobElements resultData;
        // isPrint decides between the print and scan element sets; the state is saved only after
        // the helper returns.
        if (currentSession.isPrint) {
		    resultData = Helper.Print(currentSession);
        } else {
		    resultData = Helper.Scan(currentSession);
        }

        BaseHelper.Save(key);

        Response.Write(BaseHelper.Serialize(resultData));
        Response.End();

        return;
	}
}

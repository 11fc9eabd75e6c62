/*
 * Entry page for the scan flow. A first request builds the device session from the request, sets
 * its CSS name from the resolution, stores it, and builds callback URLs for job-settable elements
 * and device settings. A postback copies the hidden field's JSON into the stored session, clears
 * isPrint, saves and moves on to Main.aspx.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.IO;
using System.Xml.Serialization;

using OSAScan;
using CommonOSA;
using System.Web.SessionState;

public class ScanDefault : BasePage, IRequiresSessionState {

	private const string MAINPAGE = "Main.aspx";
	private const string LOGINPAGE = "LOGIN.aspx";

	protected HiddenField JobSettableElements;
	protected HtmlForm form1;
	protected string requestGetJobSettableElementsURL;
	protected string requestGetDeviceSettingsURL;
	protected string requestGetLoginUserURL;

	/// <summary>
	/// ScanDefault
	/// </summary>
	protected void Page_Load(object sender, EventArgs e) {

		DeviceSession currentSession;
		if (IsPostBack) {

			currentSession = Helper.GetSession(Request);
			currentSession.isPrint = false;
			BaseHelper.JsonDeSerialize(JobSettableElements.Value, currentSession);
			Helper.SetSession(Request, currentSession);

			BaseHelper.Save(Request);
			// Passing false lets the request finish normally instead of aborting, so the return is
			// what stops further work.
			Response.Redirect(MAINPAGE, false);
			return;
		}

		OsaRequestInfo osaReq = new OsaRequestInfo(Request, Session.SessionID);

		string nextPage = String.Empty;
		DeviceSession session = null;
		// On failure, Create supplies the page to redirect to in nextPage.
		if (!Helper.Create(osaReq, Request.PhysicalApplicationPath, ref nextPage, out session)) {

			Response.Redirect(nextPage);
			return;
		}
		session.cssFile = session.req.GetBC_Resolution();
		Helper.SetSession(Request, session);
		requestGetJobSettableElementsURL = session.GetJobSettableElementsURL("GetJobSettableElementsCallback");
		requestGetDeviceSettingsURL = session.GetDeviceSettingsURL("GetDeviceSettingsCallback");

		return;
	}
}

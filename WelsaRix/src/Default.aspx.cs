/*
 * Starts a device session on the first request and, on the post back, merges the job settings the
 * browser sends into it. The first load builds request info from the HTTP request and session ID,
 * creates a DeviceSession, picks a stylesheet from the device resolution, stores the session and
 * exposes three callback URLs to the markup. The post back carries JSON in the JobSettableElements
 * field and, optionally, the SSO field. Those values are merged into the stored session, saved,
 * and followed by a redirect to the login page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

/// <summary>
/// _Defaultクラスのコードビハインド
/// </summary>
public partial class _Default : CommonOSA.BasePage, System.Web.SessionState.IRequiresSessionState
{
    private const string MAINPAGE = "Main.aspx";
    private const string LOGINPAGE = "LOGIN.aspx";
    protected string requestGetJobSettableElementsURL;
    protected string requestGetDeviceSettingsURL;
    protected string requestGetLoginUserURL;
    Log logger;

    protected void Page_Load(object sender, System.EventArgs e)
    {
        logger = new Log(Server.MapPath(""));

        if (IsPostBack)
        {
            // 2nd時の処理
            logger.DebugLog("page reentry");
            try
            {
                DeviceSession currentSession = Helper.GetSession(Request);
                logger.DebugLog("begin deserialize job elements");
                // The SSO JSON is applied only when its field is non-empty, and SetSession runs
                // before Save so the saved state carries the merged values.
                CommonOSA.BaseHelper.JsonDeSerialize(JobSettableElements.Value, currentSession);

                // シングルサインオン情報が設定されている場合は取得
                if (!String.IsNullOrEmpty(SSO.Value))
                {
                    CommonOSA.BaseHelper.JsonDeSerializeSSO(SSO.Value, currentSession);
                }


                Helper.SetSession(Request, currentSession);
                // 各情報のセーブ
                CommonOSA.BaseHelper.Save(Request);

                // Passing false leaves the response open, so the redirect does not abort the
                // thread and the catch below is not entered for it.
                Response.Redirect(LOGINPAGE, false);
            }
            catch (Exception ex)
            {
                // Failures are only logged, and the page then renders without redirecting.
                logger.DebugLog("Default page err: " + ex.Message);
            }
        }
        else
        {
            // 初回初期化処理
            try
            {
                CommonOSA.OsaRequestInfo req = new CommonOSA.OsaRequestInfo(Request, Session.SessionID);
                logger.DebugLog("req info created");

                DeviceSession currentSession = null;
                string strRet = string.Empty;

                // On failure Create leaves the redirect target in strRet, and the user is sent
                // there instead.
                if (!Helper.Create(req, Request.PhysicalApplicationPath, ref strRet, out currentSession))
                {
                    logger.DebugLog("create session error: " + strRet);
                    Response.Redirect(strRet);
                    return;
                }
                // cssFile holds a name without extension, and the other pages append .css to it.
                currentSession.cssFile = currentSession.req.GetBC_Resolution();

                logger.DebugLog("begin set session info");
                Helper.SetSession(Request, currentSession);
                logger.DebugLog("set session completed.");

                this.requestGetLoginUserURL = currentSession.GetLoginUserURL("GetLoginUserElementsCallback");
                this.requestGetJobSettableElementsURL = currentSession.GetJobSettableElementsURL("GetJobSettableElementsCallback");
                this.requestGetDeviceSettingsURL = currentSession.GetDeviceSettingsURL("GetDeviceSettingsCallback");
            }
            catch (Exception ex)
            {
                logger.DebugLog("Default page initial load error: " + ex.Message);
            }
        }
    }
}

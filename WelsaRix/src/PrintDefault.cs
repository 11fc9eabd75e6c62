/*
 * Handles a print request in two passes. The first request copies the file name from the query
 * string into a hidden field and builds a new device session from the request. It picks the
 * session's stylesheet name from the device resolution, stores the session, and prepares two URLs,
 * each carrying a callback name, for fetching job settable elements and device settings. The
 * postback reloads that session, fills it from the posted job settable elements and applies the
 * copies. It then records the PostScript and XPS flags and the file to print, saves, and redirects
 * to PrintSetting.aspx.
 */
using CommonOSA;
using OSAScan;
using Resources;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
public partial class PrintDefault : BasePage
{
    private const String MAINPAGE = "PrintSetting.aspx";

    /// <summary>
    /// Posted values: the job settable elements, and the PostScript and XPS flags that are copied
    /// onto the session.
    /// </summary>
    protected HiddenField JobSettableElements;
    protected HiddenField PostScriptEnabled;
    protected HiddenField XpsEnabled;

    /// <summary>
    /// Carries the file name from the first request to the postback.
    /// </summary>
    protected HiddenField filename;

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected DeviceSession currentSession;
    protected String requestGetJobSettableElementsURL;
    protected String requestGetDeviceSettingsURL;

    /// <summary>
    /// Get DefaultProfile of OSA.
    /// </summary>    
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
    }

    /// <summary>
    /// Get ASP.global_asax object of OSA.
    /// </summary>    
    protected new ASP.global_asax ApplicationInstance
    {
        get { return ((ASP.global_asax)(this.Context.ApplicationInstance)); }
    }

    /// <summary>
    /// Page_Load handler
    /// </summary>    
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (IsPostBack)
        {
            String fileName = filename.Value;

            currentSession = Helper.GetSession(Request);
            // Fills the session before the copies are set, so the copies are written after the
            // posted elements.
            BaseHelper.JsonDeSerialize(JobSettableElements.Value, currentSession);
            // The copies typed on the preview page become the job's copies.
            new JobSettableProp(currentSession).SetPropValue(OSAPrint.PropName.COPIES, Session["copies"] as string);
            Helper.SetSession(Request, currentSession);

            currentSession.postScriptEnabled = PostScriptEnabled.Value;
            currentSession.xpsEnabled = XpsEnabled.Value;
            currentSession.isPrint = true;
            currentSession.printFile = fileName;

            BaseHelper.Save(Request);
            // With false the response is not ended, so the rest of the page lifecycle still runs.
            Response.Redirect(MAINPAGE, false);
        }
        else
        {
            // A request without a filename value makes ToString throw NullReferenceException.
            String fileName = Request["filename"].ToString();
            filename.Value = fileName;

            OsaRequestInfo reqInfo = new OsaRequestInfo(this.Request, this.Session.SessionID);
            String errorPage = String.Empty;
            DeviceSession sess = new DeviceSession();

            // On failure the page redirects to the page name that Create leaves in errorPage.
            if (!BaseHelper.Create(reqInfo, Request.PhysicalApplicationPath, ref errorPage, sess))
            {
                Response.Redirect(errorPage);
                return;
            }

            // Other pages build their stylesheet link from cssFile plus ".css".
            sess.cssFile = sess.req.GetBC_Resolution();
            Helper.SetSession(Request, sess);

            currentSession = sess;
            requestGetJobSettableElementsURL = sess.GetPrintJobSettableElementsURL("GetJobSettableElementsCallback");
            requestGetDeviceSettingsURL = sess.GetDeviceSettingsURL("GetDeviceSettingsCallback");
        }
    }
}

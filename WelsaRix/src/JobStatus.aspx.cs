/*
 * Prepares the status screen for one job. It reloads the saved session, takes the job ID from the
 * post and stores it, then builds status-polling and cancel URLs for that job. It also exposes an
 * HTML snippet for each job state. The session is saved again at the end.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

/// <summary>
/// JobStatusクラスのコードビハインド
/// </summary>
public partial class JobStatus : CommonOSA.BasePage, System.Web.SessionState.IRequiresSessionState
{
    protected string detailStarted = string.Empty;
    protected string detailQueued = string.Empty;
    protected string detailFinished = string.Empty;
    protected string detailCanceled = string.Empty;
    protected string detailError = string.Empty;
    protected string requestGetJobStatusURL;
    protected string requestCancelJobURL;

    protected void Page_Load(object sender, System.EventArgs e)
    {
        Log logger = new Log(Server.MapPath(""));
        logger.DebugLog("session count: " + Session.Count.ToString());

        // 画面タイトルの設定
        id_Label_Title.Text = Resources.OSAStrings.TITLE_LABEL_MAIN + " / " +
                              Resources.OSAStrings.TITLE_LABEL_STATUS;

        // セッション情報デシリアライズ
        CommonOSA.BaseHelper.Load(Request);

        // セッション情報取得
        DeviceSession currentSession = Helper.GetSession(Request);
        // The first posted form field is taken as the job ID, so the page posting here must send
        // at least one field and put the job ID first.
        currentSession.jid = Request.Form[0];
        Helper.SetSession(Request, currentSession);

        // Both URLs carry the stored job ID and name the client callbacks that handle the replies.
        requestGetJobStatusURL = currentSession.GetJobStatusURL("GetJobStatusCallback", currentSession.jid);
        requestCancelJobURL = currentSession.CancelJobURL("CancelJobCallback", currentSession.jid);

        // スタイルシートを"Default.css"から解像度に応じたものに切り替える
        activeStyleSheet.Text = "<link rel='stylesheet' type='text/css' href='" + currentSession.cssFile + ".css'>";

        detailStarted = String.Format("<p>{0}</p>", Resources.OSAStrings.STATUS_STARTED);
        detailQueued = String.Format("<p>{0}</p>", Resources.OSAStrings.STATUS_QUEUED);
        detailFinished = String.Format("<p>{0}</p>", Resources.OSAStrings.STATUS_FINISHED);
        detailCanceled = String.Format("<p>{0}</p>", Resources.OSAStrings.STATUS_CANCELED);
        // The error snippet joins two resource strings as separate paragraphs.
        detailError = String.Format("<p>{0}</p><p>{1}</p>", Resources.OSAStrings.ERR_OCCURRED, Resources.OSAStrings.ERR_RETRY);

        // 各情報のセーブ
        CommonOSA.BaseHelper.Save(Request);

    }
}

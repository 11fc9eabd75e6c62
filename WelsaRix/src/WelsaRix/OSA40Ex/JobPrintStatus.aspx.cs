namespace WelsaRix.OSA40Ex
{
    using System;
    using System.Web.UI;
    using System.Web.SessionState;
    using OSAPrint;
    using CommonOSA;

    /// <summary>
    /// Job Print Status of the class.
    /// </summary>
    public partial class JobPrintStatus : BasePage
    {
        /// <summary>
        /// start message.
        /// </summary>
        protected string detailStarted = string.Empty;
        /// <summary>
        /// queued message.
        /// </summary>
        protected string detailQueued = string.Empty;
        /// <summary>
        /// finished message.
        /// </summary>
        protected string detailFinished = string.Empty;
        /// <summary>
        /// canceled message.
        /// </summary>
        protected string detailCanceled = string.Empty;
        /// <summary>
        /// error message.
        /// </summary>
        protected string detailError = string.Empty;
        /// <summary>
        /// suspended message.
        /// </summary>
        protected string detailSuspended = string.Empty;
        /// <summary>
        /// current session.
        /// </summary>
        protected DeviceSession currentSession;
        /// <summary>
        /// request GetJobStatus URL.
        /// </summary>
        protected string requestGetJobStatusURL;
        /// <summary>
        /// request Cancel Job URL.
        /// </summary>
        protected string requestCancelJobURL;
 
        /// <summary>
        /// Page Load.
        /// </summary>
        /// <param name="sender">sender object.</param>
        /// <param name="e">event param.</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Unlike the settings pages, everything runs in Page_Load; without a session the page
            // stops after its title.
            this.id_Label_Title.Text = Resources.OSAStrings.TITLE_LABEL_MAIN + " / " + Resources.OSAStrings.TITLE_LABEL_STATUS;

            CommonOSA.BaseHelper.Load(this.Request);

            this.currentSession = Helper.GetSession(this.Request);
            if (this.currentSession == null)
            {
                return;
            }
            // The job id is read from the first posted form field, so the page must be reached by
            // a POST whose first field is the job id.
            this.currentSession.jid = this.Request.Form[0];
            // The job id is stored back into the session before the status and cancel URLs are
            // built from it.
            Helper.SetSession(this.Request, this.currentSession);

            this.activeStyleSheet.Text = "<link rel='stylesheet' type='text/css' href='" + this.currentSession.cssFile + ".css'>";

            // Both URLs name callback functions, GetJobStatusCallback and CancelJobCallback, that
            // the page script must define.
            this.requestGetJobStatusURL = this.currentSession.GetPrintJobStatusURL("GetJobStatusCallback", this.currentSession.jid);
            this.requestCancelJobURL = this.currentSession.CancelPrintJobURL("CancelJobCallback", this.currentSession.jid);

            // Each status text is wrapped in a paragraph; the error text is two paragraphs.
            this.detailSuspended = "<p>" + Resources.OSAStrings.PRINT_STATUS_SUSPENDED + "</p>";
            this.detailStarted = "<p>" + Resources.OSAStrings.PRINT_STATUS_STARTED + "</p>";
            this.detailQueued = "<p>" + Resources.OSAStrings.PRINT_STATUS_QUEUED + "</p>";
            this.detailFinished = "<p>" + Resources.OSAStrings.PRINT_STATUS_FINISHED + "</p>";
            this.detailCanceled = "<p>" + Resources.OSAStrings.PRINT_STATUS_CANCELED + "</p>";
            this.detailError = "<p>" + Resources.OSAStrings.PRINT_ERR_OCCURRED + "</p><p>" + Resources.OSAStrings.PRINT_ERR_RETRY + "</p>";
            // Saves once the session update above is done.
            CommonOSA.BaseHelper.Save(this.Request);
        }
    }
}

/*
 * Shows one button per paper size and stores the chosen size in the print job properties. OnInit
 * prepares the session and property object in the same way as the other settings pages, then
 * CreateControls builds the buttons through the base class, bound to HiddenPaperSize. The button
 * list is stored in the session under SESSION_PAPER_SIZE and the session is saved. On OK, SaveData
 * reads that entry back as a dictionary, maps the posted hidden value to a property value, writes
 * it and returns to PrintSetting.aspx.
 */
namespace WelsaRix.OSA40Ex
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.SessionState;
    using OSAPrint;
    using CommonOSA;

    /// <summary>
    /// Paper Setting Id of the class.
    /// </summary>
    public partial class PaperSetting : BasePage
    {
        /// <summary>
        /// paper size.
        /// </summary>
        private const string SESSION_PAPER_SIZE = "SESSION_PAPER_SIZE";

        /// <summary>
        /// current session.
        /// </summary>
        protected DeviceSession currentSession;

        /// <summary>
        /// Page Load.
        /// </summary>
        /// <param name="sender">sender object.</param>
        /// <param name="e">event param.</param>
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// On Init.
        /// </summary>
        /// <param name="e">event.</param>
        protected override void OnInit(EventArgs e)
        {
            this.id_Label_Title.Text = Resources.OSAStrings.TITLE_LABEL_MAIN + " / " + Resources.OSAStrings.TITLE_LABEL_PAPER;

            // A missing session returns here, skipping CreateControls. Without that return,
            // CreateControls would use a null currentSession.
            if (this.prop == null)
            {
                CommonOSA.BaseHelper.Load(this.Request);

                this.currentSession = Helper.GetSession(this.Request);
                if (this.currentSession == null)
                {
                    return;
                }

                this.prop = new JobSettableProp(this.currentSession);
                this.activeStyleSheet.Text = "<link rel='stylesheet' type='text/css' href='" + this.currentSession.cssFile + ".css'>";
            }

            this.CreateControls();

            base.OnInit(e);
        }

        /// <summary>
        /// Create Control.
        /// </summary>
        private void CreateControls()
        {
            List<System.Web.UI.WebControls.WebControl> list = null;
            // The returned controls are kept so that the next request can translate the value
            // posted in HiddenPaperSize back to a paper size.
            list = this.CreateListButtons(this.paper_form, ControlType.Button, OSAPrint.PropName.PAPERSIZE, "btn_paper", this.HiddenPaperSize);

            this.currentSession.SetControlValue(PaperSetting.SESSION_PAPER_SIZE, list);

            // SetSession has to follow SetControlValue, or the stored controls would not be
            // available to SaveData on the postback.
            Helper.SetSession(this.Request, this.currentSession);

            CommonOSA.BaseHelper.Save(this.Request);
        }

        /// <summary>
        /// Create List Button After.
        /// </summary>
        /// <param name="targetFrom">target from.</param>
        /// <param name="targetControl">target Control.</param>
        /// <param name="targetList">target List.</param>
        /// <param name="propName">PropName.</param>
        /// <param name="propValue">PropValue.</param>
        protected override void CreateListButtonsAfter(Control targetFrom, System.Web.UI.WebControls.WebControl targetControl, string[] targetList, PropNameValue propName, string propValue)
        {
            // The match on "auto" ignores case. When the auto entry is added, a horizontal rule
            // and the manual label are inserted into the form after it.
            if (OSAPrint.PropName.PAPERSIZE.Equals(propName) && string.Compare(propValue, "auto", true) == 0)
            {
                this.paper_form.Controls.Add(new LiteralControl("<hr id=\"id_hr\" />"));
                this.paper_form.Controls.Add(new LiteralControl("<label>" + Resources.OSAStrings.MANUAL_STRING + "</label><br />"));
            }
        }

        /// <summary>
        /// saves data.
        /// </summary>
        private void SaveData()
        {
            if (this.currentSession == null)
            {
                return;
            }

            Dictionary<string, string> dic = this.currentSession.GetControlValue(PaperSetting.SESSION_PAPER_SIZE);

            // The posted hidden value is used as a dictionary key. A value that is not a key makes
            // the indexer throw KeyNotFoundException.
            this.prop.SetPropValue(OSAPrint.PropName.PAPERSIZE.value, dic[this.HiddenPaperSize.Value]);

            CommonOSA.BaseHelper.Save(this.Request);
        }

        /// <summary>
        /// OK button click.
        /// </summary>
        /// <param name="sender">sender object.</param>
        /// <param name="e">event param.</param>
        protected void OkButtonClick(object sender, EventArgs e)
        {
            this.SaveData();
            // Passing false does not end the response, so the remaining page lifecycle still runs
            // after the redirect is set.
            this.Response.Redirect("PrintSetting.aspx", false);
        }
    }
}

/*
 * Lets the user pick special scan modes from a column of buttons and stores them as a multi-value
 * property. OnInit prepares the session and property object as the other settings pages do.
 * CreateControls then looks up the "none" value, builds one button per mode through the base class
 * with a line break after each, and stores the buttons in the session. SaveData collects the
 * dictionary entries whose keys match either of two hidden fields. It falls back to the none value
 * when neither matches, writes the list with SetMultiPropValue, then saves helper state before
 * btn_OK_Click redirects to Main.aspx.
 */
namespace WelsaRix.OSA40Ex
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.SessionState;
    using CommonOSA;
    using Resources;

    /// <summary>
    /// Sp Mode Setting Id of the class.
    /// </summary>
    public partial class SpModeSetting : BasePage
    {
        /// <summary>
        /// sp mode setting.
        /// </summary>
        private const string SESSION_SPECIAL_MODE = "SESSION_SPECIAL_MODE";

        /// <summary>
        /// current session.
        /// </summary>
        protected DeviceSession currentSession;

        /// <summary>
        /// none value.
        /// </summary>
        protected string strNoneVal;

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
        /// <param name="e">event param.</param>
        protected override void OnInit(EventArgs e)
        {
            this.id_Label_Title.Text = Resources.OSAStrings.TITLE_LABEL_MAIN + " / " + Resources.OSAStrings.TITLE_LABEL_SPECIAL_MODE;

            if (this.prop == null)
            {
                CommonOSA.BaseHelper.Load(this.Request);

                this.currentSession = Helper.GetSession(this.Request);
                if (this.currentSession == null)
                {
                    return;
                }

                this.prop = new CommonOSA.JobSettableProp(this.currentSession);
                this.activeStyleSheet.Text = "<link rel='stylesheet' type='text/css' href='" + this.currentSession.cssFile + ".css'>";
            }

            this.CreateControls();

            base.OnInit(e);
        }

        /// <summary>
        /// OK button click.
        /// </summary>
        /// <param name="sender">sender object.</param>
        /// <param name="e">event param.</param>
        protected void btn_OK_Click(object sender, EventArgs e)
        {
            this.SaveData();
            this.Response.Redirect("Main.aspx");
        }

        /// <summary>
        /// Create Controls.
        /// </summary>
        private void CreateControls()
        {
            if (this.prop == null)
            {
                return;
            }

            string[] list = (string[])this.prop.GetPropList(OSAScan.PropName.SPECIAL_MODE.value);
            // This keeps the first value equal to "none", which SaveData uses as its fallback. A
            // list with no "none" entry leaves FindAll's result empty, so the [0] index throws
            // IndexOutOfRangeException.
            this.strNoneVal = Array.FindAll<string>(list, delegate(string Value) { return (Value == "none"); })[0];


            List<System.Web.UI.WebControls.WebControl> btnSpecialModes = null;
            // MultiItemValue is the hidden control passed to the base builder. The two selections
            // themselves are read from HiddenSpecialMode1 and HiddenSpecialMode2.
            btnSpecialModes = this.CreateListButtons(
                this.spmode_form, ControlType.Button, OSAScan.PropName.SPECIAL_MODE,
                "btn_spmode_set", this.MultiItemValue);
            // The buttons are stored under SESSION_SPECIAL_MODE and the session is saved, so
            // SaveData can map posted keys to property values on the postback.
            this.currentSession.SetControlValue(SESSION_SPECIAL_MODE, btnSpecialModes);

            Helper.SetSession(this.Request, this.currentSession);
            CommonOSA.BaseHelper.Save(this.Request);
        }

        /// <summary>
        /// Returns true only for the exact value "none", because the comparison is case-sensitive.
        /// Every other value returns false. The none choice is written by SaveData as the fallback
        /// instead.
        /// </summary>
        protected override bool IsLoopContinue(Control targetFrom, string[] targetList, CommonOSA.PropNameValue propName, string propValue)
        {
            bool ret = false;

            if (string.Compare(propValue, "none") == 0)
            {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// save data.
        /// </summary>
        private void SaveData()
        {
            if (this.currentSession == null)
            {
                return;
            }

            Dictionary<string, string> dic = this.currentSession.GetControlValue(SESSION_SPECIAL_MODE);
            List<string> specialModes = new List<string>();

            // A key matching either hidden field adds its value once, even if both fields hold the
            // same key. For example, HiddenSpecialMode1 = key A and an empty HiddenSpecialMode2
            // store one mode.
            foreach (string key in dic.Keys)
            {
                if (key == this.HiddenSpecialMode1.Value || key == this.HiddenSpecialMode2.Value)
                {
                    specialModes.Add(dic[key]);
                }
            }

            // With no match, the property is set to the single value "none" rather than an empty
            // list.
            if (specialModes.Count == 0)
            {
                specialModes.Add(this.strNoneVal);
            }

            this.prop.SetMultiPropValue(OSAScan.PropName.SPECIAL_MODE.value, specialModes);

            CommonOSA.BaseHelper.Save(this.Request);
        }

        protected override void CreateListButtonsAfter(Control targetFrom, WebControl targetControl, string[] targetList, PropNameValue propName, string propValue)
        {
            // A line break after each button stacks the buttons vertically in the form.
            targetFrom.Controls.Add(new LiteralControl("<br />"));
        }
    }
}

/*
 * Lets the user pick simplex or a duplex binding direction from one page of image buttons, then
 * writes that choice back into the job settings. On every init the page rebuilds two button lists
 * inside one div, duplex mode first and then duplex direction, and stores both lists in the device
 * session. Each button's client click puts its ID in the shared hidden field. On OK, SaveData
 * looks that ID up in the stored lists, sets mode and direction together, saves, and returns to
 * the print settings page.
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
using System.Collections.Generic;
using System.Text;

public class DuplexSetting : BasePage
{
    protected DeviceSession currentSession;
    protected List<WebControl> btnDuplexMode;
    protected string duplexMode1;
    /// <summary>
    /// Session keys under which CreateControls stores the two button lists and SaveData reads them
    /// back.
    /// </summary>
    private const string SESSION_DUPLEX_MODE = "SESSION_DUPLEX_MODE";
    private const string SESSION_DUPLEX_DIR = "SESSION_DUPLEX_DIR";

    protected Literal activeStyleSheet;
    protected Label id_Label_Title;
    protected Button id_duplex_ok;
    protected HiddenField HiddenDuplex;
    protected HtmlForm duplex_form;

    protected void Page_Load(object sender, EventArgs e)
    {
    }

    protected override void OnInit(EventArgs e)
    {
        id_Label_Title.Text = OSAStrings.TITLE_LABEL_MAIN + " / " + OSAStrings.TITLE_LABEL_DUPLEX;
        // The job properties and session are loaded only while prop is still unset; if no device
        // session is found, OnInit returns before the buttons are built or the base init runs.
        if (prop == null)
        {
            BaseHelper.Load(Request);

            currentSession = Helper.GetSession(Request);
            if (currentSession == null)
                return;
            prop = new JobSettableProp(currentSession);

            activeStyleSheet.Text = "<link rel='stylesheet' type='text/css' href='" + currentSession.cssFile + ".css'>";
        }
        // Runs on postbacks too, so the buttons exist for event handling and duplexMode1 is filled
        // again before OkButton_Click reads it.
        CreateControls();

        base.OnInit(e);
    }

    private void CreateControls()
    {
        //SIMPLEX/DUPLEX LONG EDGE/DUPLEX SHORT EDGE
        List<WebControl> btnDuplexDir = null;
        // SelectedControl is given this div ID to group the buttons of both lists.
        duplex_form.Controls.Add(new LiteralControl("<div id=id_div_group_duplex_mode_single>"));

        // Mode buttons must be built first, because CreateListButtonsBefore reads btnDuplexMode[0]
        // while the direction buttons are built.
        btnDuplexMode = CreateListButtons(duplex_form, ControlType.ImageButton, OSAPrint.PropName.DUPLEX_MODE, "btn_dup_setP", HiddenDuplex);

        btnDuplexDir = CreateListButtons(duplex_form, ControlType.ImageButton, OSAPrint.PropName.DUPLEX_DIR, "btn_dup_setP", HiddenDuplex);

        duplex_form.Controls.Add(new LiteralControl("</div>"));
        currentSession.SetControlValue(SESSION_DUPLEX_MODE, btnDuplexMode);
        currentSession.SetControlValue(SESSION_DUPLEX_DIR, btnDuplexDir);
        Helper.SetSession(Request, currentSession);
        BaseHelper.Save(Request);
    }

    protected void OkButton_Click(object sender, EventArgs e)
    {
        // Settings are saved before the redirect, which ends the response.
        SaveData();
        Response.Redirect("PrintSetting.aspx");
    }


    protected override void CreateListButtonsBefore(Control targetFrom, WebControl targetControl, string[] targetList, PropNameValue propName, string propValue)
    {
        // Every mode and direction button gets a 3-pixel double border.
        if (OSAPrint.PropName.DUPLEX_MODE.Equals(propName))
        {
            targetControl.BorderStyle = BorderStyle.Double;
            targetControl.BorderWidth = 3;
        }
        if (OSAPrint.PropName.DUPLEX_DIR.Equals(propName))
        {
            string strDuplexMode = prop.GetPropValue(OSAPrint.PropName.DUPLEX_MODE.value);
            // When the saved mode is simplex, direction buttons lose their background colour and
            // the hidden field is preset to the first mode button, so pressing OK without a click
            // resolves to that button.
            if (String.Compare("simplex", strDuplexMode, true) == 0)
            {
                targetControl.Style["background-color"] = string.Empty;
                HiddenDuplex.Value = btnDuplexMode[0].ClientID;
            }
            targetControl.BorderStyle = BorderStyle.Double;
            targetControl.BorderWidth = 3;
        }
    }

    protected override void CreateListButtonsAfter(Control targetFrom, WebControl targetControl, string[] targetList, PropNameValue propName, string propValue)
    {
        if (propName.Equals(OSAPrint.PropName.DUPLEX_MODE))
        {
            // Puts the resource text for this value under its button as a caption.
            targetFrom.Controls.Add(new LiteralControl("<label id=\"id_label_ImageExplanation\">" + prop.GetResourcePropVal(OSAPrint.PropName.DUPLEX_MODE, propValue) + "</label><br />"));
        }
        if (propName.Equals(OSAPrint.PropName.DUPLEX_DIR))
        {
            targetFrom.Controls.Add(new LiteralControl("<label id=\"id_label_ImageExplanation\">" + prop.GetResourcePropVal(OSAPrint.PropName.DUPLEX_DIR, propValue) + "</label><br />"));
        }
    }


    protected override bool IsLoopContinue(Control targetFrom, string[] targetList, PropNameValue propName, string propValue)
    {
        // Returns true only for a duplex-mode value other than simplex (case-insensitive) and
        // records it in duplexMode1; if there are several such values, the last one seen wins. Any
        // other property returns false.
        bool bRet = false;
        if (propName.Equals(OSAPrint.PropName.DUPLEX_MODE))
        {
            if (String.Compare("simplex", propValue, true) != 0)
            {
                duplexMode1 = propValue;
                bRet = true;
            }
        }
        return bRet;
    }

    private void SaveData()
    {
        // Without a session nothing is written.
        if (currentSession == null)
        {
            return;
        }

        Dictionary<string, string> htDuplexMode = currentSession.GetControlValue(SESSION_DUPLEX_MODE);
        // A mode button was chosen: store its value and reset the direction to its default.
        if (htDuplexMode.ContainsKey(HiddenDuplex.Value))
        {
            prop.SetPropValue(OSAPrint.PropName.DUPLEX_MODE.value, htDuplexMode[HiddenDuplex.Value]);
            prop.SetPropValue(OSAPrint.PropName.DUPLEX_DIR.value, prop.GetDefaultPropValue(OSAPrint.PropName.DUPLEX_DIR.value));
        }
        Dictionary<string, string> htDuplexDir = currentSession.GetControlValue(SESSION_DUPLEX_DIR);
        // A direction button was chosen: the mode is set to the non-simplex value IsLoopContinue
        // recorded, together with the chosen direction.
        if (htDuplexDir.ContainsKey(HiddenDuplex.Value))
        {
            prop.SetPropValue(OSAPrint.PropName.DUPLEX_MODE.value, duplexMode1);
            prop.SetPropValue(OSAPrint.PropName.DUPLEX_DIR.value, htDuplexDir[HiddenDuplex.Value]);
        }
        BaseHelper.Save(Request);
    }

    protected override StringBuilder CreateOnClientClick(Control targetFrom, WebControl targetControl, PropNameValue propName, string propValue, string hiddenName)
    {
        StringBuilder image_thumb_click = new StringBuilder();

        // Both duplex lists get a handler that calls SelectedControl with the button ID, the
        // shared div ID and the hidden field name; other properties use the base handler.
        if (propName.Equals(OSAPrint.PropName.DUPLEX_MODE) || propName.Equals(OSAPrint.PropName.DUPLEX_DIR))
        {
            image_thumb_click.Append("return SelectedControl('" + targetControl.ID + "', 'id_div_group_duplex_mode_single', '" + hiddenName + "');");
        }
        else
        {
            image_thumb_click = base.CreateOnClientClick(targetFrom, targetControl, propName, propValue, hiddenName);
        }
        return image_thumb_click;
    }
}

/*
 * Shows the color mode choices as buttons built from the job's settable properties and, on OK,
 * stores the chosen mode and returns to Main.aspx. OnInit loads the saved session, property object
 * and stylesheet link while prop is unset, then builds the buttons and keeps them in the device
 * session under SESSION_COLOR_MODE. SaveData reads a lookup back under that key, maps the posted
 * hidden field value to a mode and sets it. It then adjusts the format properties, and only after
 * that records the new mode on the session.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Resources;
using OSAScan;
using CommonOSA;

public partial class ColorModeSetting : CommonOSA.BasePage
{
    private const String SESSION_COLOR_MODE = "SESSION_COLOR_MODE";

    protected DeviceSession currentSession;

    protected void Page_Load(object sender, EventArgs e)
    {

    }

    protected override void OnInit(EventArgs e)
    {
        id_Label_Title.Text = OSAStrings.TITLE_LABEL_MAIN + " / " + OSAStrings.TITLE_LABEL_COLOR_MODE;
        if (prop == null)
        {
            BaseHelper.Load(Request);
            currentSession = Helper.GetSession(Request);
            // Without a stored session OnInit returns here, so neither the buttons nor base.OnInit
            // are run.
            if (currentSession == null)
            {
                return;
            }

            prop = new JobSettableProp(currentSession);
            activeStyleSheet.Text = "<link rel='stylesheet' type='text/css' href='" + currentSession.cssFile + ".css'>";
        }
        // Runs on every init, postbacks included, so the dynamic buttons exist again before
        // Btn_OK_Click is raised.
        CreateControls();

        base.OnInit(e);
    }

    private void CreateControls()
    {
        List<WebControl> list = null;

        list = CreateListButtons(color_mode_form, ControlType.Button, PropName.COLOR_MODE, "btn_color_mode_set", HiddenColorMode);
        // Stored and saved so that the OK postback can turn the hidden field value back into a
        // property value.
        currentSession.SetControlValue(SESSION_COLOR_MODE, list);
        Helper.SetSession(Request, currentSession);
        BaseHelper.Save(Request);
    }

    protected void Btn_OK_Click(Object sender, EventArgs e)
    {
        SaveData();
        Response.Redirect("Main.aspx");
    }

    private void SaveData()
    {
        if (currentSession == null)
        {
            return;
        }

        Dictionary<String, String> htColorModes = currentSession.GetControlValue(SESSION_COLOR_MODE);
        // A hidden value that is missing from the lookup makes the indexer throw
        // KeyNotFoundException.
        String colorModeProps = htColorModes[HiddenColorMode.Value];

        prop.SetPropValue(PropName.COLOR_MODE.value, colorModeProps);
        // Must come before the next assignment, because SetFormatValue compares against the
        // previous mode still held in currentSession.colorMode.
        SetFormatValue(colorModeProps);

        // set DeviceSession object.
        currentSession.colorMode = colorModeProps;
        BaseHelper.Save(Request);
    }

    /// <summary>
    /// The compares ignore case. Moving from, say, color to Monochrome sets pdf, no compression, a
    /// low ratio and an empty password. Moving from monochrome to color sets pdf with jpeg
    /// compression. An unchanged mode, or a move between two non-monochrome modes, changes nothing.
    /// </summary>
    private void SetFormatValue(String colorMode)
    {
        if (String.Compare(colorMode, currentSession.colorMode, true) == 0)
        {
            return;
        }

        if (String.Compare("monochrome", colorMode, true) == 0)
        {
            prop.SetPropValue(PropName.FILE_FORMAT.value, "pdf");
            prop.SetPropValue(PropName.COMPRESSION.value, "none");
            prop.SetPropValue(PropName.COMPRESSION_RATIO.value, "low");
            prop.SetPropValue(PropName.PDF_PASSWORD.value, String.Empty);
        }
        else if (String.Compare("monochrome", currentSession.colorMode, true) == 0)
        {
            prop.SetPropValue(PropName.FILE_FORMAT.value, "pdf");
            prop.SetPropValue(PropName.COMPRESSION.value, "jpeg");
            prop.SetPropValue(PropName.COMPRESSION_RATIO.value, "low");
            prop.SetPropValue(PropName.PDF_PASSWORD.value, String.Empty);
        }
    }
}

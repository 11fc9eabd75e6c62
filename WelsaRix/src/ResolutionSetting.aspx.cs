/*
 * Shows the resolution choices as buttons and, on OK, writes the chosen one to the job properties
 * and returns to Main.aspx. It follows the same flow as the color mode page: the buttons are
 * rebuilt on every init and stored under SESSION_RESOLUTION. SaveData then maps the posted hidden
 * field value through the stored lookup, and no other property is touched.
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

public partial class ResolutionSetting : CommonOSA.BasePage
{
    private const String SESSION_RESOLUTION = "SESSION_RESOLUTION";

    protected DeviceSession currentSession;
    
    protected void Page_Load(object sender, EventArgs e)
    {
        
    }

    protected override void OnInit(EventArgs e)
    {
        id_Label_Title.Text = OSAStrings.TITLE_LABEL_MAIN + " / " + OSAStrings.TITLE_LABEL_RESOLUTION;

        // The session, property object and stylesheet are set up only while prop is unset. Without
        // a stored session the page returns before building controls or running base.OnInit.
        if (prop == null)
        {
            BaseHelper.Load(Request);
            currentSession = Helper.GetSession(Request);
            if (currentSession == null)
            {
                return;
            }

            prop = new JobSettableProp(currentSession);
            activeStyleSheet.Text = "<link rel='stylesheet' type='text/css' href='" + currentSession.cssFile + ".css'>";
        }

        // Rebuilt on postbacks too, so the buttons exist when btn_OK_Click is raised.
        CreateControls();

        base.OnInit(e);
    }

    protected void btn_OK_Click(Object sender, EventArgs e)
    {
        SaveData();
        Response.Redirect("Main.aspx");
    }

    private void CreateControls()
    {
        List<WebControl> list = null;

        list = CreateListButtons(resolution_form, ControlType.Button, PropName.RESOLUTION, "btn_dpi_set", HiddenResolution);
        currentSession.SetControlValue(SESSION_RESOLUTION, list);
        Helper.SetSession(Request, currentSession);
        BaseHelper.Save(Request);
    }

    private void SaveData()
    {
        if (currentSession == null)
        {
            return;
        }

        Dictionary<String, String> htResolutions = currentSession.GetControlValue(SESSION_RESOLUTION);

        // A hidden value that is missing from the lookup makes the indexer throw
        // KeyNotFoundException.
        prop.SetPropValue(PropName.RESOLUTION.value, htResolutions[HiddenResolution.Value]);
        BaseHelper.Save(Request);
    }
}

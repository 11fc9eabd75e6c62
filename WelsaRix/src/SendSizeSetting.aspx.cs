/*
 * Builds the send-size choice screen. OnInit resolves the device session and job properties, then
 * CreateControls has the base page's CreateListButtons build the SEND_SIZE buttons into the form,
 * while the Before and After hooks relabel "_r" values and add a divider. The resulting button
 * list is stored in the device session under SESSION_SEND_SIZE and saved. On the OK click,
 * SaveData reads the chosen key from HiddenSendSize, writes the SEND_SIZE property and a display
 * label, and the page moves to SourceSetting.aspx.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections;

public partial class SendSizeSetting : CommonOSA.BasePage
{
    /// <summary>
    /// Stays null when no device session exists for the request; OnInit then stops before any
    /// controls are built.
    /// </summary>
    protected DeviceSession currentSession;
    private const string SESSION_SEND_SIZE = "SESSION_SEND_SIZE";
    /// <summary>
    /// Maps a value carrying an "_r" suffix to the same value without it. CreateListButtonsBefore
    /// fills it during this request's OnInit, and SaveData reads it.
    /// </summary>
    private Hashtable htSendSize = null;

    protected void Page_Load(object sender, EventArgs e)
    {
    }

    protected override void OnInit(EventArgs e)
    {
        // The title joins three resource strings with " / " between them.
        this.id_Label_Title.Text = Resources.OSAStrings.TITLE_LABEL_MAIN + " / "
            + Resources.OSAStrings.TITLE_LABEL_ORIGINAL + " / "
            + Resources.OSAStrings.TITLE_LABEL_ORIGINAL_SEND;

        // Setup runs only while prop is unset. Without a session the method returns before
        // CreateControls and base.OnInit run.
        if (prop == null)
        {
            CommonOSA.BaseHelper.Load(this.Request);
            this.currentSession = Helper.GetSession(this.Request);
            if (this.currentSession == null)
            {
                return;
            }
            prop = new CommonOSA.JobSettableProp(this.currentSession);
            this.activeStyleSheet.Text = "<link rel='stylesheet' type='text/css' href='" + this.currentSession.cssFile + ".css'>";
        }

        this.CreateControls();

        base.OnInit(e);
    }

    private void CreateControls()
    {
        // The table is rebuilt on every request, so the mapping SaveData reads comes from the
        // buttons created in the same request.
        this.htSendSize = new Hashtable();
        this.htSendSize.Clear();

        List<WebControl> btnSendSizes = null;
        btnSendSizes = CreateListButtons(this.send_size_form, ControlType.Button, OSAScan.PropName.SEND_SIZE, "btn_srcset", this.HiddenSendSize);

        // The button list is put in the session and persisted so that SaveData can look up the
        // chosen value on postback.
        this.currentSession.SetControlValue(SESSION_SEND_SIZE, btnSendSizes);
        Helper.SetSession(this.Request, this.currentSession);
        CommonOSA.BaseHelper.Save(this.Request);
    }
    protected override void CreateListButtonsAfter(System.Web.UI.Control targetFrom, System.Web.UI.WebControls.WebControl targetControl, string[] targetList, CommonOSA.PropNameValue propName, string propValue)
    {
        if (OSAScan.PropName.SEND_SIZE.Equals(propName))
        {
            // A divider literal is appended after the "auto" button, separating it from the
            // buttons that follow.
            if ("auto" == propValue)
            {
                targetFrom.Controls.Add(new LiteralControl("<hr id=\"id_hr\" />"));
            }
        }
    }
    private void SaveData()
    {
        if (this.currentSession == null)
        {
            return;
        }

        Dictionary<string, string> htSendSizes = this.currentSession.GetControlValue(SESSION_SEND_SIZE);
        // The hidden field holds the key of the pressed button. It is translated through the
        // stored session value into the property value.
        string sendSizeId = htSendSizes[this.HiddenSendSize.Value];
        this.prop.SetPropValue(OSAScan.PropName.SEND_SIZE.value, sendSizeId);

        if (this.htSendSize != null)
        {
            // The label is the mapped value when the id is a key of htSendSize, and the id itself
            // otherwise.
            if (this.htSendSize.Contains(sendSizeId))
            {
                this.currentSession.sendSizeLabel = this.htSendSize[sendSizeId].ToString();
            }
            else
            {
                this.currentSession.sendSizeLabel = sendSizeId;
            }
        }
        else
        {
            this.currentSession.sendSizeLabel = sendSizeId;
        }
        CommonOSA.BaseHelper.Save(this.Request);
    }
    protected void Button_Click(object sender, EventArgs e)
    {
        this.SaveData();
        // Saving comes first because Response.Redirect ends the request.
        Response.Redirect("SourceSetting.aspx");
    }
    protected override void CreateListButtonsBefore(System.Web.UI.Control targetFrom, System.Web.UI.WebControls.WebControl targetControl, string[] targetList, CommonOSA.PropNameValue propName, string propValue)
    {
        // Example: for "A4_r", idx is 2 and Remove gives "A4". If targetList has no "A4", the pair
        // is recorded and the button shows the resource text for "A4". Values without "_r", or
        // whose base value is already listed, are left unchanged.
        int idx = propValue.IndexOf("_r");
        if (-1 != idx)
        {
            string sendSizeId = propValue.Remove(idx);
            string[] findResult = System.Array.FindAll<string>(targetList, val => val == sendSizeId);
            if (findResult.Length == 0)
            {
                this.htSendSize.Add(propValue, sendSizeId);
                ((Button)targetControl).Text = this.prop.GetResourcePropVal(propName, sendSizeId);
            }
        }
    }
    
}

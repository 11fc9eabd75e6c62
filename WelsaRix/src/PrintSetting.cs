/*
 * Builds the print settings summary. It loads the job properties for the current device session,
 * then fills labels with the current paper, finishing, duplex, retention and filing choices. It
 * also exposes the copies limits, copy count, colour mode, device ID and job execution URL as
 * protected fields.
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

public class PrintSetting : BasePage
{
    protected Literal activeStyleSheet;
    protected Label id_Label_Title;
    protected Label id_Label_Guide;
    protected Label id_Label_Paper;
    protected Label id_Label_Processing;
    protected Label id_Label_Duplex_Dir;
    protected Label id_Label_Retention;
    protected Label id_Label_Filing;
    protected HtmlForm print_setting_form;

    protected string deviceId = string.Empty;
    protected string strCopiesVal = string.Empty;
    protected string strColorModeVal = string.Empty;
    private DeviceSession currentSession;

    protected string requestExecuteJobURL;

    private GetJob.PropertyAppInfo[] copiesVals;

    protected string min;
    protected string max;

    protected void Page_Load(object sender, EventArgs e)
    {

    }

    protected override void OnInit(EventArgs e)
    {
        id_Label_Title.Text = OSAStrings.TITLE_LABEL_MAIN;
        // Session, job properties and stylesheet are set up only while prop is still null; with no
        // device session OnInit stops here.
        if (prop == null)
        {
            BaseHelper.Load(Request);

            currentSession = Helper.GetSession(Request);
            if (currentSession == null)
                return;
            prop = new JobSettableProp(currentSession);

            activeStyleSheet.Text = "<link rel='stylesheet' type='text/css' href='" + currentSession.cssFile + ".css'>";

            BaseHelper.Save(Request);

            // The guide label shows the print file's name, without its directory, passed through
            // Helper.CutFileName.
            if (!string.IsNullOrEmpty(currentSession.printFile))
            {
                System.IO.FileInfo fileNameInfo = new System.IO.FileInfo(currentSession.printFile);
                id_Label_Guide.Text = Helper.CutFileName(fileNameInfo.Name);
            }
        }

        deviceId = OsaRequestInfo.GetDeviceId(Request);
        // The execute-job URL names ExecuteJobCallback as its callback and is built for the device
        // ID just read.
        requestExecuteJobURL = currentSession.ExecutePrintJobURL("ExecuteJobCallback", deviceId);
        CreateControls();
        base.OnInit(e);
    }

    private void CreateControls()
    {
        // Only entries named minValue and maxValue are used; if one is absent, min or max stays
        // null.
        copiesVals = (GetJob.PropertyAppInfo[])prop.GetPropList("Copies");
        foreach (GetJob.PropertyAppInfo attri in copiesVals)
        {
            switch (attri.name)
            {
                case "minValue":
                    min = attri.Value;
                    break;
                case "maxValue":
                    max = attri.Value;
                    break;
            }
        }
        strCopiesVal = prop.GetPropValue("Copies");
        id_Label_Paper.Text = prop.GetResourcePropSetttingVal(OSAPrint.PropName.PAPERSIZE);
        // make ready for css
        SetControlCssClass(id_Label_Paper);
        //stapling/collate
        if (String.Compare("staple", prop.GetPropValue(OSAPrint.PropName.STAPLE.value), true) == 0)
        {
            id_Label_Processing.Text = prop.GetResourcePropSetttingVal(OSAPrint.PropName.STAPLE);
        }
        else
        {
            id_Label_Processing.Text = prop.GetResourcePropSetttingVal(OSAPrint.PropName.COLLATE);
        }
        // make ready for css
        SetControlCssClass(id_Label_Processing);

        //duplex
        if (String.Compare("simplex", prop.GetPropValue(OSAPrint.PropName.DUPLEX_MODE.value), true) == 0)
        {
            id_Label_Duplex_Dir.Text = prop.GetResourcePropSetttingVal(OSAPrint.PropName.DUPLEX_MODE);
        }
        else
        {
            id_Label_Duplex_Dir.Text = prop.GetResourcePropSetttingVal(OSAPrint.PropName.DUPLEX_DIR);
        }
        // make ready for css
        SetControlCssClass(id_Label_Duplex_Dir);

        //retention/filing
        if (String.Compare("none", prop.GetPropValue(OSAPrint.PropName.RETENTION.value), true) != 0)
        {
            id_Label_Retention.Text = prop.GetResourcePropSetttingVal(OSAPrint.PropName.RETENTION);
            id_Label_Filing.Text = prop.GetResourcePropSetttingVal(OSAPrint.PropName.FILING);
            // make ready for css
            SetControlCssClass(id_Label_Retention);
            SetControlCssClass(id_Label_Filing);
        }

        strColorModeVal = prop.GetPropValue(OSAPrint.PropName.COLOR_MODE.value);
    }
}

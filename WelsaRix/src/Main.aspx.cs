/*
 * On page initialisation, loads saved state through BaseHelper when no job properties are loaded
 * yet and gets the device session. It then seeds a new JobSettableProp with monochrome, 200, mmr
 * and tiff defaults. Each scan-setting label is filled with resource text for the current property
 * values, and the compression rows are hidden or shown through style strings read by the markup. A
 * fresh scan file name goes into both the ASP.NET session and the device session, and
 * BaseHelper.Save runs last so every change made before it is kept.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using CommonOSA;

public class Main : BasePage, IRequiresSessionState {

	protected Literal activeStyleSheet;
	protected Label id_Label_Title;
	protected Label id_label_scan;
	protected Label id_label_send;
	protected Label id_label_exposure_level;
	protected Label id_label_exposure_mode;
	protected Label id_label_resolution;
	protected Label id_label_file_format;
	protected Label id_label_file_comp;
	protected Label id_label_file_comp_ratio;
	protected Label id_label_color_mode;
	protected HtmlTableRow id_tr_color_mode;
	protected Label id_label_special_mode;

	protected DeviceSession currentSession;
	/// <summary>
	/// Built from the device session with the callback name "ExecuteJobCallback" and the request's
	/// device id.
	/// </summary>
	protected string requestExecuteJobURL;
	protected string deviceId = String.Empty;
	protected string strPreviewVal = String.Empty;
	/// <summary>
	/// Holds either an inline style attribute that hides its row or an empty string that shows it;
	/// the markup writes it out as is.
	/// </summary>
	protected string compressionRatioStyle = String.Empty;
	protected string compressionStyle = String.Empty;

	/**
	 * 画面の初期設定処理
	 */
	protected void Page_Load(object sender, System.EventArgs e) {
	}

	/**
	 * 初期化処理
	 */
	protected override void OnInit(EventArgs e) {
        id_Label_Title.Text = Resources.OSAStrings.TITLE_LABEL_MAIN;
		// BaseHelper.Load runs before Helper.GetSession, so the session is read after the saved
		// state has been restored.
		if (prop == null) {
			BaseHelper.Load(Request);

			currentSession = Helper.GetSession(Request);
            if (currentSession == null) {
                // Leaving here skips the labels, BaseHelper.Save and base.OnInit.
                return;
            }

			prop = new JobSettableProp(currentSession);
            if (prop != null) {
                prop.SetPropValue("ColorMode", "monochrome");
                prop.SetPropValue("Resolution", "200");
                prop.SetPropValue("Compression", "mmr");
                prop.SetPropValue("FileFormat", "tiff");
            }

			// The session's cssFile holds a base name, and ".css" is appended to it.
			activeStyleSheet.Text = "<link rel='stylesheet' type='text/css' href='" + currentSession.cssFile + ".css'>";
		}

        deviceId = OsaRequestInfo.GetDeviceId(Request);
        requestExecuteJobURL = currentSession.ExecuteJobURL("ExecuteJobCallback", deviceId);

		// The session value is taken from prop only while empty, so once set it wins over later
		// property values on each load.
		if (String.IsNullOrEmpty(currentSession.originalSizeLabel)) {
            currentSession.originalSizeLabel = prop.GetPropValue(OSAScan.PropName.ORIGINAL_SIZE.value);
		}
		id_label_scan.Text = prop.GetResourcePropVal(OSAScan.PropName.ORIGINAL_SIZE, currentSession.originalSizeLabel);
		SetControlCssClass(id_label_scan);

		if (String.IsNullOrEmpty(currentSession.sendSizeLabel)) {
			currentSession.sendSizeLabel = prop.GetPropValue(OSAScan.PropName.SEND_SIZE.value);
		}
        id_label_send.Text = prop.GetResourcePropVal(OSAScan.PropName.SEND_SIZE, currentSession.sendSizeLabel);
		SetControlCssClass(id_label_send);

		id_label_exposure_level.Text = prop.GetPropValue(OSAScan.PropName.EXPOSURE_LEVEL.value);
		// An exposure level of "0" is shown as auto. Any other level, such as "3", becomes
		// MANUAL_STRING + " : 3", and only then is the exposure mode label filled.
		if (String.Compare("0", id_label_exposure_level.Text, true) == 0) {
			id_label_exposure_level.Text = Resources.OSAStrings.AUTO_STRING;
		} else {
			id_label_exposure_level.Text = Resources.OSAStrings.MANUAL_STRING + " : " + id_label_exposure_level.Text;
			id_label_exposure_mode.Text = prop.GetResourcePropSetttingVal(OSAScan.PropName.EXPOSURE_MODE);
			SetControlCssClass(id_label_exposure_mode);
		}
		SetControlCssClass(id_label_exposure_level);

		id_label_resolution.Text = prop.GetResourcePropSetttingVal(OSAScan.PropName.RESOLUTION);
		SetControlCssClass(id_label_resolution);

		id_label_color_mode.Text = prop.GetResourcePropSetttingVal(OSAScan.PropName.COLOR_MODE);
		// Empty colour-mode text hides the whole row. Session colorMode is filled only in the else
		// branch, so the compression checks below can see it empty.
		if (String.IsNullOrEmpty(id_label_color_mode.Text)) {
			id_tr_color_mode.Visible = false;
		} else {
            if (String.IsNullOrEmpty(currentSession.colorMode)) {
			    currentSession.colorMode = prop.GetPropValue(OSAScan.PropName.COLOR_MODE.value);
		    }
            SetControlCssClass(id_label_color_mode);
        }

        id_label_file_format.Text = prop.GetResourcePropSetttingVal(OSAScan.PropName.FILE_FORMAT);
		SetControlCssClass(id_label_file_format);

        compressionStyle = "style=\"display:none\"";
		// Compression is shown only when it is not jpeg and colour mode is monochrome. The seeded
		// defaults, mmr with monochrome, show it.
		if (String.Compare("jpeg", prop.GetPropValue(OSAScan.PropName.COMPRESSION.value), true) != 0 &&
			String.Compare("monochrome", currentSession.colorMode, true) == 0) {
				id_label_file_comp.Text = prop.GetResourcePropSetttingVal(OSAScan.PropName.COMPRESSION);
				SetControlCssClass(id_label_file_comp);
                compressionStyle = String.Empty;
		}

		compressionRatioStyle = "style=\"display:none\"";
		// The ratio row is shown only for a non-empty colour mode other than monochrome, when the
		// file format is not a compact or priority-black variant.
		if (String.Compare("monochrome", currentSession.colorMode, true) != 0 &&
			!String.IsNullOrEmpty(currentSession.colorMode) &&
            !IsCompactOrPriorityBlack(prop.GetPropValue(OSAScan.PropName.FILE_FORMAT.value))) {
				id_label_file_comp_ratio.Text = prop.GetResourcePropSetttingVal(OSAScan.PropName.COMPRESSION_RATIO);
				SetControlCssClass(id_label_file_comp_ratio);
                compressionRatioStyle = String.Empty;
		}

        List<string> propTextValues = prop.GetMultiPropValue(OSAScan.PropName.SPECIAL_MODE.value);
        // One "none" anywhere in the list suppresses the whole label. Otherwise the values are
        // joined, so two values become "A / B", appended to any text the label already has.
        if (!propTextValues.Contains("none")) {
            int i = 0;
            foreach (string val in propTextValues) {
                if (0 < i) {
                    id_label_special_mode.Text += " / ";
                }
                id_label_special_mode.Text += prop.GetResourcePropVal(OSAScan.PropName.SPECIAL_MODE, val);
                i++;
            }
		    SetControlCssClass(id_label_special_mode);
        }

		strPreviewVal = prop.GetPropValue(OSAScan.PropName.PREVIEW.value);

		// A new GUID is made on every initialisation, so each page load gets its own scan file
		// name.
		string strScanFileName = Guid.NewGuid().ToString();
        Session["scanFileName"] = strScanFileName;
        currentSession.scanFileName = strScanFileName;

		BaseHelper.Save(Request);
		base.OnInit(e);
	}

    /// <summary>
    /// Matches the nine listed names exactly and case-sensitively, unlike the case-insensitive
    /// compares above; null or any other value gives false.
    /// </summary>
    private bool IsCompactOrPriorityBlack(string format) {
        bool ret = false;

        switch (format) {
            case "compact_pdf":
            case "compact_pdf_ultra_fine":
            case "compact_pdfa":
            case "compact_pdfa_ultra_fine":
            case "encrypt_compact_pdf":
            case "encrypt_compact_pdf_ultra_fine":
            case "priority_black_pdf":
            case "priority_black_pdfa":
            case "encrypt_priority_black_pdf":
                ret = true;
                break;
            default:
                ret = false;
                break;
        }

        return ret;
    }
}

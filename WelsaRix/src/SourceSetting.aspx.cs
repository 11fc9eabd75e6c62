/*
 * Lets the user set the scan source options: duplex mode, duplex direction and rotation as button
 * groups, plus buttons leading to the original size and send size pages. OnInit runs on every
 * request. It loads the session once per page instance, rebuilds the groups and stores each
 * group's button map in the session under its own key. Duplex mode and direction share one div and
 * the HiddenDuplex field, so one choice is submitted across both, while rotation has its own
 * field. Every exit first runs SaveData, which resolves the hidden values through the stored maps,
 * updates the job settings and saves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using OSAScan;

/// <summary>
/// SourceSettingクラスのコードビハインド
/// </summary>
public partial class SourceSetting : CommonOSA.BasePage, System.Web.SessionState.IRequiresSessionState
{
    private const string SESSION_DUPLEX_MODE = "SESSION_DUPLEX_MODE";
    private const string SESSION_DUPLEX_DIR = "SESSION_DUPLEX_DIR";
    private const string SESSION_ROTATION = "SESSION_ROTATION";

    protected DeviceSession currentSession;

    #region variable
    /// <summary>
    /// Kept as a field because CreateListButtonsBefore reads its first button while the direction
    /// group is being built.
    /// </summary>
    protected List<WebControl> btnDuplexsMode;
    /// <summary>
    /// Holds the last DUPLEX_MODE value other than "simplex" passed to IsLoopContinue during this
    /// request's button build, and SaveData pairs it with a chosen direction.
    /// </summary>
    protected string duplexMode1;
    #endregion variable

    protected void Page_Load(object sender, System.EventArgs e)
    {
    }

    protected override void OnInit(EventArgs e)
    {
        // 画面タイトルの設定
        id_Label_Title.Text = Resources.OSAStrings.TITLE_LABEL_MAIN + " / " +
                              Resources.OSAStrings.TITLE_LABEL_ORIGINAL;

		// 初回アクセス時のみ処理を実行
		if (prop == null)
		{
            // セッション情報デシリアライズ
            CommonOSA.BaseHelper.Load(Request);

            // セッション情報取得
            currentSession = Helper.GetSession(Request);
            if (currentSession == null)
            {
                // Without a session no buttons are built and base.OnInit is skipped.
                return;
            }

            // セッション情報からプロパティクラスを作成
            prop = new CommonOSA.JobSettableProp(currentSession);

            // CSSファイル名を保持する
            activeStyleSheet.Text = "<link rel='stylesheet' type='text/css' href='" + currentSession.cssFile + ".css'>";
        }

        // ボタンの作成
        this.CreateControls();

        base.OnInit(e);
    }

    private void CreateControls()
    {
        List<WebControl> btnDuplexDir = null;
        List<WebControl> btnRotations = null;

        // 送信サイズ・原稿サイズ用ボタンのラベルを現在の設定に合わせて変更
        if (id_btn_original_size != null)
        {
            // The label shows the resource text for the size saved in the session, which
            // OriginalSizeSetting sets when the user returns from it.
            id_btn_original_size.Text = prop.GetResourcePropVal(PropName.ORIGINAL_SIZE, currentSession.originalSizeLabel);
            // Handlers are attached on every request because each request gets a new page
            // instance; attached here in OnInit, they are in place before post back events fire.
            id_btn_original_size.Click += new System.EventHandler(this.OriginalSizeButton_Click);
        }
        if (id_btn_send_size != null)
        {
            id_btn_send_size.Text = prop.GetResourcePropVal(PropName.SEND_SIZE, currentSession.sendSizeLabel);
            id_btn_send_size.Click += new System.EventHandler(this.SendSizeButton_Click);
        }

        // ボタンコントロールの作成(両面・回転用領域指定)
        this.Form.Controls.Add(new LiteralControl("<div>"));
        // The literal divs go into the page form while the buttons go into src_form, so the final
        // nesting depends on where src_form sits in the markup.
        this.Form.Controls.Add(new LiteralControl("<div id=id_div_srcset_left>"));
        this.Form.Controls.Add(new LiteralControl("<div id=id_div_group_duplex_mode_single>"));
        // The mode group must be built first, because btnDuplexsMode is assigned only when this
        // call returns and the direction group's hook reads it.
        btnDuplexsMode = CreateListButtons(src_form, CommonOSA.BasePage.ControlType.ImageButton, PropName.DUPLEX_MODE, "btn_dup_set", HiddenDuplex);
        btnDuplexDir = CreateListButtons(src_form, CommonOSA.BasePage.ControlType.ImageButton, PropName.DUPLEX_DIR, "btn_dup_set", HiddenDuplex);

        this.Form.Controls.Add(new LiteralControl("</div>"));

        this.Form.Controls.Add(new LiteralControl("</div>"));
        this.Form.Controls.Add(new LiteralControl("<div id=id_div_srcset_right>"));
        // Rotation uses its own hidden field, so its choice is independent of the duplex group.
        btnRotations = CreateListButtons(src_form, CommonOSA.BasePage.ControlType.ImageButton, PropName.ROTATION, "btn_rotation_set", HiddenRotation);
        this.Form.Controls.Add(new LiteralControl("</div>"));

        this.Form.Controls.Add(new LiteralControl("</div>"));

        // 割り込みボタン情報のセット
        currentSession.SetControlValue(SESSION_DUPLEX_MODE, btnDuplexsMode);
        currentSession.SetControlValue(SESSION_DUPLEX_DIR, btnDuplexDir);
        currentSession.SetControlValue(SESSION_ROTATION, btnRotations);

        // 各情報のセーブ
        Helper.SetSession(Request, currentSession);
        CommonOSA.BaseHelper.Save(Request);
    }

    protected void OkButton_Click(object sender, System.EventArgs e)
    {
        // SaveData runs before each redirect, so the choices are in the saved session when the
        // next page loads it.
        SaveData();

        // Main画面に遷移
        Response.Redirect("Main.aspx");
    }

    /// <summary>
    ///  原稿サイズ選択ボタンを押下時の処理
    /// </summary>
    private void OriginalSizeButton_Click(object sender, System.EventArgs e)
    {
        SaveData();

        // 原稿サイズ選択画面に遷移
        Response.Redirect("OriginalSizeSetting.aspx");
    }

    /// <summary>
    /// 送信サイズ選択ボタンを押下時の処理
    /// </summary>
    private void SendSizeButton_Click(object sender, System.EventArgs e)
    {
        SaveData();

        // 送信サイズ選択画面に遷移
        Response.Redirect("SendSizeSetting.aspx");
    }

    protected override void CreateListButtonsBefore(Control targetFrom, WebControl targetControl, String[] targetList, CommonOSA.PropNameValue propName, String propValue)
    {
        // Buttons of all three groups get a 3-pixel double border.
        if (PropName.DUPLEX_MODE.Equals(propName))
        {
            targetControl.BorderStyle = BorderStyle.Double;
            targetControl.BorderWidth = Unit.Pixel(3);
        }

        if (PropName.DUPLEX_DIR.Equals(propName))
        {
            // シンプレックスの場合のみのケア
            string strDuplexMode = prop.GetPropValue(PropName.DUPLEX_MODE.value);
            // While the mode is "simplex", direction buttons lose their background colour, and
            // HiddenDuplex is preset to the first mode button's ClientID, so an untouched form
            // posts that ID.
            if ("simplex" == strDuplexMode)
            {
                targetControl.Style["background-color"] = string.Empty;
                HiddenDuplex.Value = btnDuplexsMode[0].ClientID;
            }
            targetControl.BorderStyle = BorderStyle.Double;
            targetControl.BorderWidth = Unit.Pixel(3);
        }

        if (PropName.ROTATION.Equals(propName))
        {
            targetControl.BorderStyle = BorderStyle.Double;
            targetControl.BorderWidth = Unit.Pixel(3);
        }
    }

    protected override void CreateListButtonsAfter(Control targetFrom, WebControl targetControl, String[] targetList, CommonOSA.PropNameValue propName, String propValue)
    {
        if (propName.Equals(PropName.DUPLEX_MODE))
        {
            // Each button is followed by a label with its value's resource text.
            targetFrom.Controls.Add(new LiteralControl("<label id=\"id_label_ImageExplanation\">" + prop.GetResourcePropVal(OSAScan.PropName.DUPLEX_MODE, propValue) + "</label><br />"));
        }
        if (propName.Equals(PropName.DUPLEX_DIR))
        {
            targetFrom.Controls.Add(new LiteralControl("<label id=\"id_label_ImageExplanation\">" + prop.GetResourcePropVal(OSAScan.PropName.DUPLEX_DIR, propValue) + "</label><br />"));
        }
        if (propName.Equals(PropName.ROTATION))
        {
            targetFrom.Controls.Add(new LiteralControl("<label id=\"id_label_ImageExplanation\">" + prop.GetResourcePropVal(OSAScan.PropName.ROTATION, propValue) + "</label><br />"));
        }
    }
    protected override bool IsLoopContinue(Control targetFrom, String[] targetList, CommonOSA.PropNameValue propName, String propValue)
    {
        bool ret = false;

        if (propName.Equals(PropName.DUPLEX_MODE))
        {
            // The comparison is case-sensitive. Each mode other than "simplex" returns true and
            // overwrites duplexMode1, so the last one wins: with modes simplex and X, it ends as
            // X.
            if (string.Compare(propValue, "simplex") != 0)
            {
                duplexMode1 = propValue;
                ret = true;
            }
        }
        return ret;
    }
    private void SaveData()
    {
        if (currentSession == null)
        {
            return;
        }

        // 両面設定に関する情報を保存
        Dictionary<string, string> htDuplexMode = currentSession.GetControlValue(SESSION_DUPLEX_MODE);
        // A mode button was chosen: the mode is set and the direction is reset to its default.
        if (htDuplexMode.ContainsKey(HiddenDuplex.Value))
        {
            prop.SetPropValue(PropName.DUPLEX_MODE.value, htDuplexMode[HiddenDuplex.Value]);
            prop.SetPropValue(PropName.DUPLEX_DIR.value, prop.GetDefaultPropValue(PropName.DUPLEX_DIR.value));
        }

        Dictionary<string, string> htDuplexDir = currentSession.GetControlValue(SESSION_DUPLEX_DIR);
        // A direction button was chosen: the mode becomes duplexMode1 and the direction takes the
        // chosen value, and this branch runs after the mode branch.
        if (htDuplexDir.ContainsKey(HiddenDuplex.Value))
        {
            prop.SetPropValue(PropName.DUPLEX_MODE.value, duplexMode1);
            prop.SetPropValue(PropName.DUPLEX_DIR.value, htDuplexDir[HiddenDuplex.Value]);
        }

        // 回転・反転に関する情報を保存
        Dictionary<string, string> htRotations = currentSession.GetControlValue(SESSION_ROTATION);
        // HiddenRotation must hold a key of the rotation map, or the indexer throws.
        prop.SetPropValue(PropName.ROTATION.value, htRotations[HiddenRotation.Value]);

        // セッションを最新の状態にする
        CommonOSA.BaseHelper.Save(Request);
    }
    /// <summary>
    /// ボタン毎のonclickイベントを生成
    /// </summary>
    protected override StringBuilder CreateOnClientClick(Control targetFrom, WebControl targetControl, CommonOSA.PropNameValue propName, string propValue, string hiddenName)
    {
        StringBuilder onclickEvent = new StringBuilder();

        if (propName.Equals(PropName.DUPLEX_MODE) || propName.Equals(PropName.DUPLEX_DIR))
        {
            // Mode and direction buttons call SelectedControl with their shared group div, keeping
            // one selection across both, and the returned value decides whether the click goes on.
            onclickEvent.Append("return SelectedControl('" + targetControl.ID + "', 'id_div_group_duplex_mode_single', '" + hiddenName + "');");
        }
        else
        {
            // Rotation buttons keep the base page's script.
            onclickEvent = base.CreateOnClientClick(targetFrom, targetControl, propName, propValue, hiddenName);
        }

        return onclickEvent;
    }
}

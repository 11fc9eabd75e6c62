/*
 * Lets the user pick collate and staple for a print job. On every request OnInit rebuilds both
 * button groups inside one div. Both groups write the chosen button into the same HiddenCollate
 * field, so a single choice across the two groups is submitted. Each group's button map is kept in
 * the session. On OK, SaveData resolves the hidden value against both maps, updates collate and
 * staple together, saves the session and returns to the print settings page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using OSAPrint;

/// <summary>
/// ProcessingSettingクラスのコードビハインド
/// </summary>
public partial class ProcessingSetting : CommonOSA.BasePage, System.Web.SessionState.IRequiresSessionState
{
    private const string SESSION_COLLATE = "SESSION_COLLATE";
    private const string SESSION_STAPLE = "SESSION_STAPLE";

    protected DeviceSession currentSession;
    /// <summary>
    /// Holds the last STAPLE value other than "staple" passed to IsLoopContinue while this request
    /// built its buttons. It is empty otherwise, as each request gets a new page instance.
    /// </summary>
    protected string staple1;

    protected void Page_Load(object sender, System.EventArgs e)
    {
    }

    protected override void OnInit(EventArgs e)
    {
        // 画面タイトルの設定
        id_Label_Title.Text = Resources.OSAStrings.TITLE_LABEL_MAIN + " / " +
                              Resources.OSAStrings.TITLE_LABEL_PROCESSING;

		// 初回アクセス時のみ処理を実行
		if (prop == null)
		{
            // セッション情報デシリアライズ
            CommonOSA.BaseHelper.Load(Request);

            // セッション情報取得
            currentSession = Helper.GetSession(Request);
            if (currentSession == null)
            {
                // Without a session nothing is built and base.OnInit is skipped.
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
        List<WebControl> btnCollates = null;
        List<WebControl> btnStaples = null;

        // ボタンコントロールの作成(データ用領域指定)

        this.processing_form.Controls.Add(new LiteralControl("<div id=id_div_group_collate_single>"));
        btnCollates = CreateListButtons(processing_form, CommonOSA.BasePage.ControlType.ImageButton, OSAPrint.PropName.COLLATE, "btn_pro_set", HiddenCollate);
        btnStaples = CreateListButtons(processing_form, CommonOSA.BasePage.ControlType.ImageButton, OSAPrint.PropName.STAPLE, "btn_pro_set", HiddenCollate);
        this.processing_form.Controls.Add(new LiteralControl("</div>"));

        // 割り込みボタン情報のセット
        currentSession.SetControlValue(SESSION_COLLATE, btnCollates);
        // Each list is stored under its own key, so SaveData can tell which group the submitted
        // value belongs to.
        currentSession.SetControlValue(SESSION_STAPLE, btnStaples);

        // 各情報のセーブ
        Helper.SetSession(Request, currentSession);
        CommonOSA.BaseHelper.Save(Request);
    }

    protected void OkButton_Click(object sender, System.EventArgs e)
    {
        SaveData();

        // プリント設定画面に遷移
        Response.Redirect("PrintSetting.aspx");
    }

    protected override void CreateListButtonsBefore(Control targetFrom, WebControl targetControl, String[] targetList, CommonOSA.PropNameValue propName, String propValue)
    {
        // コレート選択ボタン
        if (PropName.COLLATE.Equals(propName))
        {
            // ステイプル:の場合のみのケア
            if (string.Compare("staple", this.prop.GetPropValue(PropName.STAPLE.value), true) == 0)
            {
                // The comparison ignores case: while staple is currently "staple", the collate
                // buttons' background colour is cleared.
                targetControl.Style["background-color"] = string.Empty;
            }
            // Buttons of both groups get a 3-pixel double border.
            targetControl.BorderStyle = BorderStyle.Double;
            targetControl.BorderWidth = Unit.Pixel(3);
        }
        // ステイプルボタン
        if (PropName.STAPLE.Equals(propName))
        {
            targetControl.BorderStyle = BorderStyle.Double;
            targetControl.BorderWidth = Unit.Pixel(3);
        }
    }

    protected override void CreateListButtonsAfter(Control targetFrom, WebControl targetControl, String[] targetList, CommonOSA.PropNameValue propName, String propValue)
    {
        if (propName.Equals(PropName.COLLATE))
        {
            // Each button is followed by a label with the resource text for its value.
            targetFrom.Controls.Add(new LiteralControl("<label id=\"id_label_ImageExplanation\">" + prop.GetResourcePropVal(OSAPrint.PropName.COLLATE, propValue) + "</label><br />"));
        }
        if (propName.Equals(PropName.STAPLE))
        {
            targetFrom.Controls.Add(new LiteralControl("<label id=\"id_label_ImageExplanation\">" + prop.GetResourcePropVal(OSAPrint.PropName.STAPLE, propValue) + "</label><br />"));
        }
    }
    protected override bool IsLoopContinue(Control targetFrom, String[] targetList, CommonOSA.PropNameValue propName, String propValue)
    {
        bool ret = false;

        if (propName.Equals(PropName.STAPLE))
        {
            // The comparison ignores case. Every staple value other than "staple" returns true and
            // overwrites staple1, so the last one wins; "staple" and all other properties return
            // false.
            if (string.Compare("staple", propValue, true) != 0)
            {
                staple1 = propValue;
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

        // Collate設定を保存
        Dictionary<string, string> htCollates = currentSession.GetControlValue(SESSION_COLLATE);
        if (htCollates.ContainsKey(HiddenCollate.Value))
        {
            // A collate button was chosen: its value is set and, if IsLoopContinue recorded a
            // staple value, staple is set to that value as well.
            prop.SetPropValue(PropName.COLLATE.value, htCollates[HiddenCollate.Value]);
            // Sort()[Collate]を押してあった場合は、Stapleも戻す
            if (!string.IsNullOrEmpty(staple1))
            {
                prop.SetPropValue(PropName.STAPLE.value, staple1);
            }
        }

        // Staple設定を保存
        Dictionary<string, string> htStaples = currentSession.GetControlValue(SESSION_STAPLE);
        // A staple button was chosen: collate goes back to its default and staple takes the chosen
        // value. If a key were in both maps, this branch runs last and wins.
        if (htStaples.ContainsKey(HiddenCollate.Value))
        {
            prop.SetPropValue(PropName.COLLATE.value, prop.GetDefaultPropValue(OSAPrint.PropName.COLLATE.value));
            prop.SetPropValue(PropName.STAPLE.value, htStaples[HiddenCollate.Value]);
        }

        // セッションを最新の状態にする
        CommonOSA.BaseHelper.Save(Request);
    }
    /// <summary>
    /// ボタン毎のonclickイベントを生成
    /// </summary>
    protected override StringBuilder CreateOnClientClick(Control targetFrom, WebControl targetControl, CommonOSA.PropNameValue propName, string propValue, string hiddenName)
    {
        StringBuilder onclickEvent = new StringBuilder();

        if (propName.Equals(PropName.COLLATE) || propName.Equals(PropName.STAPLE))
        {
            // SelectedControl gets the button ID, the shared group div and the hidden field name,
            // and its return value decides whether the click goes on.
            onclickEvent.Append("return SelectedControl('" + targetControl.ID + "', 'id_div_group_collate_single', '" + hiddenName + "');");
        }
        else
        {
            // Any other property keeps the base page's script.
            onclickEvent = base.CreateOnClientClick(targetFrom, targetControl, propName, propValue, hiddenName);
        }

        return onclickEvent;
    }
}

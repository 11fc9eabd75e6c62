/*
 * Lets the user pick the scan original size and writes it back into the job settings. OnInit runs
 * on every request. The first time in a page instance it loads the saved session and builds the
 * property object; it then rebuilds the size buttons and stores their map in the session, so a
 * post back click can be resolved. Button_Click resolves the hidden field's value through that
 * map, sets the size and its display label, saves, and returns to the source settings page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

/// <summary>
/// OriginalSizeSettingクラスのコードビハインド
/// </summary>
public partial class OriginalSizeSetting : CommonOSA.BasePage, System.Web.SessionState.IRequiresSessionState
{
    private const string SESSION_ORIGINAL_SIZE = "SESSION_ORIGINAL_SIZE";

    protected DeviceSession currentSession;

    #region variable
    /// <summary>
    /// Maps an "_r" value to its base size ID for labelling, and is rebuilt on every request by
    /// CreateControls before click handlers run.
    /// </summary>
    private Hashtable htOriginalSize;
    #endregion variable

    protected void Page_Load(object sender, System.EventArgs e)
    {
    }

    protected override void OnInit(EventArgs e)
    {
        // 画面タイトルの設定
        this.id_Label_Title.Text = Resources.OSAStrings.TITLE_LABEL_MAIN + " / " +
                              Resources.OSAStrings.TITLE_LABEL_ORIGINAL + " / " +
                              Resources.OSAStrings.TITLE_LABEL_ORIGINAL_SCAN;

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
        //Initialize Hashtable for Original Size
        htOriginalSize = new Hashtable();
        htOriginalSize.Clear();

        List<WebControl> btnOriginalSizes = null;

        // ボタンコントロールの作成(原稿サイズ用領域指定)
        btnOriginalSizes = CreateListButtons(original_size_form, CommonOSA.BasePage.ControlType.Button, OSAScan.PropName.ORIGINAL_SIZE, "btn_srcset", HiddenOriginalSize);

        // 割り込みボタン情報のセット
        currentSession.SetControlValue(SESSION_ORIGINAL_SIZE, btnOriginalSizes);

        // 各情報のセーブ
        Helper.SetSession(Request, currentSession);
        CommonOSA.BaseHelper.Save(Request);
    }

    protected override void CreateListButtonsAfter(Control targetFrom, WebControl targetControl, String[] targetList, CommonOSA.PropNameValue propName, String propValue)
    {
        if (OSAScan.PropName.ORIGINAL_SIZE.Equals(propName))
        {
            // A horizontal rule follows the "auto" button, setting it apart from the other sizes.
            if ("auto" == propValue)
            {
                targetFrom.Controls.Add(new LiteralControl("<hr id=\"id_hr\" />"));
            }
        }
    }

    private void SaveData()
    {
        if (currentSession == null)
        {
            return;
        }

        Dictionary<string, string> htOriginalSizes = currentSession.GetControlValue(SESSION_ORIGINAL_SIZE);
        // The hidden field must hold a key of the stored map, or the indexer throws.
        string originalSizeId = htOriginalSizes[this.HiddenOriginalSize.Value];

        prop.SetPropValue(OSAScan.PropName.ORIGINAL_SIZE.value, originalSizeId);

        if (htOriginalSize != null)
        {
            // A value recorded in htOriginalSize is labelled with its base ID, and any other value
            // serves as its own label.
            if (htOriginalSize.Contains(originalSizeId))
            {
                currentSession.originalSizeLabel = htOriginalSize[originalSizeId].ToString();
            }
            else
            {
                currentSession.originalSizeLabel = originalSizeId;
            }
        }
        else
        {
            currentSession.originalSizeLabel = originalSizeId;
        }

        // セッションを最新の状態にする
        CommonOSA.BaseHelper.Save(Request);
    }

    protected void Button_Click(object sender, System.EventArgs e)
    {
        SaveData();

        // 前の画面に遷移
        Response.Redirect("SourceSetting.aspx");
    }

    protected override void CreateListButtonsBefore(Control targetFrom, WebControl targetControl, String[] targetList, CommonOSA.PropNameValue propName, String propValue)
    {
        // For a value containing "_r", the text from the first "_r" onward is removed, so "x_r"
        // gives "x".
        int Pos = propValue.IndexOf("_r");

        if (-1 != Pos)
        {
            string originalSizeId = propValue.Remove(Pos);
            string[] findResult = Array.FindAll(targetList, val => val == originalSizeId);

            // Only when the list lacks the base ID is the mapping recorded and the button
            // relabelled with the base ID's resource text; if "x" is listed too, "x_r" keeps its
            // default label.
            if (findResult.Length == 0)
            {
                htOriginalSize.Add(propValue, originalSizeId);
                ((Button)targetControl).Text = prop.GetResourcePropVal(propName, originalSizeId);
            }
        }
    }
}

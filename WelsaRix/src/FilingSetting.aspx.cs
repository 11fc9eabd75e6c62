/*
 * Builds the document retention and filing settings page at run time, reads the current values
 * from the job property set and writes the user's choices back. OnInit loads the stored state,
 * gets the device session and creates the property set, then CreateControls adds the controls in
 * page order and saves the state. The two button groups come from the base CreateListButtons,
 * which calls back into IsLoopContinue, CreateOnClientClick and CreateListButtonsAfter. The lists
 * it returns are kept in the session so that SaveData can map the posted hidden field values back
 * to property values when OK is clicked.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.SessionState;

using CommonOSA;

public class FilingSetting : BasePage, IRequiresSessionState {

	/// <summary>
	/// Session keys for the button lists stored by CreateRetention and CreateFiling; SaveData reads
	/// the lists back with the same keys, so both sides must change together.
	/// </summary>
	private const string SESSION_RETENTION  = "SESSION_RETENTION";
	private const string SESSION_FILING     = "SESSION_FILING";

	protected Literal activeStyleSheet;
	protected HiddenField HiddenRetention;
	protected HiddenField HiddenFiling;
	protected Label id_Label_Title;
	protected Button id_filing_ok;
	protected HtmlForm filing_form;
	protected DeviceSession currentSession;
	protected CheckBox chkRetention;
	protected CheckBox chkPassword;
	protected TextBox txtRetentionPassword;

	protected void Page_Load(object sender, EventArgs e) {}

	protected override void OnInit(EventArgs e) {
        // The title is set before the session check, so it is shown even when the method returns
        // early.
        id_Label_Title.Text = Resources.OSAStrings.TITLE_LABEL_MAIN + " / " + Resources.OSAStrings.TITLE_LABEL_FILING;
        // The property set, session and stylesheet link are set up only while prop is still null;
        // otherwise these steps are skipped.
        if (prop == null) {
            BaseHelper.Load(Request);

            currentSession = Helper.GetSession(Request);
            // Without a device session, no controls are created and base.OnInit is not called for
            // this request.
            if (currentSession == null) {
                return;
            }
            prop = new JobSettableProp(currentSession);
            activeStyleSheet.Text = "<link rel='stylesheet' type='text/css' href='" + currentSession.cssFile + ".css'>";
        }

		// Controls are rebuilt on every request, postbacks included, and in OnInit, so that
		// ASP.NET can restore their posted values before the click handler reads them.
		CreateControls();
		base.OnInit(e);
	}

	/// <summary>
	/// The order of the calls matters: CreateChkPassword reads chkRetention.Checked and
	/// CreateTextRetentionPass reads chkPassword, so the check boxes must be created first.
	/// </summary>
	private void CreateControls() {

        //保存情報の設定
        CreateChkRetention();

		filing_form.Controls.Add(new LiteralControl("<br /><br />"));
        // The opening tag here and the closing tag after the password box wrap the retention
        // buttons and password inputs, and they must stay paired.
        filing_form.Controls.Add(new LiteralControl("<div id=\"id_div_retention\">"));

		//ドキュメント保存の一次保存時間の設定
		CreateRetention();

        filing_form.Controls.Add(new LiteralControl("<br />"));

        //暗号化パスワードの設定
        CreateChkPassword();
        CreateTextRetentionPass();

        filing_form.Controls.Add(new LiteralControl("</div>"));

		filing_form.Controls.Add(new LiteralControl("<br /><br /><hr id=\"id_hr\" /><br />"));
        filing_form.Controls.Add(new LiteralControl(String.Format("<label id=\"id_label_ImageExplanation\">{0}</label>", Resources.OSAStrings.FILING_STRING)));
		filing_form.Controls.Add(new LiteralControl("<br /><br />"));
        filing_form.Controls.Add(new LiteralControl("<div id=\"id_div_filing\">"));

		//ドキュメント保存の自動削除時間の設定
		CreateFiling();

        filing_form.Controls.Add(new LiteralControl("</div>"));
        // The session is stored back with the button lists just added to it, then the property
        // state is persisted.
        Helper.SetSession(Request, currentSession);
        BaseHelper.Save(Request);
	}

    private void CreateChkRetention(){
        
        this.chkRetention = new CheckBox();
        chkRetention.ID = "id_chk_retention";
        chkRetention.Text = Resources.OSAStrings.RETENTION_STRING;
        chkRetention.AutoPostBack = false;

        //設定がnone以外の場合画面上チェック
        if (String.Compare("none", prop.GetPropValue(OSAPrint.PropName.RETENTION.value), true) != 0) {
            // Any retention value other than none, compared without regard to case, checks the
            // box; for example, NONE leaves it unchecked.
            chkRetention.Checked = true;
        }

        // Only a client-side handler runs here; AutoPostBack is off, so clicking the box does not
        // post back.
        chkRetention.Attributes["onclick"] = "ChkRetentionOnClick()";
        //チェックボックスフォームに追加
        filing_form.Controls.Add(chkRetention);
    }

    private void CreateRetention()
    {

		List<WebControl> targetControlList = null;
		// Builds one button per retention value, skipping none through IsLoopContinue; the value
		// of HiddenRetention later serves as the key into this stored list.
		targetControlList = CreateListButtons(filing_form, ControlType.Button, OSAPrint.PropName.RETENTION, "btn_retention", HiddenRetention);
		currentSession.SetControlValue(SESSION_RETENTION, targetControlList);
    }

    private void CreateChkPassword(){

        chkPassword = new CheckBox();
        chkPassword.ID = "id_chk_password";
        chkPassword.Text = Resources.OSAStrings.RETENTION_PASSWORD_STRING;
        chkPassword.AutoPostBack = false;

        //文書保存が無効化されているときにパスワードを無効化する
        chkPassword.Enabled = chkRetention.Checked;

        chkPassword.Attributes["onclick"] = "ChangePasswordValue()";
        //チェックボックスフォームに追加
        filing_form.Controls.Add(chkPassword);

    }

    private void CreateTextRetentionPass()
    {

        //パスワード用の文字列の取得
        string retPass;
        // The literal name RetentionPassword must match the name that SaveData writes.
        retPass = prop.GetPropValue("RetentionPassword");

        txtRetentionPassword = new TextBox();
        txtRetentionPassword.TextMode = TextBoxMode.Password;
        txtRetentionPassword.MaxLength = 8;
        txtRetentionPassword.ID = "id_retention-password";
        // The value is set as an attribute because a password-mode TextBox does not render its
        // Text property; this pre-fills the stored password.
        txtRetentionPassword.Attributes["value"] = retPass;

        //半角制限をかける。
        txtRetentionPassword.Attributes["istyle"] = "4";

        //文書保存が無効化されていたらパスワード入力を無効化する
        txtRetentionPassword.Enabled = chkPassword.Checked || !String.IsNullOrEmpty(retPass);

        filing_form.Controls.Add(txtRetentionPassword);

        //パスワードが存在する場合は画面の制御のため、パスワード有効化のチェックボックスも入力する。
        if (!String.IsNullOrEmpty(retPass))
        {
            // This check comes after the Enabled calculation, which is why that calculation also
            // tests retPass; with a stored password, the box is checked and the text box is
            // enabled.
            chkPassword.Checked = true;
        }
    }


	private void CreateFiling() {
        List<WebControl> targetControlList = null;
        // Works the same way for FILING, but no value is skipped, since IsLoopContinue filters
        // only RETENTION.
        targetControlList = CreateListButtons(filing_form, ControlType.Button, OSAPrint.PropName.FILING, "btn_filingP", HiddenFiling);
        currentSession.SetControlValue(SESSION_FILING, targetControlList);
    }


    /**
     * The processing wether the specified resolution data's item is added to buttons list.
	 * 指定された解像度のデータのアイテムをボタンリストに入れるかどうかを判断して処理する
     */
	protected override bool IsLoopContinue(Control targetFrom, string[] targetList, PropNameValue propName, string propValue) {

		// Returning true skips the item. Only the RETENTION value none is skipped,
		// case-insensitively, because the check box stands for that choice.
		bool result = false;

        //一次保存の設定（noneだけ表示はしない）
        if ((propName.Equals(OSAPrint.PropName.RETENTION)) && (String.Compare(propValue, "none", true) == 0)) {
			result = true;
		}

		return result;
	}

    /**
     * The processing after all element are added to button list.
	 * 全てのListSizeプロパティがボタンにセットされた後に実行する
     */
    protected override void CreateListButtonsAfter(Control targetFrom, WebControl targetControl, string[] targetList,
    													PropNameValue propName, string propValue) {

        // When retention is unchecked, the background colour of each filing button is cleared.
        if (propName.Equals(OSAPrint.PropName.FILING) && !chkRetention.Checked) {
            targetControl.Style["background-color"] = string.Empty;
        }
    }


	protected void OkButton_Click(object sender, EventArgs e) {

		this.SaveData();

		// SaveData runs before the redirect; passing false lets the request finish instead of
		// ending the response at once.
		Response.Redirect("PrintSetting.aspx", false);
	}

	/**
	 * The processing for click event of button creates JavaScript contents.
	 * ボタンのクリックイベントに使用するJavaScriptの内容を作成する
	 */
	protected override StringBuilder CreateOnClientClick(Control targetFrom, WebControl targetControl, PropNameValue propName, string propValue, string hiddenName) {

		StringBuilder result = new StringBuilder();
		string groupName = GetGroupName(targetFrom, propName);

		// A retention choice is applied only if RetentionPasswordCheck returns true. Every branch
		// ends with return false, so the button never submits the form.
		if (propName.Equals(OSAPrint.PropName.RETENTION)) {

			result.Append("if (RetentionPasswordCheck()) {");
			result.Append("    SelectedControl('" + targetControl.ID + "', '" + groupName + "', '" + hiddenName + "');");
			result.Append("    ChangeRetentionValue();");
			result.Append("}");
			result.Append("return false");

		} else if (propName.Equals(OSAPrint.PropName.FILING)) {
			result.Append("SelectedControl('" + targetControl.ID + "', '" + groupName + "', '" + hiddenName + "');");
			result.Append("ChangeFilingValue();");
			result.Append("return false");

		} else {
			// Any other property uses the base class script.
			result = base.CreateOnClientClick(targetFrom, targetControl, propName, propValue, hiddenName);
		}
		return result;
	}

	private void SaveData() {

        // Without a session, nothing is saved, not even the password.
        if (currentSession == null) {
            return;
        }

        string propValue;

        //文書保存を有効にしている場合のみ値を設定する
        if (this.chkRetention.Checked) {
            Dictionary<string, string> targetControlList = null;

            targetControlList = currentSession.GetControlValue(SESSION_RETENTION);
            // The posted hidden value is looked up in the stored dictionary; a value that is not a
            // key there throws KeyNotFoundException.
            propValue = targetControlList[HiddenRetention.Value];
            prop.SetPropValue(OSAPrint.PropName.RETENTION.value, propValue);

            targetControlList = currentSession.GetControlValue(SESSION_FILING);
		    propValue = targetControlList[HiddenFiling.Value];
            prop.SetPropValue(OSAPrint.PropName.FILING.value, propValue);

        //文書保存を無効にしている場合デフォルト値を設定する
        } else {
            // With retention off, both properties go back to their defaults, and the selected
            // buttons are ignored.
            propValue = prop.GetDefaultPropValue(OSAPrint.PropName.RETENTION.value);
            prop.SetPropValue(OSAPrint.PropName.RETENTION.value, propValue);

            propValue = prop.GetDefaultPropValue(OSAPrint.PropName.FILING.value);
            prop.SetPropValue(OSAPrint.PropName.FILING.value, propValue);
        }

        // The password is written in both branches, taken from the text box as it was posted.
        prop.SetPropValue("RetentionPassword", txtRetentionPassword.Text);

		// Persists the property changes before OkButton_Click redirects.
		BaseHelper.Save(Request);
	}
}

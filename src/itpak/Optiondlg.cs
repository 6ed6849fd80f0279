/*
 * Shows the option dialog, which copies shared settings held in CommonModule into its controls
 * when shown and writes them back when OK is pressed. Load fills the two combo boxes with
 * localized entries in a fixed order. Shown maps the stored values to checkbox states and list
 * indexes, then refreshes the captions. OK writes the decimal separator, login, culture, auto-load
 * and ITN HID mode settings, and keeps the dialog open if the HID mode cannot be changed. The
 * hidden WinForms buttons and the WPF buttons hosted in ElementHost controls are wired to the same
 * click handlers, and focus callbacks recolor the WPF buttons.
 */
using itpak.WPFUserControl;
using System;
using System.Windows.Forms;

namespace itpak
{
	public partial class Optiondlg
	{
		public Optiondlg()
		{
			Load += new System.EventHandler(Optiondlg_Load);
			Shown += new System.EventHandler(Optiondlg_Shown);
			InitializeComponent();
			// OK_Button and Cancel_Button are only created inside InitializeComponent, so these
			// subscriptions must come after it or they would dereference null fields.
			OK_Button.Click += new System.EventHandler(OK_Button_Click);
			Cancel_Button.Click += new System.EventHandler(Cancel_Button_Click);

			// WPFボタンのイベントデリゲートを設定
			WpfOK_Button.g_clickDelegate = new WpfOkCancelButton.BtnDelegate(OK_Button_Click);			// クリック
			// The WPF buttons are given the same click handlers as the WinForms buttons, so either
			// kind of button commits or cancels in the same way.
			WpfCancel_Button.g_clickDelegate = new WpfOkCancelButton.BtnDelegate(Cancel_Button_Click);	// クリック

			// Both WPF buttons share GetForcus and LostForcus, which tell them apart by the view
			// model's KeyName. The "CANCEL" string passed to SetKeyName below must match the check
			// in those handlers.
			WpfOK_Button.g_getFocusDelgate = new WpfOkCancelButton.BtnDelegate(GetForcus);				// フォーカス取得
			WpfOK_Button.g_getLostFocusDelgate = new WpfOkCancelButton.BtnDelegate(LostForcus);			// フォーカス喪失

			WpfOK_Button.SetKeyName("OK");		// ViewModelに値設定

			WpfCancel_Button.g_getFocusDelgate = new WpfOkCancelButton.BtnDelegate(GetForcus);			// フォーカス取得
			WpfCancel_Button.g_getLostFocusDelgate = new WpfOkCancelButton.BtnDelegate(LostForcus);		// フォーカス喪失
			WpfCancel_Button.SetKeyName("CANCEL");	// ViewModelに値設定

		}

		/// <summary>
		/// Rebuilds both lists in a fixed order. Item index 0 to 14 must stay in step with the
		/// culture switches in Optiondlg_Shown and OK_Button_Click, for example index 3 is fr-FR in
		/// both. Clearing first discards the two items the designer added.
		/// </summary>
		private void Optiondlg_Load(System.Object sender, System.EventArgs e)
		{
			// コンボボックスに言語を追加
			combobox_CultureUI.Items.Clear();
			combobox_CultureUI.Items.Add(ResourceModule.gCultureUI_enUS);
			combobox_CultureUI.Items.Add(ResourceModule.gCultureUI_jaJP);
			combobox_CultureUI.Items.Add(ResourceModule.gCultureUI_deDE);
			combobox_CultureUI.Items.Add(ResourceModule.gCultureUI_frFR);
			combobox_CultureUI.Items.Add(ResourceModule.gCultureUI_itIT);
			combobox_CultureUI.Items.Add(ResourceModule.gCultureUI_esES);
			combobox_CultureUI.Items.Add(ResourceModule.gCultureUI_trTR);
			combobox_CultureUI.Items.Add(ResourceModule.gCultureUI_csCZ);
			combobox_CultureUI.Items.Add(ResourceModule.gCultureUI_plPL);
			combobox_CultureUI.Items.Add(ResourceModule.gCultureUI_huHU);
			combobox_CultureUI.Items.Add(ResourceModule.gCultureUI_svSE);
			combobox_CultureUI.Items.Add(ResourceModule.gCultureUI_ruRU);
			combobox_CultureUI.Items.Add(ResourceModule.gCultureUI_koKR);
			combobox_CultureUI.Items.Add(ResourceModule.gCultureUI_zhCN);
			combobox_CultureUI.Items.Add(ResourceModule.gCultureUI_zhTW);

			// ITN HIDモード(Enter,Tab)を追加
			this.cmbbox_ItnHidMode.Items.Clear();
			// Index 0 is Enter and index 1 is Tab, matching the values 0 and 1 of m_itnHidMode
			// that Shown and OK compare against.
			cmbbox_ItnHidMode.Items.Add(ResourceModule.gOptCmbBoxITNHidModeEnter);
			cmbbox_ItnHidMode.Items.Add(ResourceModule.gOptCmbBoxITNHidModeTab);

			// The dialog starts with OK highlighted and Cancel drawn normally.
			SetOKCancelBtnColor(true, false);
			return;
		}

		private void Optiondlg_Shown(System.Object sender, System.EventArgs e)
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Optiondlg));
			CommonModule.FormMain.UpdateControlCultureUI(this, resources);

			//***小数点の自動変更
			if (CommonModule.m_nReplaceDecimalSeparator == 1)
			{
				// Only 1 checks the box and only 0 clears it. Any other stored value leaves the
				// checkbox unchanged.
				checkbox_ReplaceDecPoint.Checked = true;
			}
			else if (CommonModule.m_nReplaceDecimalSeparator == 0)
			{
				checkbox_ReplaceDecPoint.Checked = false;
			}

			//***言語設定
			switch (CommonModule.m_strCulture ?? "")
			{
				// Each culture name selects the item Load added at that position.
				case "en-US":
					combobox_CultureUI.SelectedIndex = 0;
					break;
				case "ja-JP":
					combobox_CultureUI.SelectedIndex = 1;
					break;
				case "de-DE":
					combobox_CultureUI.SelectedIndex = 2;
					break;
				case "fr-FR":
					combobox_CultureUI.SelectedIndex = 3;
					break;
				case "it-IT":
					combobox_CultureUI.SelectedIndex = 4;
					break;
				case "es-ES":
					combobox_CultureUI.SelectedIndex = 5;
					break;
				case "tr-TR":
					combobox_CultureUI.SelectedIndex = 6;
					break;
				case "cs-CZ":
					combobox_CultureUI.SelectedIndex = 7;
					break;
				case "pl-PL":
					combobox_CultureUI.SelectedIndex = 8;
					break;
				case "hu-HU":
					combobox_CultureUI.SelectedIndex = 9;
					break;
				case "sv-SE":
					combobox_CultureUI.SelectedIndex = 10;
					break;
				case "ru-RU":
					combobox_CultureUI.SelectedIndex = 11;
					break;
				case "ko-KR":
					combobox_CultureUI.SelectedIndex = 12;
					break;
				case "zh-CN":
					combobox_CultureUI.SelectedIndex = 13;
					break;
				case "zh-TW":
					combobox_CultureUI.SelectedIndex = 14;
					break;
				default:
					// An unknown culture, or null (turned into "" by ??), resets the shared
					// culture to en-US here. This happens even if the dialog is later cancelled.
					CommonModule.m_strCulture = "en-US";
					combobox_CultureUI.SelectedIndex = 0;
					break;
			}

			//***ファイルのオートロード
			if (CommonModule.m_nUseLastProject == 1)
			{
				// Same rule as the decimal separator: only 0 and 1 change the checkbox.
				checkbox_ReloadLastProject.Checked = true;
			}
			else if (CommonModule.m_nUseLastProject == 0)
			{
				checkbox_ReloadLastProject.Checked = false;
			}

			//***パスワード
			if (CommonModule.m_loginEnable == 1)
				this.chkBox_Login.Checked = true;
			else
				this.chkBox_Login.Checked = false;

			//***ITN HIDモード
			if(CommonModule.m_itnHidMode == 0)
				this.cmbbox_ItnHidMode.SelectedIndex = 0;
			else
			{
				// Any value other than 0 or 1 selects nothing, so SelectedIndex stays at -1 after
				// the Items.Clear in Load.
				if (CommonModule.m_itnHidMode == 1)
					this.cmbbox_ItnHidMode.SelectedIndex = 1;
			}

			//***表示用リソース文字列
			UpdateViewResourceString();

			// Brings the dialog to the front once every control has been filled.
			Activate();
		}

		private void OK_Button_Click(System.Object sender, System.EventArgs e)
		{
			// Settings are committed in order: decimal separator, login flag, culture, auto-load,
			// then ITN HID mode. Only the last step can stop the dialog from closing.
			string strMethodName = "Optiondlg.OK_Button_Click";
			itpak.Solronix.ComLogger.Log.Debug(strMethodName, "Start");
			//***小数点の自動変更
			if (checkbox_ReplaceDecPoint.Checked)
			{
				CommonModule.SetReplaceDecimalSeparator(1);
			}
			else
			{
				CommonModule.SetReplaceDecimalSeparator(0);
			}

			//***パスワードチェックのFlag
			if (chkBox_Login.Checked)
				CommonModule.m_loginEnable = 1;
			else
				CommonModule.m_loginEnable = 0;
			// Runs after m_loginEnable has been assigned, so the new flag value is already in
			// place.
			itpak.Solronix.LoginInfo.SetLoginEnable();

			//***言語設定
			string strCultureUI = "en-US";
			// A SelectedIndex outside 0 to 14, such as -1, keeps the en-US default set above.
			switch (combobox_CultureUI.SelectedIndex)
			{
				case 0:
					strCultureUI = "en-US";
					break;
				case 1:
					strCultureUI = "ja-JP";
					break;
				case 2:
					strCultureUI = "de-DE";
					break;
				case 3:
					strCultureUI = "fr-FR";
					break;
				case 4:
					strCultureUI = "it-IT";
					break;
				case 5:
					strCultureUI = "es-ES";
					break;
				case 6:
					strCultureUI = "tr-TR";
					break;
				case 7:
					strCultureUI = "cs-CZ";
					break;
				case 8:
					strCultureUI = "pl-PL";
					break;
				case 9:
					strCultureUI = "hu-HU";
					break;
				case 10:
					strCultureUI = "sv-SE";
					break;
				case 11:
					strCultureUI = "ru-RU";
					break;
				case 12:
					strCultureUI = "ko-KR";
					break;
				case 13:
					strCultureUI = "zh-CN";
					break;
				case 14:
					strCultureUI = "zh-TW";
					break;
			}
			// The culture is applied before the ITN step. The ITN branch calls SetCulture again
			// with the same value on both its outcomes.
			CommonModule.SetCulture(strCultureUI);

			//***小数点の自動変更
			if (checkbox_ReplaceDecPoint.Checked)
			{
				CommonModule.m_nReplaceDecimalSeparator = 1;
			}
			else
			{
				CommonModule.m_nReplaceDecimalSeparator = 0;
			}

			//***ファイルのオートロード
			if (checkbox_ReloadLastProject.Checked)
			{
				CommonModule.m_nUseLastProject = 1;
			}
			else
			{
				CommonModule.m_nUseLastProject = 0;
			}

			//***ITNボタンの押下方法
			if (CommonModule.m_itnHidMode != this.cmbbox_ItnHidMode.SelectedIndex)
			{
				// The new mode is stored before SetItnHidMode is called, and it is rolled back
				// on failure; the dialog stays open so the user can retry or cancel.
				var prevItnHidMode = CommonModule.m_itnHidMode;
				// For example, with a stored mode of 0 and Tab selected, 1 is written here before
				// SetItnHidMode, which takes no arguments.
				CommonModule.m_itnHidMode = this.cmbbox_ItnHidMode.SelectedIndex;
				if (!itpak.Solronix.CommonModuleHelper.SetItnHidMode())
				{
					// 排他制御失敗
					CommonModule.m_itnHidMode = prevItnHidMode;
					CommonModule.SetCulture(strCultureUI);
					string lMsg = string.Format(ResourceModule.gMes110, ResourceModule.gOptLabelITNHidMode);
					CommonModule.DisplayError(this, lMsg, ResourceModule.gCaption1);
					// Returning without setting DialogResult keeps the dialog open. The decimal
					// separator, login, culture and auto-load settings written above stay
					// committed; only the HID mode is restored.
					return;
				}
				CommonModule.SetCulture(strCultureUI);
			}

			// Reached only when the HID mode was unchanged or SetItnHidMode succeeded.
			DialogResult = DialogResult.OK;
			Close();
			itpak.Solronix.ComLogger.Log.Debug(strMethodName, "End");
		}

		private void Cancel_Button_Click(System.Object sender, System.EventArgs e)
		{
			// Nothing is written back here, but Shown may already have reset an unknown culture to
			// en-US.
			DialogResult = DialogResult.Cancel;
			Close();
		}

		// ***WPFボタンの選択色変更
		private void SetOKCancelBtnColor(bool ok, bool cancel)
		{
			// OK
			if (ok)
				WpfOK_Button.SetSelectColor();
			else
				WpfOK_Button.SetNormalColor();

			// CANCEL
			if (cancel)
				WpfCancel_Button.SetSelectColor();
			else
				WpfCancel_Button.SetNormalColor();
		}

		// ***WPFボタンのフォーカス取得時のデリゲート
		private void GetForcus(object sender, EventArgs e)
		{
			// タイプを判定(Formの場合(すべてWPFになるまではtrueでなくてはならない))
			if (sender.GetType() == typeof(Button))
			{
				// The type check is exact, so only a plain WinForms Button clears both highlights.
				// Any sender that is neither this nor a WPF Button is ignored.
				this.SetOKCancelBtnColor(false, false);
				return;
			}

			// WPFボタンの場合
			if (sender.GetType() == typeof(System.Windows.Controls.Button))
			{
				// タイプ変換
				System.Windows.Controls.Button btnsender = (System.Windows.Controls.Button)sender;

				// 要素名チェック
				if (!btnsender.Name.Equals("WpfOkCanceklBtn"))
				{
					// A WPF button with any other element name clears both highlights.
					SetOKCancelBtnColor(false, false);
					return;
				}

				// データコンテキスト取得
				WpfOkCancelButtonViewModel context = (WpfOkCancelButtonViewModel)btnsender.DataContext;

				// キー名によって処理
				if (context.KeyName.Equals("CANCEL"))
				{
					// Only Cancel gaining focus moves the highlight. OK gaining focus leaves the
					// colors as they are, with OK already highlighted since Load.
					SetOKCancelBtnColor(false, true);
				}
			}
		}

		// ***WPFボタンのフォーカス喪失時のデリゲート
		private void LostForcus(object sender, EventArgs e)
		{
			// タイプを判定(Formの場合(すべてWPFになるまではtrueでなくてはならない))
			if (sender.GetType() == typeof(Button))
			{
				// A WinForms button losing focus restores the default state of OK highlighted.
				SetOKCancelBtnColor(true, false);
				return;
			}

			// WPFボタンの場合
			if (sender.GetType() == typeof(System.Windows.Controls.Button))
			{
				// タイプ変換
				System.Windows.Controls.Button btnsender = (System.Windows.Controls.Button)sender;

				// 要素名チェック
				if (!btnsender.Name.Equals("WpfOkCanceklBtn"))
				{
					// A WPF button with any other element name also restores OK as the highlighted
					// button.
					SetOKCancelBtnColor(true, false);
					return;
				}

				// データコンテキスト取得
				WpfOkCancelButtonViewModel context = (WpfOkCancelButtonViewModel)btnsender.DataContext;

				// キー名によって処理
				if (context.KeyName.Equals("CANCEL"))
				{
					// Cancel losing focus hands the highlight back to OK. OK losing focus changes
					// nothing.
					SetOKCancelBtnColor(true, false);
				}
			}
		}

		//表示文字列の更新
		private void UpdateViewResourceString()
		{
			// Replaces captions with the strings for the current culture. It runs last in Shown,
			// so these strings are the ones left showing.
			Text = ResourceModule.gOption;
			OK_Button.Text = ResourceModule.gOKButton;
			Cancel_Button.Text = ResourceModule.gCancelButton;

			WpfOK_Button.SetProperty(ResourceModule.gOKButton);
			WpfCancel_Button.SetProperty(ResourceModule.gCancelButton);

			GroupBox1.Text = ResourceModule.gLanguageSetting;

			GroupBox2.Text = ResourceModule.gDataFormat;
			checkbox_ReplaceDecPoint.Text = ResourceModule.gReplaceDecimalPoint;

			GroupBox3.Text = ResourceModule.gRecipeFileOption;
			checkbox_ReloadLastProject.Text = ResourceModule.gReloadRecipeFileNextTime;

			// Overwrites entries by index, so it needs the 15 items Load added. Calling it before
			// Load would index past the two designer items and throw.
			combobox_CultureUI.Items[0] = ResourceModule.gCultureUI_enUS;
			combobox_CultureUI.Items[1] = ResourceModule.gCultureUI_jaJP;
			combobox_CultureUI.Items[2] = ResourceModule.gCultureUI_deDE;
			combobox_CultureUI.Items[3] = ResourceModule.gCultureUI_frFR;
			combobox_CultureUI.Items[4] = ResourceModule.gCultureUI_itIT;
			combobox_CultureUI.Items[5] = ResourceModule.gCultureUI_esES;
			combobox_CultureUI.Items[6] = ResourceModule.gCultureUI_trTR;
			combobox_CultureUI.Items[7] = ResourceModule.gCultureUI_csCZ;
			combobox_CultureUI.Items[8] = ResourceModule.gCultureUI_plPL;
			combobox_CultureUI.Items[9] = ResourceModule.gCultureUI_huHU;
			combobox_CultureUI.Items[10] = ResourceModule.gCultureUI_svSE;
			combobox_CultureUI.Items[11] = ResourceModule.gCultureUI_ruRU;
			combobox_CultureUI.Items[12] = ResourceModule.gCultureUI_koKR;
			combobox_CultureUI.Items[13] = ResourceModule.gCultureUI_zhCN;
			combobox_CultureUI.Items[14] = ResourceModule.gCultureUI_zhTW;

			this.LabelLoginSet.Text = ResourceModule.gOptLabelLogin;
			this.chkBox_Login.Text = ResourceModule.gOptChkBoxLogin;

			// The ITN combo box entries are not refreshed here; they keep the text added in Load.
			this.labelITNSet.Text = ResourceModule.gOptLabelITNHidMode;

		}
	}
}

/*
 * Lets the user pick one of the workbooks listed in CommonModule.m_WorkBookArray and choose to
 * overwrite it (save type 0) or save it as a copy (save type 1). Load resets the state and
 * highlights the WPF OK button. Shown applies culture resources, fills the combo box, restores the
 * last mode from CommonModule.m_nExportToExcelFileMethod and sets the texts. OK checks the USB
 * dongle, runs the main form's save for the chosen mode and, for a copy, also copies the
 * measurement log; the mode is written back and the dialog closes with OK only if every step
 * succeeds.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using itpak.WPFUserControl;
using itpak.Solronix;
using System.Windows.Controls;

namespace itpak
{
	//**********************************************************
	// 		[ SaveExcelBookDlg ]
	//	概	要：Excel出力先ブック選択ダイアログ
	//	更	新：2012.08.20
	//**********************************************************
	[Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public class SaveExcelBookDlg : System.Windows.Forms.Form
	{

		//Form は、コンポーネント一覧に後処理を実行するために dispose をオーバーライドします。
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			// The try/finally makes sure base.Dispose still runs if disposing the designer
			// components throws.
			try {
				if (disposing && components != null) {
					components.Dispose();
				}
			}
			finally {
				base.Dispose(disposing);
			}
		}

		//Windows フォーム デザイナで必要です。
		private System.ComponentModel.IContainer components;

		//メモ : 以下のプロシージャは Windows フォーム デザイナで必要です。
		//Windows フォーム デザイナを使用して変更できます。  
		//コード エディタを使って変更しないでください。
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SaveExcelBookDlg));
			this.OK_Button = new System.Windows.Forms.Button();
			this.Cancel_Button = new System.Windows.Forms.Button();
			this.label_ExcelBookList = new System.Windows.Forms.Label();
			this.MainUpPanal = new System.Windows.Forms.Panel();
			this.combobox_ExcelBookList = new itpak.ExComboBox();
			this.MainDownPanal = new System.Windows.Forms.Panel();
			this.groupbox_SaveType = new itpak.Solronix.ExGroupBox();
			this.radiobutton_SaveCopyAs = new System.Windows.Forms.RadioButton();
			this.radiobutton_OverWrite = new System.Windows.Forms.RadioButton();
			this.EleHostCancel_Button = new System.Windows.Forms.Integration.ElementHost();
			this.WpfCancel_Button = new itpak.WPFUserControl.WpfOkCancelButton();
			this.EleHostOK_Button = new System.Windows.Forms.Integration.ElementHost();
			this.WpfOK_Button = new itpak.WPFUserControl.WpfOkCancelButton();
			this.MainUpPanal.SuspendLayout();
			this.MainDownPanal.SuspendLayout();
			this.groupbox_SaveType.SuspendLayout();
			this.SuspendLayout();
			// 
			// OK_Button
			// 
			resources.ApplyResources(this.OK_Button, "OK_Button");
			this.OK_Button.Name = "OK_Button";
			this.OK_Button.TabStop = false;
			// 
			// Cancel_Button
			// 
			this.Cancel_Button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.Cancel_Button, "Cancel_Button");
			this.Cancel_Button.Name = "Cancel_Button";
			this.Cancel_Button.TabStop = false;
			// 
			// label_ExcelBookList
			// 
			resources.ApplyResources(this.label_ExcelBookList, "label_ExcelBookList");
			this.label_ExcelBookList.Name = "label_ExcelBookList";
			// 
			// MainUpPanal
			// 
			this.MainUpPanal.BackColor = System.Drawing.SystemColors.Window;
			this.MainUpPanal.Controls.Add(this.label_ExcelBookList);
			this.MainUpPanal.Controls.Add(this.combobox_ExcelBookList);
			resources.ApplyResources(this.MainUpPanal, "MainUpPanal");
			this.MainUpPanal.Name = "MainUpPanal";
			// 
			// combobox_ExcelBookList
			// 
			this.combobox_ExcelBookList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combobox_ExcelBookList.FormattingEnabled = true;
			resources.ApplyResources(this.combobox_ExcelBookList, "combobox_ExcelBookList");
			this.combobox_ExcelBookList.Name = "combobox_ExcelBookList";
			// 
			// MainDownPanal
			// 
			this.MainDownPanal.BackColor = System.Drawing.SystemColors.Window;
			this.MainDownPanal.Controls.Add(this.groupbox_SaveType);
			resources.ApplyResources(this.MainDownPanal, "MainDownPanal");
			this.MainDownPanal.Name = "MainDownPanal";
			// 
			// groupbox_SaveType
			// 
			this.groupbox_SaveType.BorderColor = System.Drawing.Color.Transparent;
			this.groupbox_SaveType.Controls.Add(this.radiobutton_SaveCopyAs);
			this.groupbox_SaveType.Controls.Add(this.radiobutton_OverWrite);
			resources.ApplyResources(this.groupbox_SaveType, "groupbox_SaveType");
			this.groupbox_SaveType.Name = "groupbox_SaveType";
			this.groupbox_SaveType.TabStop = false;
			// 
			// radiobutton_SaveCopyAs
			// 
			resources.ApplyResources(this.radiobutton_SaveCopyAs, "radiobutton_SaveCopyAs");
			this.radiobutton_SaveCopyAs.Name = "radiobutton_SaveCopyAs";
			this.radiobutton_SaveCopyAs.TabStop = true;
			this.radiobutton_SaveCopyAs.UseVisualStyleBackColor = true;
			// 
			// radiobutton_OverWrite
			// 
			resources.ApplyResources(this.radiobutton_OverWrite, "radiobutton_OverWrite");
			this.radiobutton_OverWrite.Name = "radiobutton_OverWrite";
			this.radiobutton_OverWrite.TabStop = true;
			this.radiobutton_OverWrite.UseVisualStyleBackColor = true;
			// 
			// EleHostCancel_Button
			// 
			resources.ApplyResources(this.EleHostCancel_Button, "EleHostCancel_Button");
			this.EleHostCancel_Button.Name = "EleHostCancel_Button";
			this.EleHostCancel_Button.Child = this.WpfCancel_Button;
			// 
			// EleHostOK_Button
			// 
			resources.ApplyResources(this.EleHostOK_Button, "EleHostOK_Button");
			this.EleHostOK_Button.Name = "EleHostOK_Button";
			this.EleHostOK_Button.Child = this.WpfOK_Button;
			// 
			// SaveExcelBookDlg
			// 
			this.AcceptButton = this.OK_Button;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(219)))), ((int)(((byte)(220)))));
			this.CancelButton = this.Cancel_Button;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.MainDownPanal);
			this.Controls.Add(this.EleHostCancel_Button);
			this.Controls.Add(this.EleHostOK_Button);
			this.Controls.Add(this.MainUpPanal);
			this.Controls.Add(this.Cancel_Button);
			this.Controls.Add(this.OK_Button);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SaveExcelBookDlg";
			this.ShowInTaskbar = false;
			this.MainUpPanal.ResumeLayout(false);
			this.MainUpPanal.PerformLayout();
			this.MainDownPanal.ResumeLayout(false);
			this.groupbox_SaveType.ResumeLayout(false);
			this.groupbox_SaveType.PerformLayout();
			this.ResumeLayout(false);

		}
		/// <summary>
		/// The WinForms OK and Cancel buttons are the form's AcceptButton and CancelButton, so
		/// Enter and Esc reach the same handlers that the WPF buttons in the element hosts call.
		/// </summary>
		private System.Windows.Forms.Button OK_Button;
        private System.Windows.Forms.Button Cancel_Button;
        private WpfOkCancelButton WpfOK_Button;
        private WpfOkCancelButton WpfCancel_Button;
		private ExComboBox combobox_ExcelBookList;
		private System.Windows.Forms.Label label_ExcelBookList;
		private ExGroupBox groupbox_SaveType;
		private System.Windows.Forms.RadioButton radiobutton_SaveCopyAs;
		private System.Windows.Forms.RadioButton radiobutton_OverWrite;
		private System.Windows.Forms.Panel MainUpPanal;
		private System.Windows.Forms.Integration.ElementHost EleHostOK_Button;
		private System.Windows.Forms.Integration.ElementHost EleHostCancel_Button;
		private System.Windows.Forms.Panel MainDownPanal;

		//**********************************************************
		// 		[ m_nSaveType ]
		//	概	要：Excelブック保存方法 (0:上書き保存, 1:別名保存)
		//	更	新：2012.08.20
		//**********************************************************
		private int m_nSaveType;

		//**********************************************************
		// 		[ SaveExcelBookDlg_Constructor ]
		//	概	要：コンストラクタ
		//	戻	値：なし
		//	引	数：なし
		//	更	新：2012.08.20
		//**********************************************************
		public SaveExcelBookDlg()
		{
			// These handlers fire only once the form is shown, after construction has finished, so
			// subscribing before InitializeComponent is fine.
			Load += SaveExcelBookDlg_Load;
			Shown += SaveExcelBookDlg_Shown;

			// この呼び出しは、Windows フォーム デザイナで必要です。
			InitializeComponent();

			// InitializeComponent() 呼び出しの後で初期化を追加します
			OK_Button.Click += OK_Button_Click;
			Cancel_Button.Click += Cancel_Button_Click;
            // Each WPF button is given the same handler delegate as its WinForms twin, so either
            // path runs identical OK or Cancel logic.
            WpfOK_Button.g_clickDelegate = OK_Button_Click;
            WpfCancel_Button.g_clickDelegate = Cancel_Button_Click;
            WpfOK_Button.g_getFocusDelgate = GetForcus;
            WpfOK_Button.g_getLostFocusDelgate = LostForcus;
            // GetForcus and LostForcus check the WPF button view model's KeyName against "CANCEL",
            // and these are the names passed here.
            WpfOK_Button.SetKeyName("OK");
            WpfCancel_Button.g_getFocusDelgate = GetForcus;
            WpfCancel_Button.g_getLostFocusDelgate = LostForcus;
            WpfCancel_Button.SetKeyName("CANCEL");
            // The radio Click handlers keep m_nSaveType in step with whichever button is checked.
            radiobutton_SaveCopyAs.Click += radiobutton_SaveCopyAs_Click;
			radiobutton_OverWrite.Click += radiobutton_OverWrite_Click;

		}

		//**********************************************************
		// 		[ OK_Button_Click ]
		//	概	要：ＯＫボタンクリックイベント
		//	戻	値：なし
		//	引	数：なし
		//	更	新：2012.08.20
		//**********************************************************
		private void OK_Button_Click(System.Object sender, System.EventArgs e)
		{
			SaveFileDialog saveFileDialog1;

			//ドングルオブジェクト生存確認
			if (!CommonModule.CheckUSBDongle(this)) {
				return;
			}

			//ファイル保存先指定ダイアログ用変数
			saveFileDialog1 = new SaveFileDialog ();

			//Excelブック上書き保存
			if (m_nSaveType == 0) {
				//「指定帳票に表示されている結果の内容を帳票に追加しますか?」
				if(!CommonModule.FormMain.SaveExcelBook (Microsoft.VisualBasic.CompilerServices.Conversions.ToString (combobox_ExcelBookList.SelectedItem))){
					// If the overwrite is refused or fails, the dialog stays open.
					return;
				}
			//Excelブック別名保存
			}else if(m_nSaveType == 1){
				saveFileDialog1.InitialDirectory = CommonModule.m_strLastExcelPath;

				// The ".xls" default is replaced at once by the selected name's extension, which
				// may be empty.
				string extension = ".xls";
				extension = System.IO.Path.GetExtension(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(combobox_ExcelBookList.SelectedItem));
				// Extensions are compared case-insensitively. For example, "Book1.XLSX" yields
				// ".XLSX" and gets the .xlsx filter. An unknown or missing extension falls back to
				// the .xls filter, so the copy keeps the source's format.
				if (string.Compare(extension, ".xls", true) == 0)
				{
					saveFileDialog1.Filter = ResourceModule.gExcel2003FileFilter + "(*.xls)|*.xls";
				}
				else if (string.Compare(extension, ".xlsx", true) == 0)
				{
					saveFileDialog1.Filter = ResourceModule.gExcel2007FileFilter + "(*.xlsx)|*.xlsx";
				}
				else if (string.Compare(extension, ".xlsm", true) == 0)
				{
					saveFileDialog1.Filter = ResourceModule.gExcel2007MacroEnabledFileFilter + "(*.xlsm)|*.xlsm";
				}
				else if (string.Compare(extension, ".xlsb", true) == 0)
				{
					saveFileDialog1.Filter = ResourceModule.gExcel2007BinaryFileFilter + "(*.xlsb)|*.xlsb";
				}
				else
				{
					saveFileDialog1.Filter = ResourceModule.gExcel2003FileFilter + "(*.xls)|*.xls";
				}
				// Each branch builds exactly one filter, so index 1 selects it. RestoreDirectory
				// puts the process's current directory back after the dialog closes.
				saveFileDialog1.FilterIndex = 1;
				saveFileDialog1.RestoreDirectory = true;
				if (saveFileDialog1.ShowDialog(this) == System.Windows.Forms.DialogResult.OK){
					string sOldFileName = Microsoft.VisualBasic.CompilerServices.Conversions.ToString (combobox_ExcelBookList.SelectedItem);
					// sOldFileName is the book name exactly as it appears in the combo box, and
					// the same string is looked up in m_WorkBookArray below.
					if(!CommonModule.FormMain.SaveCopyAsExcelBook(sOldFileName, saveFileDialog1.FileName)){
						return;
					}

					// The task-name array is indexed by the selected book's position in
					// m_WorkBookArray, because duplicate book names are skipped when the combo is
					// filled and combo positions can differ from m_WorkTaskNameArray positions.
					string from = Solronix.FormGuidanceHelper.AddTaskName(CommonModule.m_WorkTaskNameArray[Array.IndexOf(CommonModule.m_WorkBookArray, sOldFileName)], sOldFileName);
					// The log is copied from the task-qualified source name to the new file path.
					// On failure an error naming Solronix.MeasureLog.ErrLogFileName is shown and
					// the dialog stays open, even though the workbook copy has already been saved.
					if (Solronix.MeasureLog.Copy(from, saveFileDialog1.FileName, Solronix.MeasureLog.OPE_TYPE.SAVE_EXCEL) == false)
					{
						CommonModule.DisplayError(
							this, string.Format(ResourceModule.gErrMessage17, Solronix.MeasureLog.ErrLogFileName),
							ResourceModule.gCaption1);
						return;
					}
				//Excelブックキャンセル
				}else{
					// Cancelling the file dialog returns to this dialog without closing it.
					return;
				}
			}

			// The mode is stored only after a successful save, so the next Shown preselects it. If
			// m_nSaveType is neither 0 nor 1, neither branch runs and the dialog closes with OK
			// without saving.
			CommonModule.m_nExportToExcelFileMethod = m_nSaveType;
			DialogResult = System.Windows.Forms.DialogResult.OK; //OK
			Close ();

		}

		//**********************************************************
		// 		[ Cancel_Button_Click ]
		//	概	要：キャンセルボタンクリックイベント
		//	戻	値：なし
		//	引	数：なし
		//	更	新：2012.08.20
		//**********************************************************
		private void Cancel_Button_Click(System.Object sender, System.EventArgs e)
		{

			// Closing with Cancel leaves CommonModule.m_nExportToExcelFileMethod unchanged.
			DialogResult = System.Windows.Forms.DialogResult.Cancel; //Cancel
			Close ();

		}

		//**********************************************************
		// 		[ SaveExcelBookDlg_Load ]
		//	概	要：ロードイベント
		//	戻	値：なし
		//	引	数：なし
		//	更	新：2012.08.20
		//**********************************************************
		private void SaveExcelBookDlg_Load(System.Object sender, System.EventArgs e)
		{
			// Load clears the list and defaults to overwrite. Shown then refills the list and may
			// replace the mode with the stored one.
			combobox_ExcelBookList.Items.Clear();
			m_nSaveType = 0;
            // The OK button starts highlighted as the default choice.
            SetOKCancelBtnColor(true, false);
		}

		//**********************************************************
		// 		[ InitSaveExcelBookDlgControl ]
		//	概	要：各コントロール表示内容セット
		//	戻	値：なし
		//	引	数：なし
		//	更	新：2012.08.20
		//**********************************************************
		private void InitSaveExcelBookDlgControl()
		{
			int nIndex;

			combobox_ExcelBookList.Items.Clear();
			// UBound on dimension 1 is the last index, so every entry is visited. A name already
			// in the combo box is skipped, so for ["A.xls","B.xls","A.xls"] only two items are
			// added.
			for(nIndex = 0; nIndex <= Microsoft.VisualBasic.Information.UBound(CommonModule.m_WorkBookArray,1); nIndex ++){
				if(combobox_ExcelBookList.FindStringExact(CommonModule.m_WorkBookArray[nIndex]) == -1){
					combobox_ExcelBookList.Items.Add(CommonModule.m_WorkBookArray[nIndex]);
				}
			}

			// This needs m_WorkBookArray to give at least one item; on an empty list, setting
			// index 0 throws.
			combobox_ExcelBookList.SelectedIndex=0;
			m_nSaveType = CommonModule.m_nExportToExcelFileMethod;
			// A stored value other than 0 or 1 becomes m_nSaveType, but both radio buttons are
			// left as they were.
			switch (m_nSaveType){
				case 0:
					radiobutton_OverWrite.Checked = true;
					radiobutton_SaveCopyAs.Checked = false;
					break;
				case 1:
					radiobutton_OverWrite.Checked = false;
					radiobutton_SaveCopyAs.Checked = true;
					break;
			}
		}

		//**********************************************************
		// 		[ SaveExcelBookDlg_Shown ]
		//	概	要：ダイアログ表示イベント
		//	戻	値：なし
		//	引	数：なし
		//	更	新：2012.08.20
		//**********************************************************
		private void SaveExcelBookDlg_Shown(System.Object sender, System.EventArgs e)
		{
			//'「Excel出力先ブック選択」
			ComponentResourceManager resources =  new System.ComponentModel.ComponentResourceManager(typeof(SaveExcelBookDlg));

			// UpdateViewResourceString runs after this, so its texts are the ones that remain on
			// the controls it sets.
			CommonModule.FormMain.UpdateControlCultureUI(this, resources);

			InitSaveExcelBookDlgControl();
			UpdateViewResourceString();

			//「Excel出力先ブック選択」
			Activate ();

		}
		/// <summary>
		/// Both radio buttons are set explicitly, so the checked state and m_nSaveType always
		/// change together.
		/// </summary>
		private void radiobutton_OverWrite_Click(object sender, System.EventArgs e)
		{
			m_nSaveType = 0;
			radiobutton_OverWrite.Checked = true;
			radiobutton_SaveCopyAs.Checked = false;
		}
		private void radiobutton_SaveCopyAs_Click(object sender, System.EventArgs e)
		{
			m_nSaveType = 1;
			radiobutton_OverWrite.Checked = false;
			radiobutton_SaveCopyAs.Checked = true;
		}

		//**********************************************************
		// 		[ UpdateViewResourceString ]
		//	概	要：各コントロールのテキスト設定
		//	戻	値：なし
		//	引	数：なし
		//	更	新：2012.08.20
		//**********************************************************
		private void UpdateViewResourceString()
		{
			// Labels get a trailing " :" appended; the button texts are also pushed into the WPF
			// buttons through SetProperty.
			Text = ResourceModule.gExportExcelFile;
			OK_Button.Text = ResourceModule.gOKButton;
			Cancel_Button.Text = ResourceModule.gCancelButton;
            WpfOK_Button.SetProperty(ResourceModule.gOKButton);
            WpfCancel_Button.SetProperty(ResourceModule.gCancelButton);
			label_ExcelBookList.Text = ResourceModule.gBookSelect + " :";
			groupbox_SaveType.Text = ResourceModule.gSaveMethod + " :";
			radiobutton_SaveCopyAs.Text = ResourceModule.gSaveCopyAs;
			radiobutton_OverWrite.Text = ResourceModule.gOverWrite;
		}

        /// <summary>
        /// Each flag independently picks the highlight or the normal colour for one WPF button.
        /// (true, false) marks OK as selected.
        /// </summary>
        private void SetOKCancelBtnColor(bool ok, bool cancel)
        {
            if (ok)
            {
                WpfOK_Button.SetSelectColor();
            }
            else
            {
                WpfOK_Button.SetNormalColor();
            }

            if (cancel)
            {
                WpfCancel_Button.SetSelectColor();
            }
            else
            {
                WpfCancel_Button.SetNormalColor();
            }
        }

        /// <summary>
        /// Types are matched exactly, so subclasses of either Button type are ignored. A WinForms
        /// button clears both highlights. A WPF button named "WpfOkCanceklBtn" highlights Cancel
        /// only when its KeyName is "CANCEL", and otherwise changes nothing. Any other WPF button
        /// clears both highlights.
        /// </summary>
        private void GetForcus(Object sender, EventArgs e)
        {
            if (sender.GetType() == typeof(System.Windows.Forms.Button))
            {
                SetOKCancelBtnColor(false, false);
            }
            else if (sender.GetType() == typeof(System.Windows.Controls.Button))
            {
                System.Windows.Controls.Button btn = (System.Windows.Controls.Button)sender;
                if (btn.Name.Equals("WpfOkCanceklBtn"))
                {
                    if (((WpfOkCancelButtonViewModel)btn.DataContext).KeyName.Equals("CANCEL"))
                    {
                        SetOKCancelBtnColor(false, true);
                    }
                }
                else
                {
                    SetOKCancelBtnColor(false, false);
                }

            }
        }

        /// <summary>
        /// This mirrors GetForcus and puts the highlight back on OK in each handled case, except a
        /// "WpfOkCanceklBtn" button whose KeyName is not "CANCEL", which changes nothing.
        /// </summary>
        private void LostForcus(Object sender, EventArgs e)
        {
            if (sender.GetType() == typeof(System.Windows.Forms.Button))
            {
                SetOKCancelBtnColor(true, false);
            }
            else if (sender.GetType() == typeof(System.Windows.Controls.Button))
            {
                System.Windows.Controls.Button btn = (System.Windows.Controls.Button)sender;
                if (btn.Name.Equals("WpfOkCanceklBtn"))
                {
                    if (((WpfOkCancelButtonViewModel)btn.DataContext).KeyName.Equals("CANCEL"))
                    {
                        SetOKCancelBtnColor(true, false);
                    }
                }
                else
                {
                    SetOKCancelBtnColor(true, false);
                }

            }
        }
	}
}

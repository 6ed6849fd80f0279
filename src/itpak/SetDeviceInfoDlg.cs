/*
 * Edits the name and device number of one entry in the shared array
 * CommonModule.m_tempVCPITDevicesInfo. The caller sets the entry index with SetDeviceInfoIndex
 * before showing the dialog. The Shown handler copies the entry into the controls and saves and
 * blanks its DeviceID. OK checks the new number against every entry, then writes it back; Cancel
 * puts the saved number back. Focus callbacks from the buttons switch which WPF button is drawn as
 * selected.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using itpak.WPFUserControl;
using Microsoft.VisualBasic;

namespace itpak
{
    partial class SetDeviceInfodlg
    {
        /// <summary>
        /// Index into CommonModule.m_tempVCPITDevicesInfo; it stays 0 unless SetDeviceInfoIndex is
        /// called before Shown fires.
        /// </summary>
        private int m_deviceIndex;

        /// <summary>
        /// DeviceID of the entry as it was when the dialog was shown; Cancel writes it back because
        /// Shown blanks the entry's own ID.
        /// </summary>
        private string m_prevDeviceID;

        public SetDeviceInfodlg()
        {
            this.Shown += this.SetDeviceInfodlg_Shown;
            this.InitializeComponent();
            this.OK_Button.Click += this.OK_Button_Click;
            this.Cancel_Button.Click += this.Cancel_Button_Click;
            // The WPF buttons in the ElementHosts call the same click handlers as the WinForms
            // buttons, so both paths save or restore the same way.
            this.WpfOK_Button.g_clickDelegate = OK_Button_Click;
            this.WpfCancel_Button.g_clickDelegate = Cancel_Button_Click;
            this.WpfOK_Button.g_getFocusDelgate = GetForcus;
            this.WpfOK_Button.g_getLostFocusDelgate = LostForcus;
            // GetForcus compares these key names with the view model's KeyName to tell the two WPF
            // buttons apart.
            this.WpfOK_Button.SetKeyName("OK");
            this.WpfCancel_Button.g_getFocusDelgate = GetForcus;
            this.WpfCancel_Button.g_getLostFocusDelgate = LostForcus;
            this.WpfCancel_Button.SetKeyName("CANCEL");
            this.textbox_DeviceNumber.TextChanged += new System.EventHandler(this.textbox_DeviceNumber_TextChanged);
        }

        private void OK_Button_Click(object sender, EventArgs e)
        {
            // ハードウェアキー対応
            if (!CommonModule.CheckUSBDongle(this))
            {
                // With no dongle, nothing is saved and the dialog stays open.
                return;
            }

            // ﾃﾞﾊﾞｲｽ番号は必須。
            if (string.IsNullOrEmpty(this.textbox_DeviceNumber.Text))
            {
                CommonModule.DisplayError(this, ResourceModule.gMessage1, ResourceModule.gCaption1);
                this.textbox_DeviceNumber.Focus();
                return;
            }

            bool deviceIDCheckFlg = default;                                         // ﾃﾞﾊﾞｲｽ番号既存ﾁｪｯｸﾌﾗｸﾞ
            deviceIDCheckFlg = false;
            // Checks every entry, including the one being edited. Its own ID was blanked in Shown,
            // so it can only match numbers held by other devices. For example, with IDs "1" and
            // "2" and index 1 being edited, entering "2" passes and "1" is rejected.
            for (int i = 0, loopTo = Information.UBound(CommonModule.m_tempVCPITDevicesInfo, 1); i <= loopTo; i++)    // ﾃﾞﾊﾞｲｽ情報ﾃﾞｨｸｼｮﾅﾘから入力されたﾃﾞﾊﾞｲｽ番号を検索
            {
                // A null DeviceID is compared as "" so it never matches the non-empty text checked
                // above.
                if ((CommonModule.m_tempVCPITDevicesInfo[i].DeviceID ?? "") == (this.textbox_DeviceNumber.Text ?? ""))
                {
                    deviceIDCheckFlg = true;
                    break;
                }
            }
            if (deviceIDCheckFlg == true)
            {
                CommonModule.DisplayError(this, ResourceModule.gMessage28, ResourceModule.gCaption1);
                return;
            }
            // Only DeviceID and Name are written; the serial, type and port shown in the labels
            // are left as they were.
            CommonModule.m_tempVCPITDevicesInfo[this.m_deviceIndex].DeviceID = this.textbox_DeviceNumber.Text;
            CommonModule.m_tempVCPITDevicesInfo[this.m_deviceIndex].Name = this.textbox_DeviceName.Text;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void Cancel_Button_Click(object sender, EventArgs e)
        {
            // Restores the ID that Shown blanked; without this, Cancel would leave the entry with
            // an empty DeviceID.
            CommonModule.m_tempVCPITDevicesInfo[this.m_deviceIndex].DeviceID = this.m_prevDeviceID;
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        // 設定
        public void SetDeviceInfoIndex(int nIndex)
        {
            this.m_deviceIndex = nIndex;
        }

        private void SetDeviceInfodlg_Shown(object sender, EventArgs e)
        {
            // リソース文字列の適用(リソースﾌｧｲﾙ名, Assembly情報+Namespace)
            System.ComponentModel.ComponentResourceManager viewResources = new System.ComponentModel.ComponentResourceManager(typeof(SetDeviceInfodlg));
            CommonModule.FormMain.UpdateControlCultureUI(this, viewResources);
            // The ID is blanked right after it is saved so that OK's duplicate search does not
            // reject the device's unchanged number.
            this.m_prevDeviceID = CommonModule.m_tempVCPITDevicesInfo[this.m_deviceIndex].DeviceID;
            if (string.IsNullOrEmpty(CommonModule.m_tempVCPITDevicesInfo[this.m_deviceIndex].DeviceID) == true)
            {
                this.textbox_DeviceNumber.Text = "";
            }
            else
            {
                this.textbox_DeviceNumber.Text = this.m_prevDeviceID;
                CommonModule.m_tempVCPITDevicesInfo[this.m_deviceIndex].DeviceID = "";
            }
            this.textbox_DeviceName.Text = CommonModule.m_tempVCPITDevicesInfo[this.m_deviceIndex].Name;
            this.label_Serial.Text = CommonModule.m_tempVCPITDevicesInfo[this.m_deviceIndex].SerialNo;
            this.label_Type.Text = CommonModule.m_tempVCPITDevicesInfo[this.m_deviceIndex].Type;
            this.label_CommPort.Text = CommonModule.m_tempVCPITDevicesInfo[this.m_deviceIndex].ComPort;
            UpdateViewResourceString();
            // The device number can be edited only while the main form's
            // radiobutton_ExcelInputProcess is enabled.
            this.textbox_DeviceNumber.Enabled = CommonModule.FormMain.radiobutton_ExcelInputProcess.Enabled;
            // The OK button starts out drawn as selected.
            SetOKCancelBtnColor(true, false);
            Activate();
        }

        /// <summary>
        /// Drops every character whose code is outside 32–127, keeping only 8. For example, "AB"
        /// plus a kana plus "C" becomes "ABC".
        /// </summary>
        private void textbox_DeviceNumber_TextChanged(object sender, EventArgs e)
        {
            StringBuilder newText = new StringBuilder(this.Text.Length);
            string text = this.textbox_DeviceNumber.Text;

            for (int i = 0, loopTo = text.Length - 1; i <= loopTo; i++)
            {
                char item = text[i];
                if ((Strings.Asc(item) > 31 & Strings.Asc(item) < 128) | Strings.Asc(item) == 8)
                {
                    newText.Append(item);
                }
            }
            // Text is rewritten only when something was dropped. Setting it raises TextChanged
            // again, but that pass finds nothing to remove and stops here.
            if ((this.textbox_DeviceNumber.TextLength) != (newText.Length))
            {
                // データを消す前のカーソル位置を退避
                int iSelectStart = this.textbox_DeviceNumber.SelectionStart;
                // The selection is saved before the text is replaced because setting Text moves
                // the caret to the start.
                int iSelectLen = this.textbox_DeviceNumber.SelectionLength;
                this.textbox_DeviceNumber.Text = newText.ToString();
                // カーソル位置が存在する場合再セット
                if (iSelectStart >= 0 & iSelectLen >= 0)
                {
                    this.textbox_DeviceNumber.SelectionStart = iSelectStart;
                    this.textbox_DeviceNumber.SelectionLength = iSelectLen;
                }
            }
        }

        private void UpdateViewResourceString()
        {
            Text = ResourceModule.gToolInfoSetup;
            OK_Button.Text = ResourceModule.gOKButton;
            Cancel_Button.Text = ResourceModule.gCancelButton;
            WpfOK_Button.SetProperty(ResourceModule.gOKButton);
            WpfCancel_Button.SetProperty(ResourceModule.gCancelButton);

            GroupBox1.Text = ResourceModule.gToolInfo;
            // Each caption gets a " :" suffix after the localized resource text.
            Label6.Text = ResourceModule.gComPortNumber + " :";
            Label4.Text = ResourceModule.gToolType + " :";
            Label1.Text = ResourceModule.gToolSerialNo + " :";
            Label7.Text = ResourceModule.gToolNameSetting + " :";
            Label2.Text = ResourceModule.gToolNo + " :";
        }

        /// <summary>
        /// Each flag picks the select color (true) or normal color (false) for one WPF button.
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
        /// Focus on a WinForms button, or on a WPF button not named "WpfOkCanceklBtn", clears both
        /// highlights. Focus on the named button whose KeyName is "CANCEL" highlights Cancel only.
        /// The sender's type must match exactly.
        /// </summary>
        private void GetForcus(object sender, EventArgs e)
        {
            if (sender.GetType() == typeof(System.Windows.Forms.Button))
            {
                SetOKCancelBtnColor(false, false);
            }
            else if (sender.GetType() == typeof(System.Windows.Controls.Button))
            {
                var oKCancelButton = (System.Windows.Controls.Button)sender;
                if (!oKCancelButton.Name.Equals("WpfOkCanceklBtn"))
                {
                    SetOKCancelBtnColor(false, false);
                }
                else if (((itpak.WPFUserControl.WpfOkCancelButtonViewModel)oKCancelButton.DataContext).KeyName.Equals("CANCEL"))
                {
                    SetOKCancelBtnColor(false, true);
                }
            }
        }

        /// <summary>
        /// Each case it handles puts the highlight back on OK alone, which is the state set in
        /// Shown.
        /// </summary>
        private void LostForcus(object sender, EventArgs e)
        {
            if (sender.GetType() == typeof(System.Windows.Forms.Button))
            {
                SetOKCancelBtnColor(true, false);
            }
            else if (sender.GetType() == typeof(System.Windows.Controls.Button))
            {
                var oKCancelButton = (System.Windows.Controls.Button)sender;
                if (!oKCancelButton.Name.Equals("WpfOkCanceklBtn"))
                {
                    SetOKCancelBtnColor(true, false);
                }
                else if (((itpak.WPFUserControl.WpfOkCancelButtonViewModel)oKCancelButton.DataContext).KeyName.Equals("CANCEL"))
                {
                    SetOKCancelBtnColor(true, false);
                }
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace itpak
{
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public class SetFSWInputdlg : System.Windows.Forms.Form
    {
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                    components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private IContainer components;
        private System.Windows.Forms.Button OK_Button;
        private System.Windows.Forms.Button Cancel_Button;
        private itpak.WPFUserControl.WpfOkCancelButton WpfOK_Button;
        private itpak.WPFUserControl.WpfOkCancelButton WpfCancel_Button;
        private itpak.ExComboBox combobox_SelectFSWInput;
        private System.Windows.Forms.TextBox textbox_Comment;
        private System.Windows.Forms.Label label_SelectFSW;
        private itpak.Solronix.ExGroupBox GroupBox1;
        private System.Windows.Forms.Label label_COMPort;
        private System.Windows.Forms.Label label_COMPortRes;
        private System.Windows.Forms.Label label_Type;
        private System.Windows.Forms.Label label_TypeRes;
        private System.Windows.Forms.Label label_SerialNo;
        private System.Windows.Forms.Label label_SerialNoRes;
        private System.Windows.Forms.Label label_Comment;
        private System.Windows.Forms.Panel MainPanel;
        private System.Windows.Forms.Integration.ElementHost EleHostOK_Button;
        private System.Windows.Forms.Integration.ElementHost EleHostCancel_Button;

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(SetFSWInputdlg));
            this.textbox_Comment = new System.Windows.Forms.TextBox();
            this.label_SelectFSW = new System.Windows.Forms.Label();
            this.OK_Button = new System.Windows.Forms.Button();
            this.Cancel_Button = new System.Windows.Forms.Button();
            this.label_Comment = new System.Windows.Forms.Label();
            this.MainPanel = new System.Windows.Forms.Panel();
            this.combobox_SelectFSWInput = new itpak.ExComboBox();
            this.GroupBox1 = new itpak.Solronix.ExGroupBox();
            this.label_COMPort = new System.Windows.Forms.Label();
            this.label_COMPortRes = new System.Windows.Forms.Label();
            this.label_Type = new System.Windows.Forms.Label();
            this.label_TypeRes = new System.Windows.Forms.Label();
            this.label_SerialNo = new System.Windows.Forms.Label();
            this.label_SerialNoRes = new System.Windows.Forms.Label();
            this.EleHostCancel_Button = new System.Windows.Forms.Integration.ElementHost();
            this.WpfCancel_Button = new itpak.WPFUserControl.WpfOkCancelButton();
            this.EleHostOK_Button = new System.Windows.Forms.Integration.ElementHost();
            this.WpfOK_Button = new itpak.WPFUserControl.WpfOkCancelButton();
            this.MainPanel.SuspendLayout();
            this.GroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // textbox_Comment
            // 
            resources.ApplyResources(this.textbox_Comment, "textbox_Comment");
            this.textbox_Comment.Name = "textbox_Comment";
            // 
            // label_SelectFSW
            // 
            resources.ApplyResources(this.label_SelectFSW, "label_SelectFSW");
            this.label_SelectFSW.Name = "label_SelectFSW";
            // 
            // OK_Button
            // 
            resources.ApplyResources(this.OK_Button, "OK_Button");
            this.OK_Button.Name = "OK_Button";
            // 
            // Cancel_Button
            // 
            this.Cancel_Button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.Cancel_Button, "Cancel_Button");
            this.Cancel_Button.Name = "Cancel_Button";
            // 
            // label_Comment
            // 
            resources.ApplyResources(this.label_Comment, "label_Comment");
            this.label_Comment.Name = "label_Comment";
            // 
            // MainPanel
            // 
            this.MainPanel.BackColor = System.Drawing.SystemColors.Window;
            this.MainPanel.Controls.Add(this.label_SelectFSW);
            this.MainPanel.Controls.Add(this.textbox_Comment);
            this.MainPanel.Controls.Add(this.label_Comment);
            this.MainPanel.Controls.Add(this.combobox_SelectFSWInput);
            this.MainPanel.Controls.Add(this.GroupBox1);
            resources.ApplyResources(this.MainPanel, "MainPanel");
            this.MainPanel.Name = "MainPanel";
            // 
            // combobox_SelectFSWInput
            // 
            this.combobox_SelectFSWInput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combobox_SelectFSWInput.FormattingEnabled = true;
            this.combobox_SelectFSWInput.Items.AddRange(new object[] { resources.GetString("combobox_SelectFSWInput.Items"), resources.GetString("combobox_SelectFSWInput.Items1") });
            resources.ApplyResources(this.combobox_SelectFSWInput, "combobox_SelectFSWInput");
            this.combobox_SelectFSWInput.Name = "combobox_SelectFSWInput";
            // 
            // GroupBox1
            // 
            this.GroupBox1.BorderColor = System.Drawing.Color.Transparent;
            this.GroupBox1.Controls.Add(this.label_COMPort);
            this.GroupBox1.Controls.Add(this.label_COMPortRes);
            this.GroupBox1.Controls.Add(this.label_Type);
            this.GroupBox1.Controls.Add(this.label_TypeRes);
            this.GroupBox1.Controls.Add(this.label_SerialNo);
            this.GroupBox1.Controls.Add(this.label_SerialNoRes);
            resources.ApplyResources(this.GroupBox1, "GroupBox1");
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.TabStop = false;
            // 
            // label_COMPort
            // 
            this.label_COMPort.BackColor = System.Drawing.Color.FromArgb(238, 238, 239);
            resources.ApplyResources(this.label_COMPort, "label_COMPort");
            this.label_COMPort.Name = "label_COMPort";
            // 
            // label_COMPortRes
            // 
            resources.ApplyResources(this.label_COMPortRes, "label_COMPortRes");
            this.label_COMPortRes.Name = "label_COMPortRes";
            // 
            // label_Type
            // 
            this.label_Type.BackColor = System.Drawing.Color.FromArgb(238, 238, 239);
            resources.ApplyResources(this.label_Type, "label_Type");
            this.label_Type.Name = "label_Type";
            // 
            // label_TypeRes
            // 
            resources.ApplyResources(this.label_TypeRes, "label_TypeRes");
            this.label_TypeRes.Name = "label_TypeRes";
            // 
            // label_SerialNo
            // 
            this.label_SerialNo.BackColor = System.Drawing.Color.FromArgb(238, 238, 239);
            resources.ApplyResources(this.label_SerialNo, "label_SerialNo");
            this.label_SerialNo.Name = "label_SerialNo";
            // 
            // label_SerialNoRes
            // 
            resources.ApplyResources(this.label_SerialNoRes, "label_SerialNoRes");
            this.label_SerialNoRes.Name = "label_SerialNoRes";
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
            // SetFSWInputdlg
            // 
            this.AcceptButton = this.OK_Button;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(219, 219, 220);
            this.CancelButton = this.Cancel_Button;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.EleHostCancel_Button);
            this.Controls.Add(this.EleHostOK_Button);
            this.Controls.Add(this.MainPanel);
            this.Controls.Add(this.Cancel_Button);
            this.Controls.Add(this.OK_Button);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetFSWInputdlg";
            this.ShowInTaskbar = false;
            this.MainPanel.ResumeLayout(false);
            this.MainPanel.PerformLayout();
            this.GroupBox1.ResumeLayout(false);
            this.GroupBox1.PerformLayout();
            this.ResumeLayout(false);
        }


        public SetFSWInputdlg()
        {
            this.Load += SetFSWInputdlg_Load;
            this.Shown += SetFSWInputdlg_Shown;
            InitializeComponent();
            OK_Button.Click += OK_Button_Click;
            Cancel_Button.Click += Cancel_Button_Click;
            WpfOK_Button.g_clickDelegate = OK_Button_Click;
            WpfCancel_Button.g_clickDelegate = Cancel_Button_Click;
            WpfOK_Button.g_getFocusDelgate = GetForcus;
            WpfOK_Button.g_getLostFocusDelgate = LostForcus;
            WpfOK_Button.SetKeyName("OK");
            WpfCancel_Button.g_getFocusDelgate = GetForcus;
            WpfCancel_Button.g_getLostFocusDelgate = LostForcus;
            WpfCancel_Button.SetKeyName("CANCEL");
            combobox_SelectFSWInput.SelectedIndexChanged += combobox_SelectFSW_SelectedIndexChanged;
            textbox_Comment.TextChanged += textbox_Comment_TextChanged;
        }

        private List<CommonModule.USBIT_DATA> m_fSWInputDeviceInfo = new List<CommonModule.USBIT_DATA>();
        private bool m_bDataEdit;
        private int m_nDataEditIndex;

        public void SetFSWInputEditMode(bool bEdit, int nIndex)
        {
            m_bDataEdit = bEdit;
            m_nDataEditIndex = nIndex;
        }

        private void OK_Button_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(textbox_Comment.Text))
            {
                textbox_Comment.Focus();
                CommonModule.DisplayError(this,ResourceModule.gMessage78, ResourceModule.gCaption1);
                return;
            }

            int Index = combobox_SelectFSWInput.SelectedIndex;
            if (Index < 0)
                return;
            for (int i = 0, loopTo = Information.UBound(CommonModule.m_sTempFSWComPortArray, 1); i <= loopTo; i++)
            {
                if ((m_fSWInputDeviceInfo[Index].DeviceID ?? "") == (CommonModule.m_sTempFSWComPortArray[i].DeviceID ?? ""))
                    CommonModule.m_sTempFSWComPortArray[i].Used = true;
            }

            var data = new CommonModule.FSWTEXTFUNCTION_LIST();
            data.FSWID = m_fSWInputDeviceInfo[Index].DeviceID;
            data.FSWTextData = textbox_Comment.Text;
            data.SerialNo = m_fSWInputDeviceInfo[Index].SerialNo;
            data.Type = m_fSWInputDeviceInfo[Index].Type;
            data.ComPort = m_fSWInputDeviceInfo[Index].ComPort;
            if (m_bDataEdit)
            {
                CommonModule.m_FSWInputFunctionInfo.RemoveAt(m_nDataEditIndex);
                CommonModule.m_FSWInputFunctionInfo.Insert(m_nDataEditIndex, data);
            }
            else
            {
                CommonModule.m_FSWInputFunctionInfo.Add(data);
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        private void Cancel_Button_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void SetFSWInputdlg_Load(object sender, EventArgs e)
        {
            combobox_SelectFSWInput.Items.Clear();
            m_fSWInputDeviceInfo.Clear();
            SetOKCancelBtnColor(true, false);
        }

        private void InitDeviceSettingdlgControl()
        {
            m_fSWInputDeviceInfo.Clear();
            combobox_SelectFSWInput.Items.Clear();
            for (int i = 0, loopTo = Information.UBound(CommonModule.m_sTempFSWComPortArray, 1); i <= loopTo; i++)
            {
                if (CommonModule.m_sTempFSWComPortArray[i].Enabled && !CommonModule.m_sTempFSWComPortArray[i].Used)
                {
                    var data = new CommonModule.USBIT_DATA();
                    data.DeviceID = CommonModule.m_sTempFSWComPortArray[i].DeviceID;
                    data.SerialNo = CommonModule.m_sTempFSWComPortArray[i].SerialNo;
                    data.Type = CommonModule.m_sTempFSWComPortArray[i].Type;
                    data.ComPort = CommonModule.m_sTempFSWComPortArray[i].ComPort;
                    data.Enabled = CommonModule.m_sTempFSWComPortArray[i].Enabled;
                    m_fSWInputDeviceInfo.Add(data);
                }
            }

            for (int i = 0, loopTo1 = m_fSWInputDeviceInfo.Count - 1; i <= loopTo1; i++)
            {
                string DeviceID = m_fSWInputDeviceInfo[i].DeviceID;
                combobox_SelectFSWInput.Items.Add(DeviceID);
            }

            if (combobox_SelectFSWInput.Items.Count > 0)
            {
                combobox_SelectFSWInput.SelectedIndex = 0;
                label_SerialNo.Text = m_fSWInputDeviceInfo[0].SerialNo;
                label_Type.Text = m_fSWInputDeviceInfo[0].Type;
                label_COMPort.Text = m_fSWInputDeviceInfo[0].ComPort;
            }

            textbox_Comment.Text = "";
        }

        private void EditDeviceSettingdlgControl()
        {
            m_fSWInputDeviceInfo.Clear();
            combobox_SelectFSWInput.Items.Clear();
            for (int i = 0, loopTo = Information.UBound(CommonModule.m_sTempFSWComPortArray, 1); i <= loopTo; i++)
            {
                if (CommonModule.m_sTempFSWComPortArray[i].Enabled && !CommonModule.m_sTempFSWComPortArray[i].Used)
                {
                    var data = new CommonModule.USBIT_DATA();
                    data.DeviceID = CommonModule.m_sTempFSWComPortArray[i].DeviceID;
                    data.SerialNo = CommonModule.m_sTempFSWComPortArray[i].SerialNo;
                    data.Type = CommonModule.m_sTempFSWComPortArray[i].Type;
                    data.ComPort = CommonModule.m_sTempFSWComPortArray[i].ComPort;
                    data.Enabled = CommonModule.m_sTempFSWComPortArray[i].Enabled;
                    m_fSWInputDeviceInfo.Add(data);
                }
            }

            for (int i = 0, loopTo1 = m_fSWInputDeviceInfo.Count - 1; i <= loopTo1; i++)
            {
                string DeviceID = m_fSWInputDeviceInfo[i].DeviceID;
                combobox_SelectFSWInput.Items.Add(DeviceID);
            }

            if (combobox_SelectFSWInput.Items.Count > 0)
            {
                int Index = combobox_SelectFSWInput.FindStringExact(CommonModule.m_FSWInputFunctionInfo[m_nDataEditIndex].FSWID);
                if (Index == -1)
                    Index = 0;
                combobox_SelectFSWInput.SelectedIndex = Index;
                label_SerialNo.Text = m_fSWInputDeviceInfo[Index].SerialNo;
                label_Type.Text = m_fSWInputDeviceInfo[Index].Type;
                label_COMPort.Text = m_fSWInputDeviceInfo[Index].ComPort;
            }

            textbox_Comment.Text = CommonModule.m_FSWInputFunctionInfo[m_nDataEditIndex].FSWTextData;
        }


        private void SetFSWInputdlg_Shown(object sender, EventArgs e)
        {
            var resources = new ComponentResourceManager(typeof(SetFSWInputdlg));
            CommonModule.FormMain.UpdateControlCultureUI(this, resources);

            if (CommonModule.m_nTaskProcess == 0)
            {
                textbox_Comment.ImeMode = ImeMode.NoControl;
            }
            else if (CommonModule.m_nTaskProcess == 1)
            {
                textbox_Comment.ImeMode = ImeMode.Disable;
            }

            if (m_bDataEdit)
            {
                EditDeviceSettingdlgControl();
            }
            else
            {
                InitDeviceSettingdlgControl();
            }

            UpdateViewResourceString();
            Activate();
        }

        private void combobox_SelectFSW_SelectedIndexChanged(object sender, EventArgs e)
        {
            int Index = combobox_SelectFSWInput.SelectedIndex;
            label_SerialNo.Text = m_fSWInputDeviceInfo[Index].SerialNo;
            label_Type.Text = m_fSWInputDeviceInfo[Index].Type;
            label_COMPort.Text = m_fSWInputDeviceInfo[Index].ComPort;
        }

        private void UpdateViewResourceString()
        {
            Text = ResourceModule.gFSWStringDataInputSetup;
            OK_Button.Text = ResourceModule.gOKButton;
            Cancel_Button.Text = ResourceModule.gCancelButton;
            WpfOK_Button.SetProperty(ResourceModule.gOKButton);
            WpfCancel_Button.SetProperty(ResourceModule.gCancelButton);
            label_Comment.Text = ResourceModule.gComment + " :";
            label_SelectFSW.Text = ResourceModule.gFSWSelect + " :";
            GroupBox1.Text = ResourceModule.gDeviceInformation;
            label_COMPortRes.Text = ResourceModule.gComPortNumber + " :";
            label_TypeRes.Text = ResourceModule.gToolType + " :";
            label_SerialNoRes.Text = ResourceModule.gToolSerialNo + " :";
        }

        private void textbox_Comment_TextChanged(object sender, EventArgs e)
        {
            if (!textbox_Comment.Modified)
                return;
            if (CommonModule.m_nTaskProcess == 1)
            {
                var sb = new System.Text.StringBuilder(Text.Length);
                string s = textbox_Comment.Text;
                for (int i = 0, loopTo = s.Length - 1; i <= loopTo; i++)
                {
                    char c = s[i];
                    if (Strings.Asc(c) > 31 & Strings.Asc(c) < 128 | Strings.Asc(c) == 8)
                    {
                        sb.Append(c);
                    }
                }

                if (textbox_Comment.TextLength != sb.Length)
                {
                    int p = textbox_Comment.SelectionStart;
                    int l = textbox_Comment.SelectionLength;
                    textbox_Comment.Text = sb.ToString();
                    if (p >= 0 & l >= 0)
                    {
                        textbox_Comment.SelectionStart = p;
                        textbox_Comment.SelectionLength = l;
                    }
                }
            }
        }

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

        private void GetForcus(object sender, EventArgs e)
        {
            if (sender.GetType() == typeof(Button))
            {
                SetOKCancelBtnColor(false, false);
            }
            else if (sender.GetType() == typeof(System.Windows.Controls.Button))
            {
                var btn = (System.Windows.Controls.Button)sender;
                if (!btn.Name.Equals("WpfOkCanceklBtn"))
                {
                    SetOKCancelBtnColor(false, false);
                }
                else
                {
                    if (((WPFUserControl.WpfOkCancelButtonViewModel)btn.DataContext).KeyName.Equals("CANCEL"))
                    {
                        SetOKCancelBtnColor(false, true);
                    }
                }
            }
        }

        private void LostForcus(object sender, EventArgs e)
        {
            if (sender.GetType() == typeof(Button))
            {
                SetOKCancelBtnColor(true, false);
            }
            else if (sender.GetType() == typeof(System.Windows.Controls.Button))
            {
                var btn = (System.Windows.Controls.Button)sender;
                if (!btn.Name.Equals("WpfOkCanceklBtn"))
                {
                    SetOKCancelBtnColor(true, false);
                }
                else
                {
                    if (((WPFUserControl.WpfOkCancelButtonViewModel)btn.DataContext).KeyName.Equals("CANCEL"))
                    {
                        SetOKCancelBtnColor(true, false);
                    }
                }
            }
        }
    }
}

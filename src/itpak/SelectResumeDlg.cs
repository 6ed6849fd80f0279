/*
 * Lets the user choose where a resume starts (active cell, first cell or paused cell, kept as 0, 1
 * or 2 in m_nResumeType) and, optionally, which procedure to resume, kept one-based in
 * m_nResumeProcedure. On Shown it fills the procedure list from CommonModule.m_GroupNameList and
 * enables controls from shared CommonModule state: m_bDataAcqComplete, m_nCurGroupID and the
 * current group's task type. OK first switches the open ports with
 * KikiSetter.SetDataConnectModeMulti. When m_nTaskProcess is 0, closing with OK hands the choice
 * to FormMain.SetResumeType, and any other close re-enables Excel control; if either call fails,
 * the close is cancelled. WPF OK/Cancel buttons hosted in ElementHosts reach the same click
 * handlers as the WinForms buttons.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using itpak.My_Project;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace itpak
{
    [DesignerGenerated()]
    public class SelectResumeDlg : Form
    {

        //Form 은 Dispose 를 재정의하여 구성 요소 목록을 정리합니다.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            // base.Dispose sits in finally so the form is disposed even if disposing the designer
            // components throws; components is only touched on an explicit dispose.
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        //Windows Form 디자이너에 필요합니다.
        private System.ComponentModel.IContainer components;

        //참고: 다음 프로시저는 Windows Form 디자이너에 필요합니다.
        //수정하려면 Windows Form 디자이너를 사용하십시오.  
        //코드 편집기를 사용하여 수정하지 마십시오.
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectResumeDlg));
            this.OK_Button = new System.Windows.Forms.Button();
            this.Cancel_Button = new System.Windows.Forms.Button();
            this.MainUpPanal = new System.Windows.Forms.Panel();
            this.groupbox_Resume = new itpak.Solronix.ExGroupBox();
            this.radiobutton_PausedCell = new System.Windows.Forms.RadioButton();
            this.radiobutton_FirstCell = new System.Windows.Forms.RadioButton();
            this.radiobutton_ActiveCell = new System.Windows.Forms.RadioButton();
            this.MainDownPanal = new System.Windows.Forms.Panel();
            this.groupbox_ResumeProcedure = new itpak.Solronix.ExGroupBox();
            this.comboBox_ProcedureList = new ExComboBox();
            this.label_SelectProcedure = new System.Windows.Forms.Label();
            this.checkBox_UseAnotherProcedure = new System.Windows.Forms.CheckBox();
            this.EleHostCancel_Button = new System.Windows.Forms.Integration.ElementHost();
            this.WpfCancel_Button = new WPFUserControl.WpfOkCancelButton();
            this.EleHostOK_Button = new System.Windows.Forms.Integration.ElementHost();
            this.WpfOK_Button = new WPFUserControl.WpfOkCancelButton();
            this.MainUpPanal.SuspendLayout();
            this.groupbox_Resume.SuspendLayout();
            this.MainDownPanal.SuspendLayout();
            this.groupbox_ResumeProcedure.SuspendLayout();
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
            resources.ApplyResources(this.Cancel_Button, "Cancel_Button");
            this.Cancel_Button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel_Button.Name = "Cancel_Button";
            this.Cancel_Button.TabStop = false;
            // 
            // MainUpPanal
            // 
            this.MainUpPanal.BackColor = System.Drawing.SystemColors.Window;
            this.MainUpPanal.Controls.Add(this.groupbox_Resume);
            resources.ApplyResources(this.MainUpPanal, "MainUpPanal");
            this.MainUpPanal.Name = "MainUpPanal";
            // 
            // groupbox_Resume
            // 
            this.groupbox_Resume.BackColor = System.Drawing.SystemColors.Window;
            this.groupbox_Resume.BorderColor = System.Drawing.Color.Transparent;
            this.groupbox_Resume.Controls.Add(this.radiobutton_PausedCell);
            this.groupbox_Resume.Controls.Add(this.radiobutton_FirstCell);
            this.groupbox_Resume.Controls.Add(this.radiobutton_ActiveCell);
            resources.ApplyResources(this.groupbox_Resume, "groupbox_Resume");
            this.groupbox_Resume.Name = "groupbox_Resume";
            this.groupbox_Resume.TabStop = false;
            // 
            // radiobutton_PausedCell
            // 
            resources.ApplyResources(this.radiobutton_PausedCell, "radiobutton_PausedCell");
            this.radiobutton_PausedCell.Name = "radiobutton_PausedCell";
            this.radiobutton_PausedCell.TabStop = true;
            this.radiobutton_PausedCell.UseVisualStyleBackColor = true;
            // 
            // radiobutton_FirstCell
            // 
            resources.ApplyResources(this.radiobutton_FirstCell, "radiobutton_FirstCell");
            this.radiobutton_FirstCell.Name = "radiobutton_FirstCell";
            this.radiobutton_FirstCell.TabStop = true;
            this.radiobutton_FirstCell.UseVisualStyleBackColor = true;
            // 
            // radiobutton_ActiveCell
            // 
            resources.ApplyResources(this.radiobutton_ActiveCell, "radiobutton_ActiveCell");
            this.radiobutton_ActiveCell.Name = "radiobutton_ActiveCell";
            this.radiobutton_ActiveCell.TabStop = true;
            this.radiobutton_ActiveCell.UseVisualStyleBackColor = true;
            // 
            // MainDownPanal
            // 
            this.MainDownPanal.BackColor = System.Drawing.SystemColors.Window;
            this.MainDownPanal.Controls.Add(this.groupbox_ResumeProcedure);
            resources.ApplyResources(this.MainDownPanal, "MainDownPanal");
            this.MainDownPanal.Name = "MainDownPanal";
            // 
            // groupbox_ResumeProcedure
            // 
            this.groupbox_ResumeProcedure.BorderColor = System.Drawing.Color.Transparent;
            this.groupbox_ResumeProcedure.Controls.Add(this.comboBox_ProcedureList);
            this.groupbox_ResumeProcedure.Controls.Add(this.label_SelectProcedure);
            this.groupbox_ResumeProcedure.Controls.Add(this.checkBox_UseAnotherProcedure);
            resources.ApplyResources(this.groupbox_ResumeProcedure, "groupbox_ResumeProcedure");
            this.groupbox_ResumeProcedure.Name = "groupbox_ResumeProcedure";
            this.groupbox_ResumeProcedure.TabStop = false;
            // 
            // comboBox_ProcedureList
            // 
            this.comboBox_ProcedureList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_ProcedureList.DropDownWidth = 400;
            resources.ApplyResources(this.comboBox_ProcedureList, "comboBox_ProcedureList");
            this.comboBox_ProcedureList.FormattingEnabled = true;
            this.comboBox_ProcedureList.Name = "comboBox_ProcedureList";
            // 
            // label_SelectProcedure
            // 
            resources.ApplyResources(this.label_SelectProcedure, "label_SelectProcedure");
            this.label_SelectProcedure.Name = "label_SelectProcedure";
            // 
            // checkBox_UseAnotherProcedure
            // 
            resources.ApplyResources(this.checkBox_UseAnotherProcedure, "checkBox_UseAnotherProcedure");
            this.checkBox_UseAnotherProcedure.Name = "checkBox_UseAnotherProcedure";
            this.checkBox_UseAnotherProcedure.UseVisualStyleBackColor = true;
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
            // SelectResumeDlg
            // 
            this.AcceptButton = this.OK_Button;
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(219, 219, 220);
            this.CancelButton = this.Cancel_Button;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.EleHostCancel_Button);
            this.Controls.Add(this.EleHostOK_Button);
            this.Controls.Add(this.MainDownPanal);
            this.Controls.Add(this.MainUpPanal);
            this.Controls.Add(this.Cancel_Button);
            this.Controls.Add(this.OK_Button);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectResumeDlg";
            this.ShowInTaskbar = false;
            this.MainUpPanal.ResumeLayout(false);
            this.groupbox_Resume.ResumeLayout(false);
            this.groupbox_Resume.PerformLayout();
            this.MainDownPanal.ResumeLayout(false);
            this.groupbox_ResumeProcedure.ResumeLayout(false);
            this.groupbox_ResumeProcedure.PerformLayout();
            this.ResumeLayout(false);
        }
        /// <summary>
        /// These WinForms buttons are the form's AcceptButton and CancelButton, so Enter and Escape
        /// reach the same handlers as the WPF buttons.
        /// </summary>
        private Button OK_Button;
        private Button Cancel_Button;
        private WPFUserControl.WpfOkCancelButton WpfOK_Button;
        private WPFUserControl.WpfOkCancelButton WpfCancel_Button;
        private Solronix.ExGroupBox groupbox_Resume;
        private RadioButton radiobutton_PausedCell;
        private RadioButton radiobutton_FirstCell;
        private RadioButton radiobutton_ActiveCell;
        private Solronix.ExGroupBox groupbox_ResumeProcedure;
        private Label label_SelectProcedure;
        private CheckBox checkBox_UseAnotherProcedure;
        private ExComboBox comboBox_ProcedureList;
        private Panel MainUpPanal;
        private Panel MainDownPanal;
        private System.Windows.Forms.Integration.ElementHost EleHostOK_Button;
        private System.Windows.Forms.Integration.ElementHost EleHostCancel_Button;

        /// <summary>
        /// Set only through SelectResumeType; FormClosing passes it to SetResumeType when the
        /// result is OK.
        /// </summary>
        public int m_nResumeType;
        /// <summary>
        /// Holds the type in effect before switching to another procedure forced first cell, so it
        /// can be restored when the current procedure is chosen again.
        /// </summary>
        public int m_nPreResumeType;
        /// <summary>
        /// One-based procedure number, SelectedIndex + 1; for example, index 2 gives procedure 3.
        /// </summary>
        public int m_nResumeProcedure;

        public SelectResumeDlg()
        {
            this.FormClosing += SelectResumeDlg_FormClosing;
            Shown += SelectResumeDlg_Shown;

            // Control events are wired after InitializeComponent because the controls do not exist
            // before it runs.
            InitializeComponent();
            this.OK_Button.Click += OK_Button_Click;
            this.Cancel_Button.Click += Cancel_Button_Click;

            // The WPF buttons call the same handlers through delegates, so OK from either button
            // runs the port check before closing.
            this.WpfOK_Button.g_clickDelegate = OK_Button_Click;
            this.WpfCancel_Button.g_clickDelegate = Cancel_Button_Click;
            this.WpfOK_Button.g_getFocusDelgate = GetForcus;
            this.WpfOK_Button.g_getLostFocusDelgate = LostForcus;
            // The focus handlers tell the WPF buttons apart by comparing the view model's KeyName
            // with "CANCEL".
            this.WpfOK_Button.SetKeyName("OK");
            this.WpfCancel_Button.g_getFocusDelgate = GetForcus;
            this.WpfCancel_Button.g_getLostFocusDelgate = LostForcus;
            this.WpfCancel_Button.SetKeyName("CANCEL");

            // Click is used rather than CheckedChanged, so the Checked assignments inside
            // SelectResumeType do not call back into these handlers.
            this.radiobutton_PausedCell.Click += radiobutton_PausedCell_Click;
            this.radiobutton_FirstCell.Click += radiobutton_FirstCell_Click;
            this.radiobutton_ActiveCell.Click += radiobutton_ActiveCell_Click;

            // Setting SelectedIndex in code also raises this event, so Shown and the checkbox
            // handler recompute m_nResumeProcedure and the radio states through it.
            this.comboBox_ProcedureList.SelectedIndexChanged += comboBox_ProcedureList_SelectedIndexChanged;
            this.checkBox_UseAnotherProcedure.CheckedChanged += checkBox_UseAnotherProcedure_CheckedChanged;
        }

        private void OK_Button_Click(object sender, EventArgs e)
        {
            // A non-zero result is a status code: it is turned into a message with
            // ComStatusCode.GetItemMessage, and the dialog stays open with no DialogResult set.
            int nResult = Solronix.KikiSetter.SetDataConnectModeMulti(1, Solronix.ComPortManage.OpenComNameArray);
            if (nResult != 0)
            {
                var message = string.Format(ResourceModule.gErrMessage15, Solronix.ComStatusCode.GetItemMessage(nResult));
                CommonModule.DisplayError(this, message, ResourceModule.gCaption1);
                return;
            }
            // DialogResult is set before Close so FormClosing sees OK and applies the selection.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        private void Cancel_Button_Click(object sender, EventArgs e)
        {
            // Any result other than OK takes the Excel re-enable path in FormClosing.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void SelectResumeDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Starts true, so when m_nTaskProcess is not 0 nothing is called and the close goes
            // ahead.
            bool bRet = true;

            if(CommonModule.m_nTaskProcess == 0)
            {
                if (DialogResult == DialogResult.OK)
                {
                    bRet = CommonModule.FormMain.SetResumeType(m_nResumeProcedure, m_nResumeType);
                }
                else
                {
                    // If Excel control cannot be re-enabled, a two-line error is shown and the
                    // close is cancelled below.
                    bRet = CommonModule.FormMain.IsEnableExcelControl(true);
                    if (!bRet)
                    {
                        string sErrorMsg = ResourceModule.gMessage36 + "\r\n" + ResourceModule.gMessage37 + "\r\n";
                        CommonModule.DisplayError(this, sErrorMsg, ResourceModule.gCaption1);
                    }
                }
            }

            // A failed apply or re-enable keeps the dialog open and sets FormFactory.FormGuidance
            // to TopMost.
            if (!bRet)
            {
                FormFactory.FormGuidance.TopMost = true;
                e.Cancel = true;
            }
        }

        private void SelectResumeDlg_Shown(object sender, EventArgs e)
        {
            // Culture UI is applied from the form's resources each time it is shown;
            // UpdateViewResourceString at the end then overwrites the texts with ResourceModule
            // strings.
            var resources = new ComponentResourceManager(
                 typeof(SelectResumeDlg));
            CommonModule.FormMain.UpdateControlCultureUI(this, resources);

            radiobutton_ActiveCell.Enabled = true;
            radiobutton_FirstCell.Enabled = true;
            // Paused cell cannot be chosen once data acquisition is complete.
            if (CommonModule.m_bDataAcqComplete)
                radiobutton_PausedCell.Enabled = false;
            else
                radiobutton_PausedCell.Enabled = true;

            // Each showing starts at type 0, active cell.
            SelectResumeType(0);

            // The procedure group starts disabled and is enabled below only when the current
            // procedure is not ECGCaliper and there are at least two procedures.
            checkBox_UseAnotherProcedure.Checked = false;
            groupbox_ResumeProcedure.Enabled = false;
            checkBox_UseAnotherProcedure.Enabled = false;
            label_SelectProcedure.Enabled = false;
            comboBox_ProcedureList.Enabled = false;

            // Cleared so that showing the dialog again does not duplicate the names.
            comboBox_ProcedureList.Items.Clear();

            // With an empty list, m_nResumeProcedure and m_nPreResumeType keep their earlier
            // values and the combo stays empty.
            if (CommonModule.m_GroupNameList.Length != 0)
            {
                int I;
                // UBound of dimension 1 is the last index, so every name is added in order.
                for (I = 0; I <= Information.UBound(CommonModule.m_GroupNameList, 1); I++)
                    comboBox_ProcedureList.Items.Add(CommonModule.m_GroupNameList[I]);

                // m_nCurGroupID is one-based: ID 1 selects index 0, and the raised
                // SelectedIndexChanged yields m_nResumeProcedure 1 again and reselects type 0.
                m_nResumeProcedure = CommonModule.m_nCurGroupID;
                m_nPreResumeType = m_nResumeType;
                comboBox_ProcedureList.SelectedIndex = CommonModule.m_nCurGroupID - 1;

                // For an ECGCaliper procedure, first cell is disabled and switching procedures
                // stays off.
                if (CommonModule.m_GroupDataList[CommonModule.m_nCurGroupID - 1].TaskType == ACQTYPE.ECGCaliper)
                {
                    radiobutton_FirstCell.Enabled = false;
                }
                else if (CommonModule.m_GroupNameList.Length > 1)
                {
                    groupbox_ResumeProcedure.Enabled = true;
                    checkBox_UseAnotherProcedure.Enabled = true;
                    label_SelectProcedure.Enabled = true;
                }

                // Measures each name in the combo's font and sets DropDownWidth to the widest,
                // replacing the designer's 400; Conversions.ToInteger rounds to nearest, so 183.6
                // becomes 184.
                Graphics grp = comboBox_ProcedureList.CreateGraphics();
                // 그려질 문자열의 넓이를 저장할 변수
                float maxWidth = 0;
                // 변수의 값은 그려졌을 때 가장 넓은 문자열을 찾아서 그것의 넓이로 변화
                foreach (string value in comboBox_ProcedureList.Items)
                    maxWidth = Math.Max(maxWidth, grp.MeasureString(value, comboBox_ProcedureList.Font).Width);

                // 드롭다운될 콤보 박스의 넓이를 가장 넓게 그려지는 문자열의 넓이로 설정
                comboBox_ProcedureList.DropDownWidth = Conversions.ToInteger(maxWidth);
            }

            UpdateViewResourceString();
            // The WPF OK button starts highlighted and Cancel normal.
            SetOKCancelBtnColor(true, false);
        }

        #region RadioButton

        private void radiobutton_ActiveCell_Click(object sender, EventArgs e)
        {
            SelectResumeType(0);
        }

        private void radiobutton_FirstCell_Click(object sender, EventArgs e)
        {
            SelectResumeType(1);
        }

        private void radiobutton_PausedCell_Click(object sender, EventArgs e)
        {
            SelectResumeType(2);
        }

        /// <summary>
        /// All three buttons are cleared before one is checked; a value outside 0–2 is still
        /// stored, but no button is checked.
        /// </summary>
        private void SelectResumeType(int nType)
        {
            m_nResumeType = nType;
            radiobutton_ActiveCell.Checked = false;
            radiobutton_FirstCell.Checked = false;
            radiobutton_PausedCell.Checked = false;

            switch (nType)
            {
                case 0:
                    radiobutton_ActiveCell.Checked = true;
                    break;
                case 1:
                    radiobutton_FirstCell.Checked = true;
                    break;
                case 2:
                    radiobutton_PausedCell.Checked = true;
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Checking only enables the combo; types change when a procedure is picked. Unchecking
        /// moves back to the current procedure and restores the earlier type.
        /// </summary>
        private void checkBox_UseAnotherProcedure_CheckedChanged(object sender, EventArgs e)
        {
            comboBox_ProcedureList.Enabled = checkBox_UseAnotherProcedure.Checked;

            if(!checkBox_UseAnotherProcedure.Checked)
            {
                radiobutton_ActiveCell.Enabled = true;
                if (CommonModule.m_bDataAcqComplete)
                    radiobutton_PausedCell.Enabled = false;
                else
                    radiobutton_PausedCell.Enabled = true;

                comboBox_ProcedureList.SelectedIndex = CommonModule.m_nCurGroupID - 1;

                // Either branch selects m_nPreResumeType's value; for example, pre 2 and current 1
                // gives 2.
                if(m_nPreResumeType != m_nResumeType)
                    SelectResumeType(m_nPreResumeType);
                else
                    SelectResumeType(m_nResumeType);

            }
        }

        private void comboBox_ProcedureList_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_nResumeProcedure = comboBox_ProcedureList.SelectedIndex + 1;
            // Choosing the current procedure again restores the normal rules and the saved type.
            if(comboBox_ProcedureList.SelectedIndex == CommonModule.m_nCurGroupID - 1)
            {
                radiobutton_ActiveCell.Enabled = true;
                if (CommonModule.m_bDataAcqComplete)
                    radiobutton_PausedCell.Enabled = false;
                else
                    radiobutton_PausedCell.Enabled = true;

                if (m_nPreResumeType != m_nResumeType)
                    SelectResumeType(m_nPreResumeType);
                else
                    SelectResumeType(m_nResumeType);
            }
            else
            {
                // Another procedure can only resume from the first cell. The current type is saved
                // first, so with paused cell (2) chosen, switching sets pre 2 and type 1, and
                // returning selects 2 again.
                if (checkBox_UseAnotherProcedure.Checked)
                {
                    radiobutton_ActiveCell.Enabled = false;
                    radiobutton_PausedCell.Enabled = false;

                    m_nPreResumeType = m_nResumeType;
                    SelectResumeType(1);
                }
                else
                {
                    radiobutton_ActiveCell.Enabled = true;
                    if (CommonModule.m_bDataAcqComplete)
                        radiobutton_PausedCell.Enabled = false;
                    else
                        radiobutton_PausedCell.Enabled = true;

                    if(m_nPreResumeType != m_nResumeType)
                        SelectResumeType(m_nPreResumeType);
                    else
                        SelectResumeType(m_nResumeType);
                }
            }
        }

        /// <summary>
        /// Each flag picks select or normal colour for its WPF button independently.
        /// </summary>
        private void SetOKCancelBtnColor(bool ok, bool cancel)
        {
            if (ok)
                this.WpfOK_Button.SetSelectColor();
            else
                this.WpfOK_Button.SetNormalColor();


            if (cancel)
                this.WpfCancel_Button.SetSelectColor();
            else
                this.WpfCancel_Button.SetNormalColor();
        }

        /// <summary>
        /// Focus on a WinForms button, or on a WPF button not named "WpfOkCanceklBtn", clears both
        /// highlights; focus on the WPF Cancel button highlights Cancel; focus on the WPF OK button
        /// leaves the colours as they are.
        /// </summary>
        private void GetForcus(object sender, EventArgs e)
        {
            if (sender.GetType() == typeof(System.Windows.Forms.Button))
            {
                SetOKCancelBtnColor(false, false);
            }
            else if (sender.GetType() == typeof(System.Windows.Controls.Button))
            {
                System.Windows.Controls.Button button = (System.Windows.Controls.Button)sender;
                if (button.Name.Equals("WpfOkCanceklBtn") == false) // okcancel button 인지 확인
                {
                    SetOKCancelBtnColor(false, false);
                    return;
                }

                if (((WPFUserControl.WpfOkCancelButtonViewModel)button.DataContext).KeyName.Equals("CANCEL"))
                    SetOKCancelBtnColor(false, true);

            }
        }
        /// <summary>
        /// Each handled case gives the highlight back to OK, so OK looks like the default once
        /// focus leaves.
        /// </summary>
        private void LostForcus(object sender, EventArgs e)
        {
            if (sender.GetType() == typeof(System.Windows.Forms.Button))
            {
                SetOKCancelBtnColor(true, false);
            }
            else if (sender.GetType() == typeof(System.Windows.Controls.Button))
            {
                System.Windows.Controls.Button button = (System.Windows.Controls.Button)sender;
                if (button.Name.Equals("WpfOkCanceklBtn") == false) // okcancel button 인지 확인
                {
                    SetOKCancelBtnColor(true, false);
                    return;
                }

                if (((WPFUserControl.WpfOkCancelButtonViewModel)button.DataContext).KeyName.Equals("CANCEL"))
                    SetOKCancelBtnColor(true, false);
            }
        }

        /// <summary>
        /// The WinForms buttons take plain Text, while the WPF buttons receive their captions
        /// through SetProperty.
        /// </summary>
        private void UpdateViewResourceString()
        {
            this.Text = ResourceModule.gResumeType;
            OK_Button.Text = ResourceModule.gOKButton;
            Cancel_Button.Text = ResourceModule.gCancelButton;
            WpfOK_Button.SetProperty(ResourceModule.gOKButton);
            WpfCancel_Button.SetProperty(ResourceModule.gCancelButton);
            groupbox_Resume.Text = ResourceModule.gSelectResumeType;
            radiobutton_ActiveCell.Text = ResourceModule.gActiveCellAddress;
            radiobutton_FirstCell.Text = ResourceModule.gFirstCellAddress;
            radiobutton_PausedCell.Text = ResourceModule.gPausedCellAddress;
            groupbox_ResumeProcedure.Text = ResourceModule.gSelectResumeProcedure;
            checkBox_UseAnotherProcedure.Text = ResourceModule.gUseAnotherProcedure;
            label_SelectProcedure.Text = ResourceModule.gSelectRecipe;
        }
    }
}

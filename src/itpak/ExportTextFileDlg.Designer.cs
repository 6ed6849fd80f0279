namespace itpak
{
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;
    using System.Windows.Forms.Integration;

    [DesignerGenerated]
    public class ExportTextFileDlg : Form
    {
        private IContainer components;
        private Button OK_Button;
        private Button Cancel_Button;

        private WPFUserControl.WpfOkCancelButton WpfOK_Button;
        private WPFUserControl.WpfOkCancelButton WpfCancel_Button;

        private Solronix.ExGroupBox groupbox_ExportType;
        private RadioButton radiobutton_Customize;
        private RadioButton radiobutton_TaskProcess;
        private ExComboBox combobox_TaskList;
        private Label label_TaskList;
        private Label label_ExcelBookName;
        private Label label_ExcelSheetName;
        private Label label_CellRange;
        private Label label_Selected_ExcelSheetName;
        private Label label_SelectedCellRange;
        private ExComboBox combobox_ExcelBookList;
        private Solronix.ExGroupBox groupbox_ExcelInfo;
        private Solronix.ExGroupBox groupbox_SplitChar;
        private RadioButton radiobutton_Semicolon;
        private RadioButton radiobutton_Comma;
        private RadioButton radiobutton_Tab;

        private ElementHost EleHostOK_Button;
        private ElementHost EleHostCancel_Button;
        private Panel MainPanelLeft;
        private Panel MainPanelRight;
        private Panel MainPanelBottom;

        private int m_nExportTextType;
        private int m_nSplitChar;

        [DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if ((disposing && (this.components != null)))
                {
                    this.components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        // イベントハンドラへのデリゲート登録
        public ExportTextFileDlg() : base()
        {
            this.Load += this.ExportTextFileDlg_Load;
            this.Shown += this.ExportTextFileDlg_Shown;

            InitializeComponent();

            OK_Button.Click += OK_Button_Click;
            Cancel_Button.Click += Cancel_Button_Click;

            // WPF側のボタンにイベントデリゲートを登録
            WpfOK_Button.g_clickDelegate = OK_Button_Click;
            WpfCancel_Button.g_clickDelegate = Cancel_Button_Click;

            WpfOK_Button.g_getFocusDelgate = GetForcus;
            WpfOK_Button.g_getLostFocusDelgate = LostForcus;

            WpfOK_Button.SetKeyName("OK");

            WpfCancel_Button.g_getFocusDelgate = GetForcus;
            WpfCancel_Button.g_getLostFocusDelgate = LostForcus;
            WpfCancel_Button.SetKeyName("CANCEL");

            radiobutton_Customize.Click += this.radiobutton_Customize_Click;
            radiobutton_TaskProcess.Click += this.radiobutton_TaskProcess_Click;
            this.combobox_TaskList.SelectedIndexChanged += this.combobox_TaskList_SelectedIndexChanged;
            this.combobox_ExcelBookList.SelectedIndexChanged += this.combobox_ExcelBookList_SelectedIndexChanged;
            this.radiobutton_Semicolon.Click += this.radiobutton_Semicolon_Click;
            this.radiobutton_Comma.Click += this.radiobutton_Comma_Click;
            this.radiobutton_Tab.Click += this.radiobutton_Tab_Click;
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams tmpCreateParams = base.CreateParams;
                if ((CommonModule.m_nTaskProcess == 1) & (!DesignMode))
                {
                    // WS_EX_NOACTIVATE
                    tmpCreateParams.ExStyle = tmpCreateParams.ExStyle | 0x08000000;
                }
                return tmpCreateParams;
            }
        }

        private void OK_Button_Click(object sender, EventArgs e)
        {
            if (CommonModule.CheckUSBDongle(this) == false)
            {
                return;
            }

            string strPath = "";
            SaveFileDialog objectSaveFileDialog = new SaveFileDialog();
            objectSaveFileDialog.InitialDirectory = CommonModule.m_strLastExcelPath;
            objectSaveFileDialog.Filter = ResourceModule.gTextFileFilter + "(*.txt)|*.txt|" +
                                          ResourceModule.gCSVFileFilter + "(*.csv)|*.csv|" +
                                          ResourceModule.gAllFilesFilter + "(*.*)|*.*";
            objectSaveFileDialog.FilterIndex = 1;
            objectSaveFileDialog.RestoreDirectory = true;

            if (objectSaveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                strPath = objectSaveFileDialog.FileName;
            }
            else
            {
                return;
            }

            CommonModule.m_nExportToTextFileMethod = m_nExportTextType;
            CommonModule.m_nExportToTextFileSeparator = m_nSplitChar;

            // 操作ログファイルに記録するExcelブック名を取得する為、選択中のExcelブック名を控えておく
            string strExcelBookName = string.Empty;

            if (m_nExportTextType == 0)
            {
                strExcelBookName = Conversions.ToString(combobox_ExcelBookList.SelectedItem);

                CommonModule.FormMain.OutputExcelCellDataToTextFile(strPath, strExcelBookName,
                                                                    label_Selected_ExcelSheetName.Text, label_SelectedCellRange.Text, m_nSplitChar);
            }
            else if (m_nExportTextType == 1)
            {
                strExcelBookName = Conversions.ToString(combobox_ExcelBookList.SelectedItem);

                CommonModule.FormMain.OutputExcelActiveCellDataToTextFile(strPath, strExcelBookName, m_nSplitChar);
            }

            if (!Solronix.MeasureLog.Copy(Solronix.FormGuidanceHelper.AddTaskName(
                                          CommonModule.m_GroupNameList[combobox_TaskList.SelectedIndex], strExcelBookName),
                                      strPath, Solronix.MeasureLog.OPE_TYPE.SAVE_TEXT))
            {
                // 操作ログファイルにログが記録できない場合は、メッセージを出して処理を終了する
                CommonModule.DisplayError(this, string.Format(ResourceModule.gErrMessage17, Solronix.MeasureLog.ErrLogFileName), ResourceModule.gCaption1);
                return;
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        private void Cancel_Button_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void ExportTextFileDlg_Load(object sender, EventArgs e)
        {
            m_nExportTextType = 0;
            SetOKCancelBtnColor(true, false);
        }

        private void ExportTextFileDlg_Shown(object sender, EventArgs e)
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ExportTextFileDlg));
            CommonModule.FormMain.UpdateControlCultureUI(this, resources);

            InitExportTextFileDlgControl();
            UpdateViewResourceString();

            Activate();
        }

        private void InitExportTextFileDlgControl()
        {
            m_nExportTextType = CommonModule.m_nExportToTextFileMethod;
            switch (m_nExportTextType)
            {
                case 0:
                    radiobutton_TaskProcess.Checked = true;
                    radiobutton_Customize.Checked = false;
                    break;
                case 1:
                    radiobutton_TaskProcess.Checked = false;
                    radiobutton_Customize.Checked = true;
                    break;
                default:
                    break;
            }

            m_nSplitChar = CommonModule.m_nExportToTextFileSeparator;
            switch (m_nSplitChar)
            {
                case 0:
                    radiobutton_Tab.Checked = true;
                    radiobutton_Comma.Checked = false;
                    radiobutton_Semicolon.Checked = false;
                    break;
                case 1:
                    radiobutton_Tab.Checked = false;
                    radiobutton_Comma.Checked = true;
                    radiobutton_Semicolon.Checked = false;
                    break;
                case 2:
                    radiobutton_Tab.Checked = false;
                    radiobutton_Comma.Checked = false;
                    radiobutton_Semicolon.Checked = true;
                    break;
                default:
                    break;
            }

            combobox_TaskList.Items.Clear();
            if (Information.UBound(CommonModule.m_GroupNameList, 1) != -1)
            {
                int nLoopEnd = Information.UBound(CommonModule.m_GroupNameList, 1);
                for (int i = 0; i <= nLoopEnd; i++)
                {
                    combobox_TaskList.Items.Add(CommonModule.m_GroupNameList[i]);
                }

                combobox_TaskList.SelectedIndex = 0;

                // テキストの文字列の長さから、ドロップダウンの幅を設定する
                Graphics g = combobox_TaskList.CreateGraphics();
                float dropdownWidth = 0;
                foreach (string item in combobox_TaskList.Items)
                {
                    dropdownWidth = Math.Max(dropdownWidth, g.MeasureString(item, combobox_TaskList.Font).Width);
                }
                combobox_TaskList.DropDownWidth = Conversions.ToInteger(dropdownWidth);
            }

            combobox_ExcelBookList.Items.Clear();
            int nIndex2LoopEnd = CommonModule.m_GroupDataList[0].ExcelCount - 1;
            for (int j = 0; j <= nIndex2LoopEnd; j++)
            {
                combobox_ExcelBookList.Items.Add(CommonModule.m_GroupDataList[0].ExcelBookName[j]);
            }
            combobox_ExcelBookList.SelectedIndex = 0;

            label_Selected_ExcelSheetName.Text = CommonModule.m_GroupDataList[0].ExcelSheetName[0];
            label_SelectedCellRange.Text = CommonModule.m_GroupDataList[0].CellRangeStart[0] + ":" +
                                           CommonModule.m_GroupDataList[0].CellRangeEnd[0];
            if (radiobutton_Customize.Checked)
            {
                label_ExcelSheetName.Enabled = false;
                label_Selected_ExcelSheetName.Enabled = false;
                label_CellRange.Enabled = false;
                label_SelectedCellRange.Enabled = false;
            }
            else
            {
                label_ExcelSheetName.Enabled = true;
                label_Selected_ExcelSheetName.Enabled = true;
                label_CellRange.Enabled = true;
                label_SelectedCellRange.Enabled = true;
            }
        }

        private void radiobutton_TaskProcess_Click(object sender, EventArgs e)
        {
            m_nExportTextType = 0;
            radiobutton_TaskProcess.Checked = true;
            radiobutton_Customize.Checked = false;
            label_ExcelSheetName.Enabled = true;
            label_Selected_ExcelSheetName.Enabled = true;
            label_CellRange.Enabled = true;
            label_SelectedCellRange.Enabled = true;
        }

        private void radiobutton_Customize_Click(object sender, EventArgs e)
        {
            m_nExportTextType = 1;
            radiobutton_TaskProcess.Checked = false;
            radiobutton_Customize.Checked = true;
            label_ExcelSheetName.Enabled = false;
            label_Selected_ExcelSheetName.Enabled = false;
            label_CellRange.Enabled = false;
            label_SelectedCellRange.Enabled = false;
        }

        private void radiobutton_Tab_Click(object sender, EventArgs e)
        {
            m_nSplitChar = 0;
            radiobutton_Tab.Checked = true;
            radiobutton_Comma.Checked = false;
            radiobutton_Semicolon.Checked = false;
        }

        private void radiobutton_Comma_Click(object sender, EventArgs e)
        {
            m_nSplitChar = 1;
            radiobutton_Tab.Checked = false;
            radiobutton_Comma.Checked = true;
            radiobutton_Semicolon.Checked = false;
        }

        private void radiobutton_Semicolon_Click(object sender, EventArgs e)
        {
            m_nSplitChar = 2;
            radiobutton_Tab.Checked = false;
            radiobutton_Comma.Checked = false;
            radiobutton_Semicolon.Checked = true;
        }

        private void UpdateViewResourceString()
        {
            Text = ResourceModule.gExportTextFile;

            // ボタン
            OK_Button.Text = ResourceModule.gOKButton;
            Cancel_Button.Text = ResourceModule.gCancelButton;
            WpfOK_Button.SetProperty(ResourceModule.gOKButton);
            WpfCancel_Button.SetProperty(ResourceModule.gCancelButton);

            groupbox_ExportType.Text = ResourceModule.gExportMethod;
            radiobutton_Customize.Text = ResourceModule.gCustomSetting;
            radiobutton_TaskProcess.Text = ResourceModule.gFollowRecipeSetting;
            label_TaskList.Text = ResourceModule.gSelectRecipe + " :";
            label_ExcelBookName.Text = ResourceModule.gBookName + " :";
            label_ExcelSheetName.Text = ResourceModule.gSheetname + " :";
            label_CellRange.Text = ResourceModule.gCellRange + " :";

            groupbox_ExcelInfo.Text = ResourceModule.gDetails;
            groupbox_SplitChar.Text = ResourceModule.gSplitChar;
            radiobutton_Semicolon.Text = ResourceModule.gSemicolon;
            radiobutton_Comma.Text = ResourceModule.gCommma;
            radiobutton_Tab.Text = ResourceModule.gTab;
        }

        private void combobox_TaskList_SelectedIndexChanged(object sender, EventArgs e)
        {
            int nSelectedTaskIndex = combobox_TaskList.SelectedIndex;

            combobox_ExcelBookList.Items.Clear();
            int nIndex2LoopEnd = CommonModule.m_GroupDataList[nSelectedTaskIndex].ExcelCount - 1;
            for (int j = 0; j <= nIndex2LoopEnd; j++)
            {
                combobox_ExcelBookList.Items.Add(CommonModule.m_GroupDataList[nSelectedTaskIndex].ExcelBookName[j]);
            }
            combobox_ExcelBookList.SelectedIndex = 0;

            label_Selected_ExcelSheetName.Text = CommonModule.m_GroupDataList[nSelectedTaskIndex].ExcelSheetName[0];
            label_SelectedCellRange.Text = CommonModule.m_GroupDataList[nSelectedTaskIndex].CellRangeStart[0] + ":" +
                                           CommonModule.m_GroupDataList[nSelectedTaskIndex].CellRangeEnd[0];
        }

        private void combobox_ExcelBookList_SelectedIndexChanged(object sender, EventArgs e)
        {
            int nSelectedTaskIndex = combobox_TaskList.SelectedIndex;
            int nSelectedExcelIndex = combobox_ExcelBookList.SelectedIndex;

            label_Selected_ExcelSheetName.Text = CommonModule.m_GroupDataList[nSelectedTaskIndex].ExcelSheetName[nSelectedExcelIndex];
            label_SelectedCellRange.Text = CommonModule.m_GroupDataList[nSelectedTaskIndex].CellRangeStart[nSelectedExcelIndex] + ":" +
                                           CommonModule.m_GroupDataList[nSelectedTaskIndex].CellRangeEnd[nSelectedExcelIndex];
        }

        private void SetOKCancelBtnColor(bool ok, bool cancel)
        {
            if (ok)
            {
                this.WpfOK_Button.SetSelectColor();
            }
            else
            {
                this.WpfOK_Button.SetNormalColor();
            }

            if (cancel)
            {
                this.WpfCancel_Button.SetSelectColor();
            }
            else
            {
                this.WpfCancel_Button.SetNormalColor();
            }
        }

        private void GetForcus(object sender, EventArgs e)
        {
            if (sender.GetType().Equals(typeof(System.Windows.Forms.Button)))
            {
                this.SetOKCancelBtnColor(false, false);

            }
            else if (sender.GetType().Equals(typeof(System.Windows.Controls.Button)))
            {
                System.Windows.Controls.Button btn = (System.Windows.Controls.Button)sender;
                if (!btn.Name.Equals("WpfOkCanceklBtn"))
                {
                    this.SetOKCancelBtnColor(false, false);
                }
                else
                {
                    if (((WPFUserControl.WpfOkCancelButtonViewModel)btn.DataContext).KeyName.Equals("CANCEL"))
                    {
                        this.SetOKCancelBtnColor(false, true);
                    }
                }
            }
        }

        private void LostForcus(object sender, EventArgs e)
        {
            if (sender.GetType().Equals(typeof(System.Windows.Forms.Button)))
            {
                this.SetOKCancelBtnColor(true, false);
            }
            else if (sender.GetType().Equals(typeof(System.Windows.Controls.Button)))
            {
                System.Windows.Controls.Button btn = (System.Windows.Controls.Button)sender;
                if (!btn.Name.Equals("WpfOkCanceklBtn"))
                {
                    this.SetOKCancelBtnColor(true, false);
                }
                else
                {
                    if (((WPFUserControl.WpfOkCancelButtonViewModel)btn.DataContext).KeyName.Equals("CANCEL"))
                    {
                        this.SetOKCancelBtnColor(true, false);
                    }
                }
            }
        }


        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ExportTextFileDlg));
            this.OK_Button = new System.Windows.Forms.Button();
            this.Cancel_Button = new System.Windows.Forms.Button();
            this.groupbox_ExportType = new Solronix.ExGroupBox();
            this.radiobutton_Customize = new System.Windows.Forms.RadioButton();
            this.radiobutton_TaskProcess = new System.Windows.Forms.RadioButton();
            this.combobox_TaskList = new ExComboBox();
            this.label_TaskList = new System.Windows.Forms.Label();
            this.label_ExcelBookName = new System.Windows.Forms.Label();
            this.label_ExcelSheetName = new System.Windows.Forms.Label();
            this.label_CellRange = new System.Windows.Forms.Label();
            this.label_Selected_ExcelSheetName = new System.Windows.Forms.Label();
            this.label_SelectedCellRange = new System.Windows.Forms.Label();
            this.combobox_ExcelBookList = new ExComboBox();
            this.groupbox_ExcelInfo = new Solronix.ExGroupBox();
            this.groupbox_SplitChar = new Solronix.ExGroupBox();
            this.radiobutton_Semicolon = new System.Windows.Forms.RadioButton();
            this.radiobutton_Comma = new System.Windows.Forms.RadioButton();
            this.radiobutton_Tab = new System.Windows.Forms.RadioButton();

            this.EleHostOK_Button = new System.Windows.Forms.Integration.ElementHost();
            this.WpfOK_Button = new WPFUserControl.WpfOkCancelButton();
            this.EleHostCancel_Button = new System.Windows.Forms.Integration.ElementHost();
            this.WpfCancel_Button = new WPFUserControl.WpfOkCancelButton();

            this.MainPanelLeft = new System.Windows.Forms.Panel();
            this.MainPanelRight = new System.Windows.Forms.Panel();
            this.MainPanelBottom = new System.Windows.Forms.Panel();

            this.groupbox_ExportType.SuspendLayout();
            this.groupbox_ExcelInfo.SuspendLayout();
            this.groupbox_SplitChar.SuspendLayout();
            this.MainPanelLeft.SuspendLayout();
            this.MainPanelRight.SuspendLayout();
            this.MainPanelBottom.SuspendLayout();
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
            // groupbox_ExportType
            //
            this.groupbox_ExportType.BackColor = System.Drawing.SystemColors.Window;
            this.groupbox_ExportType.BorderColor = System.Drawing.Color.Transparent;
            this.groupbox_ExportType.Controls.Add(this.radiobutton_Customize);
            this.groupbox_ExportType.Controls.Add(this.radiobutton_TaskProcess);
            resources.ApplyResources(this.groupbox_ExportType, "groupbox_ExportType");
            this.groupbox_ExportType.Name = "groupbox_ExportType";
            this.groupbox_ExportType.TabStop = false;
            //
            // radiobutton_Customize
            //
            resources.ApplyResources(this.radiobutton_Customize, "radiobutton_Customize");
            this.radiobutton_Customize.Name = "radiobutton_Customize";
            this.radiobutton_Customize.TabStop = true;
            this.radiobutton_Customize.UseVisualStyleBackColor = true;
            //
            // radiobutton_TaskProcess
            //
            resources.ApplyResources(this.radiobutton_TaskProcess, "radiobutton_TaskProcess");
            this.radiobutton_TaskProcess.Name = "radiobutton_TaskProcess";
            this.radiobutton_TaskProcess.TabStop = true;
            this.radiobutton_TaskProcess.UseVisualStyleBackColor = true;
            //
            // combobox_TaskList
            //
            this.combobox_TaskList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combobox_TaskList.DropDownWidth = 400;
            resources.ApplyResources(this.combobox_TaskList, "combobox_TaskList");
            this.combobox_TaskList.FormattingEnabled = true;
            this.combobox_TaskList.Items.AddRange(new object[] {
            resources.GetString("combobox_TaskList.Items")});
            this.combobox_TaskList.Name = "combobox_TaskList";
            //
            // label_TaskList
            //
            resources.ApplyResources(this.label_TaskList, "label_TaskList");
            this.label_TaskList.Name = "label_TaskList";
            //
            // label_ExcelBookName
            //
            resources.ApplyResources(this.label_ExcelBookName, "label_ExcelBookName");
            this.label_ExcelBookName.Name = "label_ExcelBookName";
            //
            // label_ExcelSheetName
            //
            resources.ApplyResources(this.label_ExcelSheetName, "label_ExcelSheetName");
            this.label_ExcelSheetName.Name = "label_ExcelSheetName";
            //
            // label_CellRange
            //
            resources.ApplyResources(this.label_CellRange, "label_CellRange");
            this.label_CellRange.Name = "label_CellRange";
            //
            // label_Selected_ExcelSheetName
            //
            this.label_Selected_ExcelSheetName.BackColor = System.Drawing.Color.FromArgb(238, 238, 239);
            resources.ApplyResources(this.label_Selected_ExcelSheetName, "label_Selected_ExcelSheetName");
            this.label_Selected_ExcelSheetName.Name = "label_Selected_ExcelSheetName";
            //
            // label_SelectedCellRange
            //
            this.label_SelectedCellRange.BackColor = System.Drawing.Color.FromArgb(238, 238, 239);
            resources.ApplyResources(this.label_SelectedCellRange, "label_SelectedCellRange");
            this.label_SelectedCellRange.Name = "label_SelectedCellRange";
            //
            // combobox_ExcelBookList
            //
            this.combobox_ExcelBookList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.combobox_ExcelBookList, "combobox_ExcelBookList");
            this.combobox_ExcelBookList.FormattingEnabled = true;
            this.combobox_ExcelBookList.Name = "combobox_ExcelBookList";
            //
            // groupbox_ExcelInfo
            //
            this.groupbox_ExcelInfo.BackColor = System.Drawing.SystemColors.Window;
            this.groupbox_ExcelInfo.BorderColor = System.Drawing.Color.Transparent;
            this.groupbox_ExcelInfo.Controls.Add(this.label_SelectedCellRange);
            this.groupbox_ExcelInfo.Controls.Add(this.label_Selected_ExcelSheetName);
            this.groupbox_ExcelInfo.Controls.Add(this.combobox_ExcelBookList);
            this.groupbox_ExcelInfo.Controls.Add(this.combobox_TaskList);
            this.groupbox_ExcelInfo.Controls.Add(this.label_CellRange);
            this.groupbox_ExcelInfo.Controls.Add(this.label_ExcelSheetName);
            this.groupbox_ExcelInfo.Controls.Add(this.label_ExcelBookName);
            this.groupbox_ExcelInfo.Controls.Add(this.label_TaskList);
            resources.ApplyResources(this.groupbox_ExcelInfo, "groupbox_ExcelInfo");
            this.groupbox_ExcelInfo.Name = "groupbox_ExcelInfo";
            this.groupbox_ExcelInfo.TabStop = false;
            //
            // groupbox_SplitChar
            //
            this.groupbox_SplitChar.BackColor = System.Drawing.SystemColors.Window;
            this.groupbox_SplitChar.BorderColor = System.Drawing.Color.Transparent;
            this.groupbox_SplitChar.Controls.Add(this.radiobutton_Semicolon);
            this.groupbox_SplitChar.Controls.Add(this.radiobutton_Comma);
            this.groupbox_SplitChar.Controls.Add(this.radiobutton_Tab);
            resources.ApplyResources(this.groupbox_SplitChar, "groupbox_SplitChar");
            this.groupbox_SplitChar.Name = "groupbox_SplitChar";
            this.groupbox_SplitChar.TabStop = false;
            //
            // radiobutton_Semicolon
            //
            resources.ApplyResources(this.radiobutton_Semicolon, "radiobutton_Semicolon");
            this.radiobutton_Semicolon.Name = "radiobutton_Semicolon";
            this.radiobutton_Semicolon.TabStop = true;
            this.radiobutton_Semicolon.UseVisualStyleBackColor = true;
            //
            // radiobutton_Comma
            //
            resources.ApplyResources(this.radiobutton_Comma, "radiobutton_Comma");
            this.radiobutton_Comma.Name = "radiobutton_Comma";
            this.radiobutton_Comma.TabStop = true;
            this.radiobutton_Comma.UseVisualStyleBackColor = true;
            //
            // radiobutton_Tab
            //
            resources.ApplyResources(this.radiobutton_Tab, "radiobutton_Tab");
            this.radiobutton_Tab.Name = "radiobutton_Tab";
            this.radiobutton_Tab.TabStop = true;
            this.radiobutton_Tab.UseVisualStyleBackColor = true;
          
            //
            // EleHostOK_Button
            //
            resources.ApplyResources(this.EleHostOK_Button, "EleHostOK_Button");
            this.EleHostOK_Button.Name = "EleHostOK_Button";
            this.EleHostOK_Button.Child = WpfOK_Button;

            //
            // EleHostCancel_Button
            //
            resources.ApplyResources(this.EleHostCancel_Button, "EleHostCancel_Button");
            this.EleHostCancel_Button.Name = "EleHostCancel_Button";
            this.EleHostCancel_Button.Child = WpfCancel_Button;
            //
            // MainPanelLeft
            //
            this.MainPanelLeft.BackColor = System.Drawing.SystemColors.Window;
            this.MainPanelLeft.Controls.Add(this.groupbox_ExportType);
            resources.ApplyResources(this.MainPanelLeft, "MainPanelLeft");
            this.MainPanelLeft.Name = "MainPanelLeft";
            //
            // MainPanelRight
            //
            this.MainPanelRight.BackColor = System.Drawing.SystemColors.Window;
            this.MainPanelRight.Controls.Add(this.groupbox_SplitChar);
            resources.ApplyResources(this.MainPanelRight, "MainPanelRight");
            this.MainPanelRight.Name = "MainPanelRight";
            //
            // MainPanelBottom
            //
            this.MainPanelBottom.BackColor = System.Drawing.SystemColors.Window;
            this.MainPanelBottom.Controls.Add(this.groupbox_ExcelInfo);
            resources.ApplyResources(this.MainPanelBottom, "MainPanelBottom");
            this.MainPanelBottom.Name = "MainPanelBottom";
            //
            // ExportTextFileDlg
            //
            this.AcceptButton = this.OK_Button;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(219, 219, 220);
            this.CancelButton = this.Cancel_Button;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.MainPanelBottom);
            this.Controls.Add(this.MainPanelRight);
            this.Controls.Add(this.MainPanelLeft);
            this.Controls.Add(this.EleHostCancel_Button);
            this.Controls.Add(this.EleHostOK_Button);
            this.Controls.Add(this.Cancel_Button);
            this.Controls.Add(this.OK_Button);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportTextFileDlg";
            this.ShowInTaskbar = false;
            this.groupbox_ExportType.ResumeLayout(false);
            this.groupbox_ExportType.PerformLayout();
            this.groupbox_ExcelInfo.ResumeLayout(false);
            this.groupbox_ExcelInfo.PerformLayout();
            this.groupbox_SplitChar.ResumeLayout(false);
            this.groupbox_SplitChar.PerformLayout();
            this.MainPanelLeft.ResumeLayout(false);
            this.MainPanelRight.ResumeLayout(false);
            this.MainPanelBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

    }
}

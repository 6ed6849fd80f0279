using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;
using itpak.Solronix;

namespace itpak
{
    /// <summary>
    /// The main form of the classic application: the project (.it3) files, the task list and its
    /// editors, the device table, the options, and the late-bound Excel objects that the task
    /// editors and the measurement share. The measurement run itself is in TFormMain.DataAcq.cs.
    /// </summary>
    public partial class TFormMain : System.Windows.Forms.Form
    {
        #region "Excel"
        /// <summary>
        /// Excel constants used through late binding (Application.Cursor): xlCorner has the value
        /// of the wait cursor, xlDefaultlCursor that of the default cursor.
        /// </summary>
        public enum XlConstants
        {
            xlCorner = 2,
            xlDefaultlCursor = -4143
        }

        /// <summary>
        /// Worksheet.EnableSelection while a sheet is protected.
        /// </summary>
        public enum XlEnableSelection
        {
            xlNoSelection = -4142
        }

        // Excel.Application, its Workbooks, the current Workbook and Worksheet (late bound)
        public dynamic m_oExcel;
        public dynamic m_oBooks;
        public dynamic m_oBook;
        public dynamic m_oSheet;

        // 最後に参照したブック名 (ComExcel.ExistBook)
        public string m_bookName;

        // 自動回復の保存 (ComExcel.SetExcelProtect): held from the first protection until it is
        // removed, null while none is held
        public bool? m_bExcelAutoSave;
        #endregion

        // 終了処理中
        public bool m_isClose;

        private ComExcel m_comExcel;

        // 画面更新中はテキスト変更を拾わない
        private bool m_bViewUpdating;

        private const string PROJECT_FILE_EXT = ".it3";
        private const string INI_FILE_NAME = "itpak.ini";

        #region "コンストラクタ"
        public TFormMain()
        {
            Load += TFormMain_Load;
            FormClosing += TFormMain_FormClosing;
            FormClosed += TFormMain_FormClosed;
            InitializeComponent();

            // プロジェクトファイル
            NewProjectStripMenuItem.Click += NewProjectStripMenuItem_Click;
            NewToolStripButton.Click += NewProjectStripMenuItem_Click;
            OpenProjectStripMenuItem.Click += OpenProjectStripMenuItem_Click;
            OpenToolStripButton.Click += OpenProjectStripMenuItem_Click;
            SaveProjectStripMenuItem.Click += SaveProjectStripMenuItem_Click;
            SaveToolStripButton.Click += SaveProjectStripMenuItem_Click;
            SaveAsProjectStripMenuItem.Click += SaveAsProjectStripMenuItem_Click;
            SaveAsToolStripButton.Click += SaveAsProjectStripMenuItem_Click;
            ExitStripMenuItem.Click += ExitStripMenuItem_Click;

            // タスク
            AddProcedureStripMenuItem.Click += AddProcedureStripMenuItem_Click;
            AddProcedureToolStripButton.Click += AddProcedureStripMenuItem_Click;
            EditProcedureStripMenuItem.Click += EditProcedureStripMenuItem_Click;
            EditProcedureToolStripButton.Click += EditProcedureStripMenuItem_Click;
            DeleteProcedureStripMenuItem.Click += DeleteProcedureStripMenuItem_Click;
            DeleteProcedureToolStripButton.Click += DeleteProcedureStripMenuItem_Click;
            listview_Task.SelectedIndexChanged += listview_Task_SelectedIndexChanged;
            listview_Task.DoubleClick += EditProcedureStripMenuItem_Click;

            // 計測・出力
            StartDaqToolStripMenuItem.Click += StartDaqToolStripMenuItem_Click;
            RunProjectToolStripButton.Click += StartDaqToolStripMenuItem_Click;
            ExportExcelFileToolStripMenuItem.Click += ExportExcelFileToolStripMenuItem_Click;
            ExportExcelFileToolStripButton.Click += ExportExcelFileToolStripMenuItem_Click;
            ExportTextFileToolStripMenuItem.Click += ExportTextFileToolStripMenuItem_Click;
            ExportTextFileToolStripButton.Click += ExportTextFileToolStripMenuItem_Click;

            // 設定
            DeviceInfoStripMenuItem.Click += DeviceInfoStripMenuItem_Click;
            OptionStripMenuItem.Click += OptionStripMenuItem_Click;
            VersionInfoToolStripMenuItem.Click += VersionInfoToolStripMenuItem_Click;

            // プロジェクト情報
            radiobutton_ExcelInputProcess.Click += radiobutton_ExcelInputProcess_Click;
            radiobutton_KeyEmuInputProcess.Click += radiobutton_KeyEmuInputProcess_Click;
            tsTextBox_Description.TextChanged += tsTextBox_Description_TextChanged;

            // The task list and the device list are drawn by the shared list view handlers, which
            // tell the two apart by their names.
            foreach (ListView view in new ListView[] { listview_Task, listview_DeviceLinkInfo })
            {
                view.OwnerDraw = true;
                view.DrawColumnHeader += FormMainHelper.ComListview_DrawColumnHeaderEvent;
                view.DrawItem += FormMainHelper.ComListview_DrawItem;
                view.DrawSubItem += FormMainHelper.ComListview_DrawSubItem;
            }

            // The Excel helper works on this form's Excel objects; the measurement helpers reach
            // the form and Excel through it.
            m_comExcel = new ComExcel();
            m_comExcel.Init(this);
            FormMainHelper.Init(this, m_comExcel);
            FormGuidanceHelper.Init(m_comExcel);

            // The task editor reads the project lists, so they exist from the start.
            if (CommonModule.m_GroupNameList == null)
            {
                InitProjectInfo();
            }
        }
        #endregion

        #region "起動・表示"
        /// <summary>
        /// Puts the serial port tables into the state "no port open", so that closing or listing
        /// ports works before the first port is opened.
        /// </summary>
        public void InitSerialPortConfig()
        {
            ComPortManage.SerialPortArray = new SerialPort[0];
            ComPortManage.IsOpenCom = new bool[0];
            ComPortManage.OpenComNameArray = new string[0];
            ComPortManage.RecieveData = new string[0];
            ComPortManage.QueryData = new bool[0];
            ComPortManage.ConnectRetCodeArray = new int[0];
            ComPortManage.RecvDateTimeList.Clear();
            ComPortManage.TaskComPortList.Clear();
            CommonModule.m_strTaskComPort.Clear();
            CommonModule.m_strTaskComPortFSW.Clear();
        }

        /// <summary>
        /// Shows the main form with the current project (bShow true) or hides it.
        /// </summary>
        public void ShowCommand(bool bShow)
        {
            if (bShow)
            {
                UpdateViewResourceString();
                UpdateProjectView();
                Show();
                if (WindowState == FormWindowState.Minimized)
                {
                    WindowState = FormWindowState.Normal;
                }
                Activate();
            }
            else
            {
                Hide();
            }
        }

        /// <summary>
        /// Switches the interface language: the thread's UI culture and the texts of
        /// ResourceModule, then the texts of this form.
        /// </summary>
        public void UpdateViewCulture(string strCulture)
        {
            CommonModule.SetInitCulture(strCulture);
            UpdateViewResourceString();
        }

        /// <summary>
        /// Applies the texts of a form's resources for the current UI culture to the form, its
        /// controls and their tool strip items. Only the texts are applied, so sizes and positions
        /// that a dialog has changed stay as they are; the texts of edit boxes, lists and number
        /// boxes are values, not captions, and are left alone.
        /// </summary>
        public void UpdateControlCultureUI(Control form, ComponentResourceManager resources)
        {
            CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentUICulture;

            string text = GetResourceText(resources, "$this", culture);
            if (text != null)
            {
                form.Text = text;
            }
            ApplyControlTexts(form.Controls, resources, culture);
        }

        private static void ApplyControlTexts(Control.ControlCollection controls, ComponentResourceManager resources, CultureInfo culture)
        {
            foreach (Control control in controls)
            {
                if (!(control is TextBoxBase) && !(control is ListControl) && !(control is UpDownBase))
                {
                    string text = GetResourceText(resources, control.Name, culture);
                    if (text != null)
                    {
                        control.Text = text;
                    }
                }

                ToolStrip strip = control as ToolStrip;
                if (strip != null)
                {
                    ApplyItemTexts(strip.Items, resources, culture);
                }

                ApplyControlTexts(control.Controls, resources, culture);
            }
        }

        private static void ApplyItemTexts(ToolStripItemCollection items, ComponentResourceManager resources, CultureInfo culture)
        {
            foreach (ToolStripItem item in items)
            {
                if (!(item is ToolStripControlHost))
                {
                    string text = GetResourceText(resources, item.Name, culture);
                    if (text != null)
                    {
                        item.Text = text;
                    }
                }

                ToolStripDropDownItem dropDown = item as ToolStripDropDownItem;
                if (dropDown != null)
                {
                    ApplyItemTexts(dropDown.DropDownItems, resources, culture);
                }
            }
        }

        private static string GetResourceText(ComponentResourceManager resources, string name, CultureInfo culture)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }

            try
            {
                return resources.GetString(name + ".Text", culture);
            }
            catch (Exception)
            {
                // A resource of that name that is not a string is no text.
                return null;
            }
        }

        /// <summary>
        /// Called before the quick menu hands over to this form: the view is brought up to the
        /// project as it is now (a project may have been opened or replaced from the quick menu).
        /// </summary>
        public void PrepareSwitchToMainMenu()
        {
            CopyGroupListToEditList();
            UpdateViewResourceString();
            UpdateProjectView();
        }

        private void TFormMain_Load(object sender, EventArgs e)
        {
            UpdateViewResourceString();

            // 前回使用したプロジェクトを開く
            if (CommonModule.m_nUseLastProject == 1 && string.IsNullOrEmpty(CommonModule.m_strCurProjectName) &&
                CommonModule.m_sRecentITPFile.Count > 0)
            {
                string strLastProject = CommonModule.m_sRecentITPFile[0];
                if (File.Exists(strLastProject))
                {
                    OpenProjectFile(this, strLastProject);
                }
            }

            UpdateProjectView();
        }

        /// <summary>
        /// 画面のSTRを更新する
        /// </summary>
        private void UpdateViewResourceString()
        {
            // データ入力メニュー
            DataIFProcessStripMenuItem.Text = ResourceModule.gDataIFProcessMenu;
            AddProcedureStripMenuItem.Text = ResourceModule.gAddRecipe;
            EditProcedureStripMenuItem.Text = ResourceModule.gEditRecipe;
            DeleteProcedureStripMenuItem.Text = ResourceModule.gDeleteRecipe;
            StartDaqToolStripMenuItem.Text = ResourceModule.gStartDaqToolMenu;
            ExportDataFileToolStripMenuItem.Text = ResourceModule.gExportDataFileToolMenu;
            ExportExcelFileToolStripMenuItem.Text = ResourceModule.gExportExcelFileToolMenu;
            ExportTextFileToolStripMenuItem.Text = ResourceModule.gExportTextFileToolMenu;

            // 設定メニュー
            SetupStripMenuItem.Text = ResourceModule.gSetuMenu;
            DeviceInfoStripMenuItem.Text = ResourceModule.gDeviceInfoMenu;
            OptionStripMenuItem.Text = ResourceModule.gOptionStripMenuItem;
            VersionInfoToolStripMenuItem.Text = ResourceModule.gVersionInfoToolMenu;

            // ファイルメニュー
            FileToolStripDropDownButton.Text = ResourceModule.gFileMenu;
            NewProjectStripMenuItem.Text = ResourceModule.gNewProjectMenu;
            OpenProjectStripMenuItem.Text = ResourceModule.gOpenProjectMenu;
            SaveProjectStripMenuItem.Text = ResourceModule.gSaveProjectMenu;
            SaveAsProjectStripMenuItem.Text = ResourceModule.gSaveAsProjectMenu;
            RecentProjectStripMenuItem.Text = ResourceModule.gRecentProjectMenu;
            ExitStripMenuItem.Text = ResourceModule.gExitMenu;

            // ツールバー
            NewToolStripButton.Text = ResourceModule.gNewToolButton;
            OpenToolStripButton.Text = ResourceModule.gOpenToolButton;
            SaveToolStripButton.Text = ResourceModule.gSaveToolButton;
            SaveAsToolStripButton.Text = ResourceModule.gSaveAsToolButton;
            AddProcedureToolStripButton.Text = ResourceModule.gDataIFAddButton;
            EditProcedureToolStripButton.Text = ResourceModule.gDataIFEditToolButton;
            DeleteProcedureToolStripButton.Text = ResourceModule.gDataIFDeleteToolButton;
            RunProjectToolStripButton.Text = ResourceModule.gDataIFRunToolButton;
            ExportExcelFileToolStripButton.Text = ResourceModule.gExportExcelFileToolButton;
            ExportTextFileToolStripButton.Text = ResourceModule.gExportTextFileToolButton;
            tsLabel_Description.Text = ResourceModule.gDescription + " :";

            // プロジェクト情報
            groupbox_DataIFAction.Text = ResourceModule.gDataIFAction;
            radiobutton_ExcelInputProcess.Text = ResourceModule.gExcelDataIFAction;
            radiobutton_KeyEmuInputProcess.Text = ResourceModule.gKeyEmuDataIFAction;
            label_TaskList.Text = ResourceModule.gRecipeList + " :";
            ColumnHeader_TaskName.Text = ResourceModule.gListItemRecipe;
            ColumnHeader_TaskType.Text = ResourceModule.gRecipeType;
            label_DeviceLinkInfo.Text = ResourceModule.gToolList + " :";
            ColumnHeader_DeviceNo.Text = ResourceModule.gListItemToolNo;
            ColumnHeader_ComPort.Text = ResourceModule.gListItemComPort;
            ColumnHeader_Assign.Text = ResourceModule.gListItemToolAssign;

            ViewProjectFileName(CommonModule.m_strCurProjectName);
            UpdateTaskListView();
        }

        /// <summary>
        /// Shows the project file in the title bar and the status bar; an empty path shows none.
        /// </summary>
        public void ViewProjectFileName(string strPath)
        {
            if (string.IsNullOrEmpty(strPath))
            {
                Text = ResourceModule.gProductsName;
                tsStatusLabel_ProjectFile.Text = ResourceModule.gProcedureFileName + " :";
            }
            else
            {
                Text = ResourceModule.gProductsName + " - " + Path.GetFileName(strPath);
                tsStatusLabel_ProjectFile.Text = ResourceModule.gProcedureFileName + " : " + strPath;
            }
        }

        /// <summary>
        /// Shows the project settings, the task list and the recent files.
        /// </summary>
        private void UpdateProjectView()
        {
            m_bViewUpdating = true;
            try
            {
                tsTextBox_Description.Text = CommonModule.m_sProjectComment ?? string.Empty;
                radiobutton_ExcelInputProcess.Checked = (CommonModule.m_nTaskProcess == CommonModule.TASK_USER);
                radiobutton_KeyEmuInputProcess.Checked = (CommonModule.m_nTaskProcess == CommonModule.TASK_INDIVIDUAL);
            }
            finally
            {
                m_bViewUpdating = false;
            }

            UpdateTaskListView();
            UpdateRecentFileMenu();
        }

        /// <summary>
        /// Lists the tasks of the project; the selection is kept where it can be.
        /// </summary>
        private void UpdateTaskListView()
        {
            int nSelected = GetSelectedTaskIndex();

            listview_Task.BeginUpdate();
            listview_Task.Items.Clear();
            for (int i = 0; i < CommonModule.m_GroupNameList.Length; i++)
            {
                ListViewItem item = new ListViewItem(CommonModule.m_GroupNameList[i]);
                item.SubItems.Add(GetTaskTypeString(CommonModule.m_GroupDataList[i].TaskType));
                listview_Task.Items.Add(item);
            }
            listview_Task.EndUpdate();

            if (listview_Task.Items.Count > 0)
            {
                if (nSelected < 0 || nSelected >= listview_Task.Items.Count)
                {
                    nSelected = 0;
                }
                listview_Task.Items[nSelected].Selected = true;
            }

            UpdateDeviceLinkInfoView();
            UpdateMenuStatus();
        }

        private static string GetTaskTypeString(int nTaskType)
        {
            switch (nTaskType)
            {
                case 0:
                    return ResourceModule.gSequential;
                case 1:
                    return ResourceModule.gBatch;
                case 2:
                    return ResourceModule.gIndividual;
                default:
                    return string.Empty;
            }
        }

        private int GetSelectedTaskIndex()
        {
            if (listview_Task.SelectedIndices.Count > 0)
            {
                return listview_Task.SelectedIndices[0];
            }
            return -1;
        }

        private void SelectTask(int nIndex)
        {
            if (nIndex >= 0 && nIndex < listview_Task.Items.Count)
            {
                listview_Task.SelectedIndices.Clear();
                listview_Task.Items[nIndex].Selected = true;
                listview_Task.EnsureVisible(nIndex);
            }
        }

        /// <summary>
        /// Lists the devices of the selected task: number, COM port and the cells they fill.
        /// </summary>
        private void UpdateDeviceLinkInfoView()
        {
            const string methodName = "TFormMain.UpdateDeviceLinkInfoView";

            listview_DeviceLinkInfo.BeginUpdate();
            listview_DeviceLinkInfo.Items.Clear();
            try
            {
                int nIndex = GetSelectedTaskIndex();
                if (nIndex >= 0 && nIndex < CommonModule.m_GroupDataList.Length)
                {
                    CommonModule.GROUP_DATA data = CommonModule.m_GroupDataList[nIndex];
                    for (int i = 0; i < data.DeviceCount; i++)
                    {
                        string[] deviceIDs = data.DeviceID[i] ?? new string[0];
                        ListViewItem item = new ListViewItem(string.Join(", ", deviceIDs));
                        item.SubItems.Add(deviceIDs.Length > 0 ? GetDeviceComPort(deviceIDs[0], data.DeviceType[i]) : string.Empty);
                        item.SubItems.Add(GetDeviceAssignString(data, i));
                        listview_DeviceLinkInfo.Items.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                ComLogger.Log.Exception(methodName, ex);
            }
            finally
            {
                listview_DeviceLinkInfo.EndUpdate();
            }
        }

        private static string GetDeviceAssignString(CommonModule.GROUP_DATA data, int nDevice)
        {
            // Keystrokes go to the window in front, not to cells.
            if (CommonModule.m_nTaskProcess != CommonModule.TASK_USER)
            {
                return "-";
            }

            // An individual task has a range of its own for each device; without an assignment
            // all devices share the task's range.
            if (data.TaskType == 2)
            {
                return data.CellRangeStart[nDevice] + ":" + data.CellRangeEnd[nDevice];
            }
            if (data.DeviceAssign == CommonModule.DATA_ASSIGN_NONE)
            {
                return data.CellRangeStart[0] + ":" + data.CellRangeEnd[0];
            }
            return data.CellAssignStart[nDevice] + ":" + data.CellAssignEnd[nDevice];
        }

        /// <summary>
        /// Enables the commands that need a task, a selected task or an Excel project. The way of
        /// putting data in can only be changed while the project has no task, and so can the
        /// device numbers (SetDeviceInfodlg follows radiobutton_ExcelInputProcess.Enabled).
        /// </summary>
        private void UpdateMenuStatus()
        {
            bool bTaskExist = CommonModule.m_GroupNameList.Length > 0;
            bool bSelected = GetSelectedTaskIndex() >= 0;
            bool bExcelTask = bTaskExist && CommonModule.m_nTaskProcess == CommonModule.TASK_USER;

            EditProcedureStripMenuItem.Enabled = bSelected;
            EditProcedureToolStripButton.Enabled = bSelected;
            DeleteProcedureStripMenuItem.Enabled = bSelected;
            DeleteProcedureToolStripButton.Enabled = bSelected;
            StartDaqToolStripMenuItem.Enabled = bTaskExist;
            RunProjectToolStripButton.Enabled = bTaskExist;
            ExportDataFileToolStripMenuItem.Enabled = bExcelTask;
            ExportExcelFileToolStripMenuItem.Enabled = bExcelTask;
            ExportTextFileToolStripMenuItem.Enabled = bExcelTask;
            ExportExcelFileToolStripButton.Enabled = bExcelTask;
            ExportTextFileToolStripButton.Enabled = bExcelTask;

            radiobutton_ExcelInputProcess.Enabled = !bTaskExist;
            radiobutton_KeyEmuInputProcess.Enabled = !bTaskExist;
        }

        private void listview_Task_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateDeviceLinkInfoView();
            UpdateMenuStatus();
        }

        private void radiobutton_ExcelInputProcess_Click(object sender, EventArgs e)
        {
            CommonModule.m_nTaskProcess = CommonModule.TASK_USER;
            UpdateMenuStatus();
        }

        private void radiobutton_KeyEmuInputProcess_Click(object sender, EventArgs e)
        {
            CommonModule.m_nTaskProcess = CommonModule.TASK_INDIVIDUAL;
            UpdateMenuStatus();
        }

        private void tsTextBox_Description_TextChanged(object sender, EventArgs e)
        {
            if (!m_bViewUpdating)
            {
                CommonModule.m_sProjectComment = tsTextBox_Description.Text;
            }
        }
        #endregion

        #region "プロジェクトファイル"
        /// <summary>
        /// Project settings of an empty project, with no task.
        /// </summary>
        private static void InitProjectInfo()
        {
            CommonModule.m_strCurProjectName = string.Empty;
            CommonModule.m_sProjectComment = string.Empty;
            CommonModule.m_nTaskProcess = CommonModule.TASK_USER;
            CommonModule.m_nProjectRepeatEnable = 0;
            CommonModule.m_nProjectRepeatCount = 1;
            CommonModule.m_nProjectRepeatDirection = 0;
            CommonModule.m_nProjectRepeatOffset = 0;
            CommonModule.m_nIgnoreDaqError = 0;
            CommonModule.m_nElapsedTimerEnable = 0;
            CommonModule.m_nElapsedTimerMaxCount = 5;
            CommonModule.m_nTimeIntervalHH = 0;
            CommonModule.m_nTimeIntervalMM = 0;
            CommonModule.m_nTimeIntervalSS = 0;
            CommonModule.m_nTimeIntervalFF = 0;

            CommonModule.m_GroupNameList = new string[0];
            CommonModule.m_GroupDataList = new CommonModule.GROUP_DATA[0];
            CommonModule.m_editGroupNameList = new string[0];
            CommonModule.m_editGroupDataList = new CommonModule.GROUP_DATA[0];
            CommonModule.m_bGroupListExist = false;
            CommonModule.m_nCurGroupID = 0;
            CommonModule.m_nPreGroupID = 0;
        }

        /// <summary>
        /// Starts a new, empty project.
        /// </summary>
        public void NewProjectFile()
        {
            InitProjectInfo();
            ViewProjectFileName(string.Empty);
            UpdateProjectView();
        }

        /// <summary>
        /// Lets the user choose a project file and loads it; true when it was loaded.
        /// </summary>
        public bool QuickOpenProjectFile(dynamic ownerWindow)
        {
            string strPath = SelectOpenProjectFile((object)ownerWindow);
            if (string.IsNullOrEmpty(strPath))
            {
                return false;
            }
            return OpenProjectFile((object)ownerWindow, strPath);
        }

        private string SelectOpenProjectFile(object owner)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.InitialDirectory = CommonModule.m_strLastProjectPath;
                dlg.Filter = ResourceModule.gRecipeFileFilter + "(*.it3)|*.it3";
                dlg.FilterIndex = 1;
                dlg.RestoreDirectory = true;

                if (ShowCommonDialog(dlg, owner) == DialogResult.OK)
                {
                    return dlg.FileName;
                }
            }
            return null;
        }

        /// <summary>
        /// Loads a project file with CommonModule.LoadITPAKConfigFile. A file that cannot be read,
        /// or that has a task that cannot be read, leaves an empty project.
        /// </summary>
        private bool OpenProjectFile(object owner, string strPath)
        {
            const string methodName = "TFormMain.OpenProjectFile";
            object errOwner = owner ?? this;

            if (string.Compare(Path.GetExtension(strPath), PROJECT_FILE_EXT, true) != 0)
            {
                CommonModule.DisplayError(errOwner, ResourceModule.gMessage21 + "\r\n" + strPath, ResourceModule.gCaption1);
                return false;
            }

            if (!File.Exists(strPath))
            {
                RemoveRecentFile(strPath);
                UpdateRecentFileMenu();
                CommonModule.DisplayError(errOwner, ResourceModule.gMessage9 + "\r\n" + strPath, ResourceModule.gCaption1);
                return false;
            }

            ComLogger.Log.Debug(methodName, strPath);
            bool bLoaded = CommonModule.LoadITPAKConfigFile(strPath) != 0;
            string strMessage = ResourceModule.gMessage9;
            if (bLoaded)
            {
                for (int i = 0; i < CommonModule.m_GroupDataList.Length; i++)
                {
                    if (!CommonModule.m_GroupDataList[i].State)
                    {
                        bLoaded = false;
                        strMessage = ResourceModule.gMessage20;
                        break;
                    }
                }
            }

            if (!bLoaded)
            {
                // The load has already replaced part of the project, so nothing of it is kept.
                NewProjectFile();
                CommonModule.DisplayError(errOwner, strMessage + "\r\n" + strPath, ResourceModule.gCaption1);
                return false;
            }

            CommonModule.m_strCurProjectName = strPath;
            CommonModule.m_strLastProjectPath = Path.GetDirectoryName(strPath);
            CopyGroupListToEditList();
            AddRecentFile(strPath);

            ViewProjectFileName(strPath);
            UpdateProjectView();
            return true;
        }

        /// <summary>
        /// Saves the project with CommonModule.SaveITPAKConfigFile, which gives the file the .it3
        /// extension and shows its name.
        /// </summary>
        private bool SaveProjectFile(string strPath)
        {
            const string methodName = "TFormMain.SaveProjectFile";

            if (CommonModule.m_GroupNameList.Length == 0)
            {
                CommonModule.DisplayError(this, ResourceModule.gMessage16, ResourceModule.gCaption1);
                return false;
            }

            int nRet;
            try
            {
                nRet = CommonModule.SaveITPAKConfigFile(strPath);
            }
            catch (Exception ex)
            {
                ComLogger.Log.Exception(methodName, ex);
                nRet = 0;
            }

            if (nRet == 0)
            {
                CommonModule.DisplayError(this, ResourceModule.gMessage10 + "\r\n" + strPath, ResourceModule.gCaption1);
                return false;
            }

            CommonModule.m_strLastProjectPath = Path.GetDirectoryName(CommonModule.m_strCurProjectName);
            AddRecentFile(CommonModule.m_strCurProjectName);
            ViewProjectFileName(CommonModule.m_strCurProjectName);
            return true;
        }

        private bool SaveAsProjectFile()
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.InitialDirectory = CommonModule.m_strLastProjectPath;
                dlg.Filter = ResourceModule.gRecipeFileFilter + "(*.it3)|*.it3";
                dlg.FilterIndex = 1;
                dlg.DefaultExt = "it3";
                dlg.AddExtension = true;
                dlg.RestoreDirectory = true;
                if (!string.IsNullOrEmpty(CommonModule.m_strCurProjectName))
                {
                    dlg.FileName = Path.GetFileName(CommonModule.m_strCurProjectName);
                }

                if (dlg.ShowDialog(this) != DialogResult.OK)
                {
                    return false;
                }
                return SaveProjectFile(dlg.FileName);
            }
        }

        private void NewProjectStripMenuItem_Click(object sender, EventArgs e)
        {
            NewProjectFile();
        }

        private void OpenProjectStripMenuItem_Click(object sender, EventArgs e)
        {
            QuickOpenProjectFile(this);
        }

        private void SaveProjectStripMenuItem_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(CommonModule.m_strCurProjectName))
            {
                SaveAsProjectFile();
            }
            else
            {
                SaveProjectFile(CommonModule.m_strCurProjectName);
            }
        }

        private void SaveAsProjectStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveAsProjectFile();
        }

        private void ExitStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Puts a project file at the top of the recent files (m_nRecentSize entries at most).
        /// </summary>
        private void AddRecentFile(string strPath)
        {
            RemoveRecentFile(strPath);
            CommonModule.m_sRecentITPFile.Insert(strPath, 0);
            while (CommonModule.m_sRecentITPFile.Count > CommonModule.m_nRecentSize)
            {
                CommonModule.m_sRecentITPFile.RemoveAt(CommonModule.m_nRecentSize);
            }
            UpdateRecentFileMenu();
        }

        private static void RemoveRecentFile(string strPath)
        {
            for (int i = CommonModule.m_sRecentITPFile.Count - 1; i >= 0; i--)
            {
                if (string.Compare(CommonModule.m_sRecentITPFile[i], strPath, true) == 0)
                {
                    CommonModule.m_sRecentITPFile.RemoveAt(i);
                }
            }
        }

        private void UpdateRecentFileMenu()
        {
            RecentProjectStripMenuItem.DropDownItems.Clear();
            for (int i = 0; i < CommonModule.m_sRecentITPFile.Count; i++)
            {
                string strPath = CommonModule.m_sRecentITPFile[i];
                ToolStripMenuItem item = new ToolStripMenuItem("&" + (i + 1).ToString() + " " + strPath);
                item.Tag = strPath;
                item.Click += RecentFileStripMenuItem_Click;
                RecentProjectStripMenuItem.DropDownItems.Add(item);
            }
            RecentProjectStripMenuItem.Enabled = CommonModule.m_sRecentITPFile.Count > 0;
        }

        private void RecentFileStripMenuItem_Click(object sender, EventArgs e)
        {
            string strPath = Conversions.ToString(((ToolStripItem)sender).Tag);
            OpenProjectFile(this, strPath);
        }
        #endregion

        #region "タスク"
        /// <summary>
        /// The task editor works on the edit lists; they start as a copy of the project's lists.
        /// </summary>
        private static void CopyGroupListToEditList()
        {
            CommonModule.m_editGroupNameList = (string[])CommonModule.m_GroupNameList.Clone();
            CommonModule.m_editGroupDataList = (CommonModule.GROUP_DATA[])CommonModule.m_GroupDataList.Clone();
            for (int i = 0; i < CommonModule.m_editGroupDataList.Length; i++)
            {
                CommonModule.m_editGroupDataList[i].Name = CommonModule.m_editGroupNameList[i];
            }
            CommonModule.m_bGroupListExist = CommonModule.m_GroupNameList.Length > 0;
        }

        /// <summary>
        /// The edit lists become the project's lists once the task editor returned OK.
        /// </summary>
        private static void CopyEditListToGroupList()
        {
            CommonModule.m_GroupNameList = (string[])CommonModule.m_editGroupNameList.Clone();
            CommonModule.m_GroupDataList = (CommonModule.GROUP_DATA[])CommonModule.m_editGroupDataList.Clone();
            CommonModule.m_bGroupListExist = CommonModule.m_GroupNameList.Length > 0;
        }

        private void AddProcedureStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CommonModule.m_GroupNameList.Length > My_Project.Constants.MAX_TASKGROUP_NO)
            {
                CommonModule.DisplayError(this, ResourceModule.gMessage22, ResourceModule.gCaption1);
                return;
            }

            ShowAddTaskDlg(0, -1);
        }

        private void EditProcedureStripMenuItem_Click(object sender, EventArgs e)
        {
            int nIndex = GetSelectedTaskIndex();
            if (nIndex < 0)
            {
                CommonModule.DisplayError(this, ResourceModule.gMessage17, ResourceModule.gCaption1);
                return;
            }

            // The editor lists the sheets of the task's workbook from m_WorkSheetArray, so the
            // workbook is opened first.
            if (CommonModule.m_nTaskProcess == CommonModule.TASK_USER && CommonModule.m_GroupDataList[nIndex].TaskType != 2)
            {
                CommonModule.m_WorkSheetArray = new string[0];
                OpenWorkBook(CommonModule.m_GroupDataList[nIndex].ExcelBookName[0]);
            }

            ShowAddTaskDlg(1, nIndex);
        }

        /// <summary>
        /// Opens the task editor: nMode 0 adds a task, 1 edits task nIndex.
        /// </summary>
        private void ShowAddTaskDlg(int nMode, int nIndex)
        {
            CopyGroupListToEditList();

            using (AddTaskDlg dlg = new AddTaskDlg())
            {
                dlg.SetDialogViewMode(nMode);
                if (nMode == 1)
                {
                    dlg.SetEditTaskIndex(nIndex);
                }

                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    CopyEditListToGroupList();
                    if (nMode == 0)
                    {
                        nIndex = CommonModule.m_GroupNameList.Length - 1;
                    }
                }
            }

            UpdateProjectView();
            SelectTask(nIndex);
        }

        private void DeleteProcedureStripMenuItem_Click(object sender, EventArgs e)
        {
            int nIndex = GetSelectedTaskIndex();
            if (nIndex < 0)
            {
                CommonModule.DisplayError(this, ResourceModule.gMessage17, ResourceModule.gCaption1);
                return;
            }

            string strMessage = ResourceModule.gMessage7 + "\r\n" + CommonModule.m_GroupNameList[nIndex];
            if (CommonModule.DisplayQuestion(this, strMessage, ResourceModule.gCaption2, 1) != (int)DialogResult.Yes)
            {
                return;
            }

            List<string> names = new List<string>(CommonModule.m_GroupNameList);
            List<CommonModule.GROUP_DATA> datas = new List<CommonModule.GROUP_DATA>(CommonModule.m_GroupDataList);
            names.RemoveAt(nIndex);
            datas.RemoveAt(nIndex);
            CommonModule.m_GroupNameList = names.ToArray();
            CommonModule.m_GroupDataList = datas.ToArray();
            CopyGroupListToEditList();

            UpdateProjectView();
            SelectTask(Math.Min(nIndex, CommonModule.m_GroupNameList.Length - 1));
        }

        private void StartDaqToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ExecuteDataAcq(this, false);
        }

        private void ExportExcelFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ExportExcelFilePrc(this);
        }

        private void ExportTextFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ExportTextFilePrc(this);
        }
        #endregion

        #region "機器情報・オプション・バージョン"
        private void DeviceInfoStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog edits a copy of the device list, which is taken over only on OK.
            CommonModule.USBIT_DATA[] devices = CommonModule.m_VCPITDevicesInfo ?? new CommonModule.USBIT_DATA[0];
            CommonModule.m_tempVCPITDevicesInfo = (CommonModule.USBIT_DATA[])devices.Clone();

            using (Devicedlg dlg = new Devicedlg())
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    CommonModule.m_VCPITDevicesInfo = (CommonModule.USBIT_DATA[])CommonModule.m_tempVCPITDevicesInfo.Clone();
                    UpdateITVCPDevicesInfo();
                    UpdateDeviceLinkInfoView();
                }
            }
        }

        /// <summary>
        /// Takes the numbers and names of the connected devices (m_VCPITDevicesInfo) into the
        /// device table (m_USBITInfo) and saves the table to itpak.ini [USBIT Info]. A record of
        /// another device that holds a number now given to a connected device is removed, so that
        /// no number is registered twice.
        /// </summary>
        public void UpdateITVCPDevicesInfo()
        {
            const string methodName = "TFormMain.UpdateITVCPDevicesInfo";

            CommonModule.USBIT_DATA[] records = CommonModule.m_USBITInfo ?? new CommonModule.USBIT_DATA[0];
            CommonModule.USBIT_DATA[] devices = CommonModule.m_VCPITDevicesInfo ?? new CommonModule.USBIT_DATA[0];
            int nOldNum = records.Length;
            bool[] matched = new bool[records.Length];

            // 接続機器の記録を更新
            foreach (CommonModule.USBIT_DATA device in devices)
            {
                for (int j = 0; j < records.Length; j++)
                {
                    if (string.Compare(records[j].Type, device.Type, true) == 0 &&
                        string.Compare(records[j].SerialNo, device.SerialNo, true) == 0)
                    {
                        records[j].DeviceID = device.DeviceID;
                        records[j].Name = device.Name;
                        records[j].ComPort = device.ComPort;
                        records[j].Enabled = true;
                        records[j].Deleted = false;
                        matched[j] = true;
                        break;
                    }
                }
            }

            // 番号が重なる別機器の記録を削除
            for (int j = 0; j < records.Length; j++)
            {
                if (matched[j])
                {
                    continue;
                }
                foreach (CommonModule.USBIT_DATA device in devices)
                {
                    if (string.Equals(records[j].DeviceID, device.DeviceID))
                    {
                        records[j].Deleted = true;
                        break;
                    }
                }
            }

            List<CommonModule.USBIT_DATA> kept = new List<CommonModule.USBIT_DATA>();
            foreach (CommonModule.USBIT_DATA record in records)
            {
                if (!record.Deleted)
                {
                    kept.Add(record);
                }
            }
            CommonModule.m_USBITInfo = kept.ToArray();

            try
            {
                CommonModuleHelper.UpdateUSBITDevicesInfo(nOldNum, CommonModule.m_USBITInfo.Length);
            }
            catch (Exception ex)
            {
                ComLogger.Log.Exception(methodName, ex);
            }
        }

        /// <summary>
        /// Shows the options; on OK the settings are written to itpak.ini. Called from the menu and
        /// from the quick menu, which passes its window as sender.
        /// </summary>
        public void OptionStripMenuItem_Click(object sender, EventArgs e)
        {
            IWin32Window owner = sender as IWin32Window;
            if (owner == null)
            {
                owner = this;
            }

            using (Optiondlg dlg = new Optiondlg())
            {
                if (dlg.ShowDialog(owner) == DialogResult.OK)
                {
                    SaveConfigInfo();

                    // The quick menu shown behind the options takes the new language at once.
                    if (CommonModule.FormMenu != null && CommonModule.FormMenu.Visible)
                    {
                        CommonModule.FormMenu.UpdateViewResourceString();
                    }
                }
            }
        }

        private void VersionInfoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            My_Project.FormFactory.AboutBox.ShowDialog(this);
        }

        private static string GetIniFilePath()
        {
            return AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"\" + INI_FILE_NAME;
        }

        /// <summary>
        /// Writes the [Config] settings to itpak.ini.
        /// </summary>
        private static void SaveConfigInfo()
        {
            const string methodName = "TFormMain.SaveConfigInfo";
            string strIniPath = GetIniFilePath();

            try
            {
                CommonModule.SaveCultureConfig(strIniPath);
                CommonModule.SaveReplaceDecimalSeparator(strIniPath);
                CommonModule.SaveLastProjectPath(strIniPath);
                CommonModule.SaveLastExcelPath(strIniPath);
                CommonModule.SaveUseQuickMenuInfo(strIniPath);
                CommonModule.SaveExportDataToFilesInfo(strIniPath);
                CommonModule.SaveLoginFunc(strIniPath);
                CommonModule.SaveItnHidMod(strIniPath);
            }
            catch (Exception ex)
            {
                ComLogger.Log.Exception(methodName, ex);
            }
        }

        /// <summary>
        /// Writes [Config], [RecentFileList] and [Location Info] to itpak.ini.
        /// </summary>
        private static void SavePrivateConfig()
        {
            const string methodName = "TFormMain.SavePrivateConfig";
            string strIniPath = GetIniFilePath();

            SaveConfigInfo();
            try
            {
                CommonModule.SaveResentFileInfo(strIniPath);
                CommonModule.SaveDaqFormDeskTopLocationInfo(strIniPath);
            }
            catch (Exception ex)
            {
                ComLogger.Log.Exception(methodName, ex);
            }
        }
        #endregion

        #region "終了"
        /// <summary>
        /// Closes the main form, which ends the program. A form that was never shown has no window,
        /// and Form.Close then only disposes it without raising FormClosing and FormClosed, so the
        /// closing steps are run here for it.
        /// </summary>
        public new void Close()
        {
            if (!IsHandleCreated && !m_isClose)
            {
                CloseMainForm();
                ExitApplication();
            }
            base.Close();
        }

        private void TFormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            CloseMainForm();
        }

        private void TFormMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            ExitApplication();
        }

        /// <summary>
        /// Saves the settings to itpak.ini and quits Excel, once.
        /// </summary>
        private void CloseMainForm()
        {
            const string methodName = "TFormMain.CloseMainForm";

            if (m_isClose)
            {
                return;
            }
            m_isClose = true;
            ComLogger.Log.Debug(methodName, "Start");

            SavePrivateConfig();
            QuitExcelObject();

            ComLogger.Log.Debug(methodName, "End");
        }

        /// <summary>
        /// Ends the message loop of Main, whichever window is the context's main form.
        /// </summary>
        private static void ExitApplication()
        {
            if (CommonModule.m_mainApplicationContext != null)
            {
                CommonModule.m_mainApplicationContext.ExitThread();
            }
        }
        #endregion

        #region "Excel出力"
        /// <summary>
        /// Saves the project's workbooks (SaveExcelBookDlg: overwrite or save a copy).
        /// </summary>
        public void ExportExcelFilePrc(dynamic ownerWindow)
        {
            object owner = ownerWindow;
            if (!PrepareWorkBookArray())
            {
                CommonModule.DisplayError(owner ?? this, ResourceModule.gMessage16, ResourceModule.gCaption1);
                return;
            }

            using (SaveExcelBookDlg dlg = new SaveExcelBookDlg())
            {
                ShowDialogWithOwner(dlg, owner);
            }
        }

        /// <summary>
        /// Writes worksheet data to a text file (ExportTextFileDlg).
        /// </summary>
        public void ExportTextFilePrc(dynamic ownerWindow)
        {
            object owner = ownerWindow;
            if (CommonModule.m_nTaskProcess != CommonModule.TASK_USER || CommonModule.m_GroupNameList.Length == 0)
            {
                CommonModule.DisplayError(owner ?? this, ResourceModule.gMessage16, ResourceModule.gCaption1);
                return;
            }

            using (ExportTextFileDlg dlg = new ExportTextFileDlg())
            {
                ShowDialogWithOwner(dlg, owner);
            }
        }

        /// <summary>
        /// Lists each workbook of the Excel tasks once, with the first task that uses it
        /// (m_WorkBookArray and m_WorkTaskNameArray, same index); false when there is none.
        /// </summary>
        private static bool PrepareWorkBookArray()
        {
            List<string> books = new List<string>();
            List<string> tasks = new List<string>();

            if (CommonModule.m_nTaskProcess == CommonModule.TASK_USER)
            {
                for (int i = 0; i < CommonModule.m_GroupDataList.Length; i++)
                {
                    string[] bookNames = CommonModule.m_GroupDataList[i].ExcelBookName ?? new string[0];
                    foreach (string bookName in bookNames)
                    {
                        if (string.IsNullOrEmpty(bookName) || books.Exists(b => string.Compare(b, bookName, true) == 0))
                        {
                            continue;
                        }
                        books.Add(bookName);
                        tasks.Add(CommonModule.m_GroupNameList[i]);
                    }
                }
            }

            CommonModule.m_WorkBookArray = books.ToArray();
            CommonModule.m_WorkTaskNameArray = tasks.ToArray();
            return books.Count > 0;
        }

        private static DialogResult ShowDialogWithOwner(Form dlg, object owner)
        {
            IWin32Window window = owner as IWin32Window;
            return window != null ? dlg.ShowDialog(window) : dlg.ShowDialog();
        }

        private static DialogResult ShowCommonDialog(CommonDialog dlg, object owner)
        {
            IWin32Window window = owner as IWin32Window;
            return window != null ? dlg.ShowDialog(window) : dlg.ShowDialog();
        }
        #endregion

        #region "Excel操作"
        /// <summary>
        /// The window in front owns the error boxes of the Excel functions, since they are called
        /// from the task dialogs.
        /// </summary>
        private object ErrorOwner()
        {
            Form active = Form.ActiveForm;
            return active != null ? (object)active : this;
        }

        private static string BookSheetText(string strBookName, string strSheetName)
        {
            return "\r\n" + ResourceModule.gBookName + " = " + strBookName + "\r\n" + ResourceModule.gSheetname + " = " + strSheetName;
        }

        /// <summary>
        /// True while the Excel instance answers.
        /// </summary>
        private bool IsExcelAlive()
        {
            if (m_oExcel == null)
            {
                return false;
            }

            try
            {
                object count = m_oExcel.Workbooks.Count;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Attaches to Excel or starts it (ComExcel.StartExcel), also after the user has closed
        /// the instance used before; true when Excel answers.
        /// </summary>
        private bool StartExcelObject()
        {
            if (!IsExcelAlive())
            {
                ReleaseExcelObjects();
                m_comExcel.StartExcel();
            }
            return IsExcelAlive();
        }

        /// <summary>
        /// The open workbook with the file name of strBook (a path or a name), or null.
        /// </summary>
        private dynamic FindWorkBook(string strBook)
        {
            if (string.IsNullOrEmpty(strBook) || !IsExcelAlive())
            {
                return null;
            }

            string strName = Path.GetFileName(strBook);
            m_oBooks = m_oExcel.Workbooks;
            int nCount = Conversions.ToInteger(m_oBooks.Count);
            for (int i = 1; i <= nCount; i++)
            {
                dynamic book = m_oBooks(i);
                if (string.Compare(Conversions.ToString(book.Name), strName, true) == 0)
                {
                    return book;
                }
            }
            return null;
        }

        /// <summary>
        /// The open workbook strBook, opened from its file when it is not open yet.
        /// </summary>
        private dynamic GetOrOpenWorkBook(string strBook)
        {
            dynamic book = FindWorkBook(strBook);
            if (book == null)
            {
                book = m_oBooks.Open(strBook);
            }
            return book;
        }

        /// <summary>
        /// True when Excel runs and has a workbook open, so cells can be picked in it.
        /// </summary>
        public bool IsExcelEnable()
        {
            if (!IsExcelAlive())
            {
                return false;
            }

            try
            {
                return Conversions.ToInteger(m_oExcel.Workbooks.Count) > 0;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Opens a workbook in Excel (started when needed), shows Excel and lists the book's
        /// worksheets in m_WorkSheetArray. Returns 0 when the book was opened here, 1 when it was
        /// open already or no book is named (no sheets then), -1 when it could not be opened.
        /// </summary>
        public int OpenWorkBook(string strPath)
        {
            const string methodName = "TFormMain.OpenWorkBook";

            if (string.IsNullOrEmpty(strPath))
            {
                CommonModule.m_WorkSheetArray = new string[0];
                return 1;
            }
            if (!File.Exists(strPath))
            {
                CommonModule.DisplayError(ErrorOwner(), ResourceModule.gMessage25 + "\r\n" + ResourceModule.gBookName + " = " + strPath, ResourceModule.gCaption1);
                return -1;
            }

            if (!StartExcelObject())
            {
                CommonModule.DisplayError(ErrorOwner(), ResourceModule.gMessage27, ResourceModule.gCaption1);
                return -1;
            }

            try
            {
                int nState = 1;
                dynamic book = FindWorkBook(strPath);
                if (book == null)
                {
                    book = m_oBooks.Open(strPath);
                    nState = 0;
                }

                m_oBook = book;
                m_oBook.Activate();
                m_oExcel.Visible = true;

                int nCount = Conversions.ToInteger(m_oBook.Worksheets.Count);
                string[] sheets = new string[nCount];
                for (int i = 1; i <= nCount; i++)
                {
                    sheets[i - 1] = Conversions.ToString(m_oBook.Worksheets(i).Name);
                }
                CommonModule.m_WorkSheetArray = sheets;

                return nState;
            }
            catch (Exception ex)
            {
                ComLogger.Log.Exception(methodName, ex);
                CommonModule.DisplayError(ErrorOwner(), ResourceModule.gMessage25 + "\r\n" + ResourceModule.gBookName + " = " + strPath, ResourceModule.gCaption1);
                return -1;
            }
        }

        /// <summary>
        /// Closes a workbook. Excel asks about unsaved changes; false when the book could not be
        /// closed (the user cancelled). A book that is not open counts as closed.
        /// </summary>
        public bool CloseWorkBook(string strBookName)
        {
            const string methodName = "TFormMain.CloseWorkBook";

            try
            {
                dynamic book = FindWorkBook(strBookName);
                if (book == null)
                {
                    return true;
                }

                string strName = Conversions.ToString(book.Name);
                book.Close();

                if (m_oBook != null && ReferenceEquals((object)m_oBook, (object)book))
                {
                    m_oBook = null;
                    m_oSheet = null;
                }
                // ComExcel reuses the book it looked up last under this name.
                if (!string.IsNullOrEmpty(m_bookName) && string.Compare(Path.GetFileName(m_bookName), strName, true) == 0)
                {
                    m_bookName = string.Empty;
                }
                return true;
            }
            catch (Exception ex)
            {
                ComLogger.Log.Exception(methodName, ex);
                return false;
            }
        }

        /// <summary>
        /// Closes the workbook of a removed device entry; the current sheet is forgotten when it
        /// was that book's sheet strSheetName.
        /// </summary>
        public void CloseSpecifiedExcelWorkBook(string strBookName, string strSheetName)
        {
            const string methodName = "TFormMain.CloseSpecifiedExcelWorkBook";

            try
            {
                if (m_oSheet != null && m_oBook != null &&
                    string.Compare(Conversions.ToString(m_oBook.Name), Path.GetFileName(strBookName), true) == 0 &&
                    string.Compare(Conversions.ToString(m_oSheet.Name), strSheetName, true) == 0)
                {
                    m_oSheet = null;
                }
            }
            catch (Exception ex)
            {
                ComLogger.Log.Exception(methodName, ex);
            }

            if (!CloseWorkBook(strBookName))
            {
                ComLogger.Log.Debug(methodName, "Not closed: " + strBookName);
            }
        }

        /// <summary>
        /// Activates a worksheet (the workbook is opened when it is not open) and makes it the
        /// current one; false after showing why it could not.
        /// </summary>
        public bool SelectWorkSheet(string strBookName, string strSheetName)
        {
            const string methodName = "TFormMain.SelectWorkSheet";

            if (!StartExcelObject())
            {
                CommonModule.DisplayError(ErrorOwner(), ResourceModule.gMessage27, ResourceModule.gCaption1);
                return false;
            }

            dynamic book;
            try
            {
                book = GetOrOpenWorkBook(strBookName);
            }
            catch (Exception ex)
            {
                ComLogger.Log.Exception(methodName, ex);
                CommonModule.DisplayError(ErrorOwner(), ResourceModule.gMessage25 + BookSheetText(strBookName, strSheetName), ResourceModule.gCaption1);
                return false;
            }

            try
            {
                dynamic sheet = book.Worksheets(strSheetName);
                m_oBook = book;
                m_oSheet = sheet;
                m_oExcel.Visible = true;
                m_oBook.Activate();
                m_oSheet.Activate();
                return true;
            }
            catch (Exception ex)
            {
                ComLogger.Log.Exception(methodName, ex);
                CommonModule.DisplayError(ErrorOwner(), ResourceModule.gMessage26 + BookSheetText(strBookName, strSheetName), ResourceModule.gCaption1);
                return false;
            }
        }

        /// <summary>
        /// The address of the cells selected in Excel, without "$" (e.g. "B2:D5" or "B2"); false
        /// when nothing usable is selected.
        /// </summary>
        public bool GetSelectionCellRange(ref string strCellRange)
        {
            const string methodName = "TFormMain.GetSelectionCellRange";

            strCellRange = string.Empty;
            if (!IsExcelAlive())
            {
                return false;
            }

            try
            {
                dynamic selection = m_oExcel.Selection;
                string strAddress = Conversions.ToString(selection.Address).Replace("$", "");
                int r1, c1, r2, c2;
                if (!TryParseRange(strAddress, out r1, out c1, out r2, out c2))
                {
                    return false;
                }
                strCellRange = strAddress;
                return true;
            }
            catch (Exception ex)
            {
                ComLogger.Log.Exception(methodName, ex);
                return false;
            }
        }

        /// <summary>
        /// Activates the worksheet and selects a cell in it; false after showing why it could not.
        /// </summary>
        public bool SetSelectionCell(string strBookName, string strSheetName, string strCell)
        {
            const string methodName = "TFormMain.SetSelectionCell";

            if (!SelectWorkSheet(strBookName, strSheetName))
            {
                return false;
            }

            try
            {
                m_oSheet.Range(strCell).Select();
                return true;
            }
            catch (Exception ex)
            {
                ComLogger.Log.Exception(methodName, ex);
                CommonModule.DisplayError(ErrorOwner(), ResourceModule.gMessage53 + "\r\n" + ResourceModule.gMessage54, ResourceModule.gCaption1);
                return false;
            }
        }

        /// <summary>
        /// Checks a cell or range ("B2" or "B2:D5") on a worksheet of an open workbook: 0 when it
        /// is valid, 1 when the sheet is there but the address is not a valid cell or range of it,
        /// -1 when the workbook is not open or has no such sheet.
        /// </summary>
        public int IsEnableWorkSheetWithCell(string strBookName, string strSheetName, string strCell)
        {
            const string methodName = "TFormMain.IsEnableWorkSheetWithCell";

            dynamic sheet;
            try
            {
                dynamic book = FindWorkBook(strBookName);
                if (book == null)
                {
                    return -1;
                }
                sheet = book.Worksheets(strSheetName);
            }
            catch (Exception ex)
            {
                ComLogger.Log.Exception(methodName, ex);
                return -1;
            }

            int r1, c1, r2, c2;
            if (!TryParseRange(strCell, out r1, out c1, out r2, out c2))
            {
                return 1;
            }

            try
            {
                // Excel refuses addresses beyond the sheet (e.g. row 65537 in an .xls book).
                dynamic range = sheet.Range(strCell);
                return 0;
            }
            catch (Exception ex)
            {
                ComLogger.Log.Exception(methodName, ex);
                return 1;
            }
        }

        /// <summary>
        /// True when the range strRange lies wholly inside strBaseRange. bBaseCell is set when
        /// strRange begins at the first (top left) cell of strBaseRange.
        /// </summary>
        public bool IsIntersectValidateCell(ref string strRange, ref string strBaseRange, ref bool bBaseCell)
        {
            int r1, c1, r2, c2;
            int br1, bc1, br2, bc2;

            if (!TryParseRange(strRange, out r1, out c1, out r2, out c2) ||
                !TryParseRange(strBaseRange, out br1, out bc1, out br2, out bc2))
            {
                return false;
            }

            bool bInside = r1 >= br1 && r2 <= br2 && c1 >= bc1 && c2 <= bc2;
            if (bInside && r1 == br1 && c1 == bc1)
            {
                bBaseCell = true;
            }
            return bInside;
        }

        /// <summary>
        /// The cell as far from strBaseStart as strEndRange is from strStartRange: only along the
        /// rows for a column assignment, only along the columns for a row assignment, along both
        /// otherwise. strResult is strBaseStart when an address is not valid.
        /// </summary>
        public void GetCellOffset(int nDataAssign, string strStartRange, string strEndRange, string strBaseStart, ref string strResult)
        {
            strResult = strBaseStart;

            int sRow, sCol, eRow, eCol, bRow, bCol;
            if (!TryParseCellAddress(strStartRange, out sRow, out sCol) ||
                !TryParseCellAddress(strEndRange, out eRow, out eCol) ||
                !TryParseCellAddress(strBaseStart, out bRow, out bCol))
            {
                return;
            }

            int nRowOffset = eRow - sRow;
            int nColOffset = eCol - sCol;
            if (nDataAssign == CommonModule.DATA_ASSIGN_COLUMN)
            {
                nColOffset = 0;
            }
            else if (nDataAssign == CommonModule.DATA_ASSIGN_ROW)
            {
                nRowOffset = 0;
            }

            strResult = MakeCellAddress(Math.Max(1, bRow + nRowOffset), Math.Max(1, bCol + nColOffset));
        }

        /// <summary>
        /// True when the COM port is present on this computer.
        /// </summary>
        public bool IsValidCommPort(string strComPort)
        {
            if (string.IsNullOrEmpty(strComPort))
            {
                return false;
            }

            foreach (string strName in SerialPort.GetPortNames())
            {
                if (string.Compare(strName, strComPort, true) == 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Saves an open workbook under its own name; false after showing why it could not.
        /// </summary>
        public bool SaveExcelBook(string strBookName)
        {
            const string methodName = "TFormMain.SaveExcelBook";

            try
            {
                dynamic book = FindWorkBook(strBookName);
                if (book == null)
                {
                    CommonModule.DisplayError(ErrorOwner(), ResourceModule.gMessage25 + "\r\n" + ResourceModule.gBookName + " = " + strBookName, ResourceModule.gCaption1);
                    return false;
                }
                book.Save();
                return true;
            }
            catch (Exception ex)
            {
                ComLogger.Log.Exception(methodName, ex);
                CommonModule.DisplayError(ErrorOwner(), ResourceModule.gMes120 + "\r\n" + ResourceModule.gBookName + " = " + strBookName, ResourceModule.gCaption1);
                return false;
            }
        }

        /// <summary>
        /// Saves a copy of an open workbook as strNewPath (the open book keeps its name); false
        /// after showing why it could not.
        /// </summary>
        public bool SaveCopyAsExcelBook(string strBookName, string strNewPath)
        {
            const string methodName = "TFormMain.SaveCopyAsExcelBook";

            try
            {
                dynamic book = FindWorkBook(strBookName);
                if (book == null)
                {
                    CommonModule.DisplayError(ErrorOwner(), ResourceModule.gMessage25 + "\r\n" + ResourceModule.gBookName + " = " + strBookName, ResourceModule.gCaption1);
                    return false;
                }
                book.SaveCopyAs(strNewPath);
                CommonModule.UpdateLastExcelFilePath(strNewPath);
                return true;
            }
            catch (Exception ex)
            {
                ComLogger.Log.Exception(methodName, ex);
                CommonModule.DisplayError(ErrorOwner(), ResourceModule.gMes120 + "\r\n" + strNewPath, ResourceModule.gCaption1);
                return false;
            }
        }

        /// <summary>
        /// Writes the values of a cell range of a worksheet to a text file, one row a line, the
        /// values separated by nSeparator (0 tab, 1 comma, 2 semicolon).
        /// </summary>
        public void OutputExcelCellDataToTextFile(string strPath, string strBookName, string strSheetName, string strCellRange, int nSeparator)
        {
            const string methodName = "TFormMain.OutputExcelCellDataToTextFile";

            object values;
            try
            {
                if (!StartExcelObject())
                {
                    CommonModule.DisplayError(ErrorOwner(), ResourceModule.gMessage27, ResourceModule.gCaption1);
                    return;
                }
                dynamic book = GetOrOpenWorkBook(strBookName);
                dynamic sheet = book.Worksheets(strSheetName);
                values = sheet.Range(strCellRange).Value;
            }
            catch (Exception ex)
            {
                ComLogger.Log.Exception(methodName, ex);
                CommonModule.DisplayError(ErrorOwner(), ResourceModule.gMessage36 + "\r\n" + ResourceModule.gMessage37 + BookSheetText(strBookName, strSheetName), ResourceModule.gCaption1);
                return;
            }

            WriteValuesToTextFile(strPath, values, nSeparator);
        }

        /// <summary>
        /// Writes the values of the cells selected in a workbook to a text file, as
        /// OutputExcelCellDataToTextFile does for a given range.
        /// </summary>
        public void OutputExcelActiveCellDataToTextFile(string strPath, string strBookName, int nSeparator)
        {
            const string methodName = "TFormMain.OutputExcelActiveCellDataToTextFile";

            object values;
            try
            {
                dynamic book = FindWorkBook(strBookName);
                if (book == null)
                {
                    CommonModule.DisplayError(ErrorOwner(), ResourceModule.gMessage25 + "\r\n" + ResourceModule.gBookName + " = " + strBookName, ResourceModule.gCaption1);
                    return;
                }
                book.Activate();
                values = m_oExcel.Selection.Value;
            }
            catch (Exception ex)
            {
                ComLogger.Log.Exception(methodName, ex);
                CommonModule.DisplayError(ErrorOwner(), ResourceModule.gMessage36 + "\r\n" + ResourceModule.gMessage37 + "\r\n" + ResourceModule.gBookName + " = " + strBookName, ResourceModule.gCaption1);
                return;
            }

            WriteValuesToTextFile(strPath, values, nSeparator);
        }

        /// <summary>
        /// Writes Range.Value (a two-dimensional array for several cells, one value for one cell)
        /// as lines of separated values; an empty cell gives an empty field.
        /// </summary>
        private void WriteValuesToTextFile(string strPath, object values, int nSeparator)
        {
            const string methodName = "TFormMain.WriteValuesToTextFile";

            string strSeparator;
            switch (nSeparator)
            {
                case 0:
                    strSeparator = "\t";
                    break;
                case 2:
                    strSeparator = ";";
                    break;
                default:
                    strSeparator = ",";
                    break;
            }

            StringBuilder text = new StringBuilder();
            Array array = values as Array;
            if (array != null && array.Rank == 2)
            {
                for (int row = array.GetLowerBound(0); row <= array.GetUpperBound(0); row++)
                {
                    for (int col = array.GetLowerBound(1); col <= array.GetUpperBound(1); col++)
                    {
                        if (col > array.GetLowerBound(1))
                        {
                            text.Append(strSeparator);
                        }
                        text.Append(CellText(array.GetValue(row, col)));
                    }
                    text.Append("\r\n");
                }
            }
            else
            {
                text.Append(CellText(values));
                text.Append("\r\n");
            }

            try
            {
                using (StreamWriter writer = new StreamWriter(strPath, false, Encoding.Default))
                {
                    writer.Write(text.ToString());
                }
            }
            catch (Exception ex)
            {
                ComLogger.Log.Exception(methodName, ex);
                CommonModule.DisplayError(ErrorOwner(), ResourceModule.gMes120 + "\r\n" + strPath, ResourceModule.gCaption1);
            }
        }

        private static string CellText(object value)
        {
            return value == null ? string.Empty : Conversions.ToString(value);
        }

        /// <summary>
        /// Quits Excel and lets go of its objects. Excel asks about workbooks that are not saved.
        /// </summary>
        public void QuitExcelObject()
        {
            const string methodName = "TFormMain.QuitExcelObject";

            try
            {
                if (m_oExcel != null)
                {
                    m_oExcel.DisplayAlerts = true;
                    m_oExcel.Quit();
                }
            }
            catch (Exception ex)
            {
                ComLogger.Log.Exception(methodName, ex);
            }
            finally
            {
                ReleaseExcelObjects();
            }
        }

        /// <summary>
        /// Drops the Excel objects; the next use of Excel attaches to it or starts it again.
        /// </summary>
        private void ReleaseExcelObjects()
        {
            ReleaseComObject(m_oSheet);
            ReleaseComObject(m_oBook);
            ReleaseComObject(m_oBooks);
            ReleaseComObject(m_oExcel);
            m_oSheet = null;
            m_oBook = null;
            m_oBooks = null;
            m_oExcel = null;
            m_bookName = string.Empty;
            CommonModule.m_bRunExcel = false;
        }

        private static void ReleaseComObject(object comObject)
        {
            try
            {
                if (comObject != null && Marshal.IsComObject(comObject))
                {
                    Marshal.ReleaseComObject(comObject);
                }
            }
            catch (Exception)
            {
                // Already released.
            }
        }
        #endregion

        #region "セル番地"
        /// <summary>
        /// Reads "B2" or "B2:D5" into its top left and bottom right cells (TryParseCellRange).
        /// </summary>
        private static bool TryParseRange(string strRange, out int nRow1, out int nCol1, out int nRow2, out int nCol2)
        {
            string[] cells = (strRange ?? string.Empty).Split(':');
            nRow1 = nCol1 = nRow2 = nCol2 = 0;
            return cells.Length <= 2 && cells[cells.Length - 1].Length > 0
                && TryParseCellRange(cells[0], cells[cells.Length - 1], out nRow1, out nCol1, out nRow2, out nCol2);
        }
        #endregion
    }
}

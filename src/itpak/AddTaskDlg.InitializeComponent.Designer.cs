using Microsoft.VisualBasic.CompilerServices;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace itpak
{
    public partial class AddTaskDlg : Form
    {
        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AddTaskDlg));
            OK_Button = new Button();
            Cancel_Button = new Button();
            panel_ExcelTask = new Panel();
            groupbox_VFKey = new itpak.Solronix.ExGroupBox();
            combobox_VFKey_Skip = new ExComboBox();
            combobox_VFKey_Cancel = new ExComboBox();
            combobox_VFKey_Query = new ExComboBox();
            label_VFKeyDataSkip = new Label();
            label_VFKeyDataCancel = new Label();
            label_VFKeyDataQuery = new Label();
            groupbox_FSWSetting = new itpak.Solronix.ExGroupBox();
            button_XLDeviceFSWEdit = new Button();
            listview_XLFSW = new ListView();
            ColumnHeader17 = new ColumnHeader();
            ColumnHeader16 = new ColumnHeader();
            ColumnHeader18 = new ColumnHeader();
            button_XLDeviceFSWDelete = new Button();
            button_XLDeviceFSWAdd = new Button();
            groupbox_Assign = new itpak.Solronix.ExGroupBox();
            radiobutton_AssignRow = new RadioButton();
            radiobutton_AssignColumn = new RadioButton();
            radiobutton_NoAssign = new RadioButton();
            groupbox_XLDeviceSetting = new itpak.Solronix.ExGroupBox();
            lbMeaseure = new Label();
            lbInputTool = new Label();
            listview_XLMesures = new ListView();
            columnHeader14 = new ColumnHeader();
            columnHeader22 = new ColumnHeader();
            columnHeader23 = new ColumnHeader();
            columnHeader24 = new ColumnHeader();
            button_XLDeviceEdit = new Button();
            button_XLDeviceDelete = new Button();
            button_XLDeviceAdd = new Button();
            listview_XLDevices = new ListView();
            ColumnHeader2 = new ColumnHeader();
            ColumnHeader1 = new ColumnHeader();
            ColumnHeader3 = new ColumnHeader();
            groupbox_XLFileSetting = new itpak.Solronix.ExGroupBox();
            EleHostButton_SelectCellRange = new System.Windows.Forms.Integration.ElementHost();
            button_SelectCellRange = new itpak.WPFUserControl.WpfCurveButton();
            NumericUpDown_CellOffset = new NumericUpDown();
            combobox_XLDirection = new ExComboBox();
            textbox_MasterBookName = new TextBox();
            combobox_SheetName = new ExComboBox();
            textbox_CellRangeEnd = new TextBox();
            textbox_CellRangeStart = new TextBox();
            button_ExcelFileRef = new Button();
            label_CellOffset = new Label();
            label_XlDirection = new Label();
            label_CellRangeEnd = new Label();
            label_SheetName = new Label();
            label_CellRangeStart = new Label();
            label_MasterBookName = new Label();
            label_CellRange = new Label();
            panel_KeyEmuTask = new Panel();
            groupbox_FSWSetting_KeyEmu = new itpak.Solronix.ExGroupBox();
            button_KeyEmuDeviceFSWEdit = new Button();
            listview_KeyEmuFSW = new ListView();
            ColumnHeader19 = new ColumnHeader();
            ColumnHeader20 = new ColumnHeader();
            ColumnHeader21 = new ColumnHeader();
            button_KeyEmuDeviceFSWDelete = new Button();
            button_KeyEmuDeviceFSWAdd = new Button();
            groupbox_KeyEmuDevices = new itpak.Solronix.ExGroupBox();
            listview_KeyMesures = new ListView();
            columnHeader25 = new ColumnHeader();
            columnHeader26 = new ColumnHeader();
            columnHeader27 = new ColumnHeader();
            columnHeader28 = new ColumnHeader();
            lbInputToolKey = new Label();
            lbMeaseureKey = new Label();
            button_KeyEmuDeviceEdit = new Button();
            button_KeyEmuDeviceDelete = new Button();
            button_KeyEmuDeviceAdd = new Button();
            listview_KeyEmuDevices = new ListView();
            ColumnHeader13 = new ColumnHeader();
            ColumnHeader15 = new ColumnHeader();
            groupbox_KeyEmuSetting = new itpak.Solronix.ExGroupBox();
            groupbox_VFKey_Keyemu = new GroupBox();
            label_VFKeyDataQuery_Keyemu = new Label();
            combobox_VFKey_Query_KeyEmu = new ExComboBox();
            GroupBox1 = new itpak.Solronix.ExGroupBox();
            combobox_DateTimeSeparator = new ExComboBox();
            label_DateTimeSeparator = new Label();
            ComboBox_DateTimeType = new ExComboBox();
            CheckBox_DateTimeEnable = new CheckBox();
            combobox_KeyEmuControlCode = new ExComboBox();
            combobox_KeyEmuDataFormat = new ExComboBox();
            label_DataFormatDetail = new Label();
            label_KeyEmuDataFormat = new Label();
            label_KeyEmuControlCode = new Label();
            label_TaskName = new Label();
            textbox_TaskName = new TextBox();
            panel_IndiVidualTask = new Panel();
            groupbox_IndividualDeviceSetting = new itpak.Solronix.ExGroupBox();
            listview_IndiviMesures = new ListView();
            columnHeader29 = new ColumnHeader();
            columnHeader30 = new ColumnHeader();
            columnHeader31 = new ColumnHeader();
            columnHeader32 = new ColumnHeader();
            lbMeaseureIndivi = new Label();
            lbInputToolIndivi = new Label();
            label_IndividualFSW = new Label();
            listview_IndividualFSW = new ListView();
            ColumnHeader9 = new ColumnHeader();
            ColumnHeader10 = new ColumnHeader();
            ColumnHeader11 = new ColumnHeader();
            button_IndividualDeviceEdit = new Button();
            button_IndividualDeviceAdd = new Button();
            button_IndividualDeviceDelete = new Button();
            listview_IndividualDevice = new ListView();
            ColumnHeader4 = new ColumnHeader();
            ColumnHeader5 = new ColumnHeader();
            ColumnHeader6 = new ColumnHeader();
            ColumnHeader7 = new ColumnHeader();
            ColumnHeader8 = new ColumnHeader();
            ColumnHeader12 = new ColumnHeader();
            label_Recipetype = new Label();
            EleCancel_Button = new System.Windows.Forms.Integration.ElementHost();
            WpfCancel_Button = new itpak.WPFUserControl.WpfOkCancelButton();
            EleHostOK_Button = new System.Windows.Forms.Integration.ElementHost();
            WpfOK_Button = new itpak.WPFUserControl.WpfOkCancelButton();
            comboBox_TaskType = new ExComboBox();
            panel_ExcelTask.SuspendLayout();
            groupbox_VFKey.SuspendLayout();
            groupbox_FSWSetting.SuspendLayout();
            groupbox_Assign.SuspendLayout();
            groupbox_XLDeviceSetting.SuspendLayout();
            groupbox_XLFileSetting.SuspendLayout();
            ((ISupportInitialize)NumericUpDown_CellOffset).BeginInit();
            panel_KeyEmuTask.SuspendLayout();
            groupbox_FSWSetting_KeyEmu.SuspendLayout();
            groupbox_KeyEmuDevices.SuspendLayout();
            groupbox_KeyEmuSetting.SuspendLayout();
            groupbox_VFKey_Keyemu.SuspendLayout();
            GroupBox1.SuspendLayout();
            panel_IndiVidualTask.SuspendLayout();
            groupbox_IndividualDeviceSetting.SuspendLayout();
            SuspendLayout();
            // 
            // OK_Button
            // 
            resources.ApplyResources(OK_Button, "OK_Button");
            OK_Button.Name = "OK_Button";
            OK_Button.TabStop = false;
            // 
            // Cancel_Button
            // 
            Cancel_Button.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(Cancel_Button, "Cancel_Button");
            Cancel_Button.Name = "Cancel_Button";
            Cancel_Button.TabStop = false;
            // 
            // panel_ExcelTask
            // 
            panel_ExcelTask.Controls.Add(groupbox_VFKey);
            panel_ExcelTask.Controls.Add(groupbox_FSWSetting);
            panel_ExcelTask.Controls.Add(groupbox_Assign);
            panel_ExcelTask.Controls.Add(groupbox_XLDeviceSetting);
            panel_ExcelTask.Controls.Add(groupbox_XLFileSetting);
            resources.ApplyResources(panel_ExcelTask, "panel_ExcelTask");
            panel_ExcelTask.Name = "panel_ExcelTask";
            // 
            // groupbox_VFKey
            // 
            groupbox_VFKey.BackColor = SystemColors.Window;
            groupbox_VFKey.BorderColor = Color.Transparent;
            groupbox_VFKey.Controls.Add(combobox_VFKey_Skip);
            groupbox_VFKey.Controls.Add(combobox_VFKey_Cancel);
            groupbox_VFKey.Controls.Add(combobox_VFKey_Query);
            groupbox_VFKey.Controls.Add(label_VFKeyDataSkip);
            groupbox_VFKey.Controls.Add(label_VFKeyDataCancel);
            groupbox_VFKey.Controls.Add(label_VFKeyDataQuery);
            resources.ApplyResources(groupbox_VFKey, "groupbox_VFKey");
            groupbox_VFKey.Name = "groupbox_VFKey";
            groupbox_VFKey.TabStop = false;
            // 
            // combobox_VFKey_Skip
            // 
            combobox_VFKey_Skip.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(combobox_VFKey_Skip, "combobox_VFKey_Skip");
            combobox_VFKey_Skip.FormattingEnabled = true;
            combobox_VFKey_Skip.Items.AddRange(new object[]
            {
            resources.GetString("combobox_VFKey_Skip.Items"),
            resources.GetString("combobox_VFKey_Skip.Items1"),
            resources.GetString("combobox_VFKey_Skip.Items2"),
            resources.GetString("combobox_VFKey_Skip.Items3"),
            resources.GetString("combobox_VFKey_Skip.Items4"),
            resources.GetString("combobox_VFKey_Skip.Items5"),
            resources.GetString("combobox_VFKey_Skip.Items6"),
            resources.GetString("combobox_VFKey_Skip.Items7"),
            resources.GetString("combobox_VFKey_Skip.Items8"),
            resources.GetString("combobox_VFKey_Skip.Items9"),
            resources.GetString("combobox_VFKey_Skip.Items10"),
            resources.GetString("combobox_VFKey_Skip.Items11"),
            resources.GetString("combobox_VFKey_Skip.Items12")
            });
            combobox_VFKey_Skip.Name = "combobox_VFKey_Skip";
            // 
            // combobox_VFKey_Cancel
            // 
            combobox_VFKey_Cancel.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(combobox_VFKey_Cancel, "combobox_VFKey_Cancel");
            combobox_VFKey_Cancel.FormattingEnabled = true;
            combobox_VFKey_Cancel.Items.AddRange(new object[]
            {
            resources.GetString("combobox_VFKey_Cancel.Items"),
            resources.GetString("combobox_VFKey_Cancel.Items1"),
            resources.GetString("combobox_VFKey_Cancel.Items2"),
            resources.GetString("combobox_VFKey_Cancel.Items3"),
            resources.GetString("combobox_VFKey_Cancel.Items4"),
            resources.GetString("combobox_VFKey_Cancel.Items5"),
            resources.GetString("combobox_VFKey_Cancel.Items6"),
            resources.GetString("combobox_VFKey_Cancel.Items7"),
            resources.GetString("combobox_VFKey_Cancel.Items8"),
            resources.GetString("combobox_VFKey_Cancel.Items9"),
            resources.GetString("combobox_VFKey_Cancel.Items10"),
            resources.GetString("combobox_VFKey_Cancel.Items11"),
            resources.GetString("combobox_VFKey_Cancel.Items12")
            });
            combobox_VFKey_Cancel.Name = "combobox_VFKey_Cancel";
            // 
            // combobox_VFKey_Query
            // 
            combobox_VFKey_Query.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(combobox_VFKey_Query, "combobox_VFKey_Query");
            combobox_VFKey_Query.FormattingEnabled = true;
            combobox_VFKey_Query.Items.AddRange(new object[]
            {
            resources.GetString("combobox_VFKey_Query.Items"),
            resources.GetString("combobox_VFKey_Query.Items1"),
            resources.GetString("combobox_VFKey_Query.Items2"),
            resources.GetString("combobox_VFKey_Query.Items3"),
            resources.GetString("combobox_VFKey_Query.Items4"),
            resources.GetString("combobox_VFKey_Query.Items5"),
            resources.GetString("combobox_VFKey_Query.Items6"),
            resources.GetString("combobox_VFKey_Query.Items7"),
            resources.GetString("combobox_VFKey_Query.Items8"),
            resources.GetString("combobox_VFKey_Query.Items9"),
            resources.GetString("combobox_VFKey_Query.Items10"),
            resources.GetString("combobox_VFKey_Query.Items11"),
            resources.GetString("combobox_VFKey_Query.Items12")
            });
            combobox_VFKey_Query.Name = "combobox_VFKey_Query";
            // 
            // label_VFKeyDataSkip
            // 
            resources.ApplyResources(label_VFKeyDataSkip, "label_VFKeyDataSkip");
            label_VFKeyDataSkip.Name = "label_VFKeyDataSkip";
            // 
            // label_VFKeyDataCancel
            // 
            resources.ApplyResources(label_VFKeyDataCancel, "label_VFKeyDataCancel");
            label_VFKeyDataCancel.Name = "label_VFKeyDataCancel";
            // 
            // label_VFKeyDataQuery
            // 
            resources.ApplyResources(label_VFKeyDataQuery, "label_VFKeyDataQuery");
            label_VFKeyDataQuery.Name = "label_VFKeyDataQuery";
            // 
            // groupbox_FSWSetting
            // 
            groupbox_FSWSetting.BackColor = SystemColors.Window;
            groupbox_FSWSetting.BorderColor = Color.Transparent;
            groupbox_FSWSetting.Controls.Add(button_XLDeviceFSWEdit);
            groupbox_FSWSetting.Controls.Add(listview_XLFSW);
            groupbox_FSWSetting.Controls.Add(button_XLDeviceFSWDelete);
            groupbox_FSWSetting.Controls.Add(button_XLDeviceFSWAdd);
            resources.ApplyResources(groupbox_FSWSetting, "groupbox_FSWSetting");
            groupbox_FSWSetting.Name = "groupbox_FSWSetting";
            groupbox_FSWSetting.TabStop = false;
            // 
            // button_XLDeviceFSWEdit
            // 
            resources.ApplyResources(button_XLDeviceFSWEdit, "button_XLDeviceFSWEdit");
            button_XLDeviceFSWEdit.Name = "button_XLDeviceFSWEdit";
            button_XLDeviceFSWEdit.UseVisualStyleBackColor = true;
            button_XLDeviceFSWEdit.Enter += GetForcus;
            button_XLDeviceFSWEdit.Leave += LostForcus;
            // 
            // listview_XLFSW
            // 
            listview_XLFSW.Columns.AddRange(new ColumnHeader[]
            {
            ColumnHeader17,
            ColumnHeader16,
            ColumnHeader18
            });
            resources.ApplyResources(listview_XLFSW, "listview_XLFSW");
            listview_XLFSW.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            listview_XLFSW.HideSelection = false;
            listview_XLFSW.MultiSelect = false;
            listview_XLFSW.Name = "listview_XLFSW";
            listview_XLFSW.ShowItemToolTips = true;
            listview_XLFSW.UseCompatibleStateImageBehavior = false;
            listview_XLFSW.View = View.Details;
            // 
            // ColumnHeader17
            // 
            resources.ApplyResources(ColumnHeader17, "ColumnHeader17");
            // 
            // ColumnHeader16
            // 
            resources.ApplyResources(ColumnHeader16, "ColumnHeader16");
            // 
            // ColumnHeader18
            // 
            resources.ApplyResources(ColumnHeader18, "ColumnHeader18");
            // 
            // button_XLDeviceFSWDelete
            // 
            resources.ApplyResources(button_XLDeviceFSWDelete, "button_XLDeviceFSWDelete");
            button_XLDeviceFSWDelete.Name = "button_XLDeviceFSWDelete";
            button_XLDeviceFSWDelete.UseVisualStyleBackColor = true;
            button_XLDeviceFSWDelete.Enter += GetForcus;
            button_XLDeviceFSWDelete.Leave += LostForcus;
            // 
            // button_XLDeviceFSWAdd
            // 
            resources.ApplyResources(button_XLDeviceFSWAdd, "button_XLDeviceFSWAdd");
            button_XLDeviceFSWAdd.Name = "button_XLDeviceFSWAdd";
            button_XLDeviceFSWAdd.UseVisualStyleBackColor = true;
            button_XLDeviceFSWAdd.Enter += GetForcus;
            button_XLDeviceFSWAdd.Leave += LostForcus;
            // 
            // groupbox_Assign
            // 
            groupbox_Assign.BackColor = SystemColors.Window;
            groupbox_Assign.BorderColor = Color.Transparent;
            groupbox_Assign.Controls.Add(radiobutton_AssignRow);
            groupbox_Assign.Controls.Add(radiobutton_AssignColumn);
            groupbox_Assign.Controls.Add(radiobutton_NoAssign);
            resources.ApplyResources(groupbox_Assign, "groupbox_Assign");
            groupbox_Assign.Name = "groupbox_Assign";
            groupbox_Assign.TabStop = false;
            // 
            // radiobutton_AssignRow
            // 
            resources.ApplyResources(radiobutton_AssignRow, "radiobutton_AssignRow");
            radiobutton_AssignRow.Name = "radiobutton_AssignRow";
            radiobutton_AssignRow.TabStop = true;
            radiobutton_AssignRow.UseVisualStyleBackColor = true;
            // 
            // radiobutton_AssignColumn
            // 
            resources.ApplyResources(radiobutton_AssignColumn, "radiobutton_AssignColumn");
            radiobutton_AssignColumn.Name = "radiobutton_AssignColumn";
            radiobutton_AssignColumn.TabStop = true;
            radiobutton_AssignColumn.UseVisualStyleBackColor = true;
            // 
            // radiobutton_NoAssign
            // 
            resources.ApplyResources(radiobutton_NoAssign, "radiobutton_NoAssign");
            radiobutton_NoAssign.Name = "radiobutton_NoAssign";
            radiobutton_NoAssign.TabStop = true;
            radiobutton_NoAssign.UseVisualStyleBackColor = true;
            // 
            // groupbox_XLDeviceSetting
            // 
            groupbox_XLDeviceSetting.BackColor = SystemColors.Window;
            groupbox_XLDeviceSetting.BorderColor = Color.Transparent;
            groupbox_XLDeviceSetting.Controls.Add(lbMeaseure);
            groupbox_XLDeviceSetting.Controls.Add(lbInputTool);
            groupbox_XLDeviceSetting.Controls.Add(listview_XLMesures);
            groupbox_XLDeviceSetting.Controls.Add(button_XLDeviceEdit);
            groupbox_XLDeviceSetting.Controls.Add(button_XLDeviceDelete);
            groupbox_XLDeviceSetting.Controls.Add(button_XLDeviceAdd);
            groupbox_XLDeviceSetting.Controls.Add(listview_XLDevices);
            resources.ApplyResources(groupbox_XLDeviceSetting, "groupbox_XLDeviceSetting");
            groupbox_XLDeviceSetting.Name = "groupbox_XLDeviceSetting";
            groupbox_XLDeviceSetting.TabStop = false;
            // 
            // lbMeaseure
            // 
            resources.ApplyResources(lbMeaseure, "lbMeaseure");
            lbMeaseure.Name = "lbMeaseure";
            // 
            // lbInputTool
            // 
            resources.ApplyResources(lbInputTool, "lbInputTool");
            lbInputTool.Name = "lbInputTool";
            // 
            // listview_XLMesures
            // 
            listview_XLMesures.BackColor = SystemColors.Window;
            listview_XLMesures.Columns.AddRange(new ColumnHeader[]
            {
            columnHeader14,
            columnHeader22,
            columnHeader23,
            columnHeader24
            });
            resources.ApplyResources(listview_XLMesures, "listview_XLMesures");
            listview_XLMesures.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            listview_XLMesures.HideSelection = false;
            listview_XLMesures.MultiSelect = false;
            listview_XLMesures.Name = "listview_XLMesures";
            listview_XLMesures.ShowItemToolTips = true;
            listview_XLMesures.UseCompatibleStateImageBehavior = false;
            listview_XLMesures.View = View.Details;
            // 
            // columnHeader14
            // 
            resources.ApplyResources(columnHeader14, "columnHeader14");
            // 
            // columnHeader22
            // 
            resources.ApplyResources(columnHeader22, "columnHeader22");
            // 
            // columnHeader23
            // 
            resources.ApplyResources(columnHeader23, "columnHeader23");
            // 
            // columnHeader24
            // 
            resources.ApplyResources(columnHeader24, "columnHeader24");
            // 
            // button_XLDeviceEdit
            // 
            resources.ApplyResources(button_XLDeviceEdit, "button_XLDeviceEdit");
            button_XLDeviceEdit.Name = "button_XLDeviceEdit";
            button_XLDeviceEdit.UseVisualStyleBackColor = true;
            button_XLDeviceEdit.Enter += GetForcus;
            button_XLDeviceEdit.Leave += LostForcus;
            // 
            // button_XLDeviceDelete
            // 
            resources.ApplyResources(button_XLDeviceDelete, "button_XLDeviceDelete");
            button_XLDeviceDelete.Name = "button_XLDeviceDelete";
            button_XLDeviceDelete.UseVisualStyleBackColor = true;
            button_XLDeviceDelete.Enter += GetForcus;
            button_XLDeviceDelete.Leave += LostForcus;
            // 
            // button_XLDeviceAdd
            // 
            resources.ApplyResources(button_XLDeviceAdd, "button_XLDeviceAdd");
            button_XLDeviceAdd.Name = "button_XLDeviceAdd";
            button_XLDeviceAdd.UseVisualStyleBackColor = true;
            button_XLDeviceAdd.Enter += GetForcus;
            button_XLDeviceAdd.Leave += LostForcus;
            // 
            // listview_XLDevices
            // 
            listview_XLDevices.BackColor = SystemColors.Window;
            listview_XLDevices.Columns.AddRange(new ColumnHeader[]
            {
            ColumnHeader2,
            ColumnHeader1,
            ColumnHeader3
            });
            resources.ApplyResources(listview_XLDevices, "listview_XLDevices");
            listview_XLDevices.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            listview_XLDevices.HideSelection = false;
            listview_XLDevices.MultiSelect = false;
            listview_XLDevices.Name = "listview_XLDevices";
            listview_XLDevices.ShowItemToolTips = true;
            listview_XLDevices.UseCompatibleStateImageBehavior = false;
            listview_XLDevices.View = View.Details;
            // 
            // ColumnHeader2
            // 
            resources.ApplyResources(ColumnHeader2, "ColumnHeader2");
            // 
            // ColumnHeader1
            // 
            resources.ApplyResources(ColumnHeader1, "ColumnHeader1");
            // 
            // ColumnHeader3
            // 
            resources.ApplyResources(ColumnHeader3, "ColumnHeader3");
            // 
            // groupbox_XLFileSetting
            // 
            groupbox_XLFileSetting.BackColor = SystemColors.Window;
            groupbox_XLFileSetting.BorderColor = Color.Transparent;
            groupbox_XLFileSetting.Controls.Add(EleHostButton_SelectCellRange);
            groupbox_XLFileSetting.Controls.Add(NumericUpDown_CellOffset);
            groupbox_XLFileSetting.Controls.Add(combobox_XLDirection);
            groupbox_XLFileSetting.Controls.Add(textbox_MasterBookName);
            groupbox_XLFileSetting.Controls.Add(combobox_SheetName);
            groupbox_XLFileSetting.Controls.Add(textbox_CellRangeEnd);
            groupbox_XLFileSetting.Controls.Add(textbox_CellRangeStart);
            groupbox_XLFileSetting.Controls.Add(button_ExcelFileRef);
            groupbox_XLFileSetting.Controls.Add(label_CellOffset);
            groupbox_XLFileSetting.Controls.Add(label_XlDirection);
            groupbox_XLFileSetting.Controls.Add(label_CellRangeEnd);
            groupbox_XLFileSetting.Controls.Add(label_SheetName);
            groupbox_XLFileSetting.Controls.Add(label_CellRangeStart);
            groupbox_XLFileSetting.Controls.Add(label_MasterBookName);
            groupbox_XLFileSetting.Controls.Add(label_CellRange);
            resources.ApplyResources(groupbox_XLFileSetting, "groupbox_XLFileSetting");
            groupbox_XLFileSetting.Name = "groupbox_XLFileSetting";
            groupbox_XLFileSetting.TabStop = false;
            // 
            // EleHostButton_SelectCellRange
            // 
            resources.ApplyResources(EleHostButton_SelectCellRange, "EleHostButton_SelectCellRange");
            EleHostButton_SelectCellRange.Name = "EleHostButton_SelectCellRange";
            EleHostButton_SelectCellRange.Child = button_SelectCellRange;
            // 
            // NumericUpDown_CellOffset
            // 
            resources.ApplyResources(NumericUpDown_CellOffset, "NumericUpDown_CellOffset");
            NumericUpDown_CellOffset.Minimum = new decimal(new int[]
            {
            1,
            0,
            0,
            0
            });
            NumericUpDown_CellOffset.Name = "NumericUpDown_CellOffset";
            NumericUpDown_CellOffset.Value = new decimal(new int[]
            {
            1,
            0,
            0,
            0
            });
            // 
            // combobox_XLDirection
            // 
            combobox_XLDirection.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(combobox_XLDirection, "combobox_XLDirection");
            combobox_XLDirection.FormattingEnabled = true;
            combobox_XLDirection.Items.AddRange(new object[]
            {
            resources.GetString("combobox_XLDirection.Items"),
            resources.GetString("combobox_XLDirection.Items1")
            });
            combobox_XLDirection.Name = "combobox_XLDirection";
            // 
            // textbox_MasterBookName
            // 
            textbox_MasterBookName.AllowDrop = true;
            resources.ApplyResources(textbox_MasterBookName, "textbox_MasterBookName");
            textbox_MasterBookName.Name = "textbox_MasterBookName";
            textbox_MasterBookName.ReadOnly = true;
            // 
            // combobox_SheetName
            // 
            combobox_SheetName.DropDownStyle = ComboBoxStyle.DropDownList;
            combobox_SheetName.DropDownWidth = 400;
            resources.ApplyResources(combobox_SheetName, "combobox_SheetName");
            combobox_SheetName.FormattingEnabled = true;
            combobox_SheetName.Name = "combobox_SheetName";
            // 
            // textbox_CellRangeEnd
            // 
            textbox_CellRangeEnd.CharacterCasing = CharacterCasing.Upper;
            resources.ApplyResources(textbox_CellRangeEnd, "textbox_CellRangeEnd");
            textbox_CellRangeEnd.Name = "textbox_CellRangeEnd";
            // 
            // textbox_CellRangeStart
            // 
            textbox_CellRangeStart.CharacterCasing = CharacterCasing.Upper;
            resources.ApplyResources(textbox_CellRangeStart, "textbox_CellRangeStart");
            textbox_CellRangeStart.Name = "textbox_CellRangeStart";
            // 
            // button_ExcelFileRef
            // 
            resources.ApplyResources(button_ExcelFileRef, "button_ExcelFileRef");
            button_ExcelFileRef.Name = "button_ExcelFileRef";
            button_ExcelFileRef.UseVisualStyleBackColor = true;
            button_ExcelFileRef.Enter += GetForcus;
            button_ExcelFileRef.Leave += LostForcus;
            // 
            // label_CellOffset
            // 
            resources.ApplyResources(label_CellOffset, "label_CellOffset");
            label_CellOffset.Name = "label_CellOffset";
            // 
            // label_XlDirection
            // 
            resources.ApplyResources(label_XlDirection, "label_XlDirection");
            label_XlDirection.Name = "label_XlDirection";
            // 
            // label_CellRangeEnd
            // 
            resources.ApplyResources(label_CellRangeEnd, "label_CellRangeEnd");
            label_CellRangeEnd.Name = "label_CellRangeEnd";
            // 
            // label_SheetName
            // 
            resources.ApplyResources(label_SheetName, "label_SheetName");
            label_SheetName.Name = "label_SheetName";
            // 
            // label_CellRangeStart
            // 
            resources.ApplyResources(label_CellRangeStart, "label_CellRangeStart");
            label_CellRangeStart.Name = "label_CellRangeStart";
            // 
            // label_MasterBookName
            // 
            resources.ApplyResources(label_MasterBookName, "label_MasterBookName");
            label_MasterBookName.Name = "label_MasterBookName";
            // 
            // label_CellRange
            // 
            resources.ApplyResources(label_CellRange, "label_CellRange");
            label_CellRange.Name = "label_CellRange";
            // 
            // panel_KeyEmuTask
            // 
            panel_KeyEmuTask.Controls.Add(groupbox_FSWSetting_KeyEmu);
            panel_KeyEmuTask.Controls.Add(groupbox_KeyEmuDevices);
            panel_KeyEmuTask.Controls.Add(groupbox_KeyEmuSetting);
            resources.ApplyResources(panel_KeyEmuTask, "panel_KeyEmuTask");
            panel_KeyEmuTask.Name = "panel_KeyEmuTask";
            // 
            // groupbox_FSWSetting_KeyEmu
            // 
            groupbox_FSWSetting_KeyEmu.BackColor = SystemColors.Window;
            groupbox_FSWSetting_KeyEmu.BorderColor = Color.Transparent;
            groupbox_FSWSetting_KeyEmu.Controls.Add(button_KeyEmuDeviceFSWEdit);
            groupbox_FSWSetting_KeyEmu.Controls.Add(listview_KeyEmuFSW);
            groupbox_FSWSetting_KeyEmu.Controls.Add(button_KeyEmuDeviceFSWDelete);
            groupbox_FSWSetting_KeyEmu.Controls.Add(button_KeyEmuDeviceFSWAdd);
            resources.ApplyResources(groupbox_FSWSetting_KeyEmu, "groupbox_FSWSetting_KeyEmu");
            groupbox_FSWSetting_KeyEmu.Name = "groupbox_FSWSetting_KeyEmu";
            groupbox_FSWSetting_KeyEmu.TabStop = false;
            // 
            // button_KeyEmuDeviceFSWEdit
            // 
            resources.ApplyResources(button_KeyEmuDeviceFSWEdit, "button_KeyEmuDeviceFSWEdit");
            button_KeyEmuDeviceFSWEdit.Name = "button_KeyEmuDeviceFSWEdit";
            button_KeyEmuDeviceFSWEdit.UseVisualStyleBackColor = true;
            button_KeyEmuDeviceFSWEdit.Enter += GetForcus;
            button_KeyEmuDeviceFSWEdit.Leave += LostForcus;
            // 
            // listview_KeyEmuFSW
            // 
            listview_KeyEmuFSW.Columns.AddRange(new ColumnHeader[]
            {
            ColumnHeader19,
            ColumnHeader20,
            ColumnHeader21
            });
            resources.ApplyResources(listview_KeyEmuFSW, "listview_KeyEmuFSW");
            listview_KeyEmuFSW.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            listview_KeyEmuFSW.HideSelection = false;
            listview_KeyEmuFSW.MultiSelect = false;
            listview_KeyEmuFSW.Name = "listview_KeyEmuFSW";
            listview_KeyEmuFSW.ShowItemToolTips = true;
            listview_KeyEmuFSW.UseCompatibleStateImageBehavior = false;
            listview_KeyEmuFSW.View = View.Details;
            // 
            // ColumnHeader19
            // 
            resources.ApplyResources(ColumnHeader19, "ColumnHeader19");
            // 
            // ColumnHeader20
            // 
            resources.ApplyResources(ColumnHeader20, "ColumnHeader20");
            // 
            // ColumnHeader21
            // 
            resources.ApplyResources(ColumnHeader21, "ColumnHeader21");
            // 
            // button_KeyEmuDeviceFSWDelete
            // 
            resources.ApplyResources(button_KeyEmuDeviceFSWDelete, "button_KeyEmuDeviceFSWDelete");
            button_KeyEmuDeviceFSWDelete.Name = "button_KeyEmuDeviceFSWDelete";
            button_KeyEmuDeviceFSWDelete.UseVisualStyleBackColor = true;
            button_KeyEmuDeviceFSWDelete.Enter += GetForcus;
            button_KeyEmuDeviceFSWDelete.Leave += LostForcus;
            // 
            // button_KeyEmuDeviceFSWAdd
            // 
            resources.ApplyResources(button_KeyEmuDeviceFSWAdd, "button_KeyEmuDeviceFSWAdd");
            button_KeyEmuDeviceFSWAdd.Name = "button_KeyEmuDeviceFSWAdd";
            button_KeyEmuDeviceFSWAdd.UseVisualStyleBackColor = true;
            button_KeyEmuDeviceFSWAdd.Enter += GetForcus;
            button_KeyEmuDeviceFSWAdd.Leave += LostForcus;
            // 
            // groupbox_KeyEmuDevices
            // 
            groupbox_KeyEmuDevices.BackColor = SystemColors.Window;
            groupbox_KeyEmuDevices.BorderColor = Color.Transparent;
            groupbox_KeyEmuDevices.Controls.Add(listview_KeyMesures);
            groupbox_KeyEmuDevices.Controls.Add(lbInputToolKey);
            groupbox_KeyEmuDevices.Controls.Add(lbMeaseureKey);
            groupbox_KeyEmuDevices.Controls.Add(button_KeyEmuDeviceEdit);
            groupbox_KeyEmuDevices.Controls.Add(button_KeyEmuDeviceDelete);
            groupbox_KeyEmuDevices.Controls.Add(button_KeyEmuDeviceAdd);
            groupbox_KeyEmuDevices.Controls.Add(listview_KeyEmuDevices);
            resources.ApplyResources(groupbox_KeyEmuDevices, "groupbox_KeyEmuDevices");
            groupbox_KeyEmuDevices.Name = "groupbox_KeyEmuDevices";
            groupbox_KeyEmuDevices.TabStop = false;
            // 
            // listview_KeyMesures
            // 
            listview_KeyMesures.BackColor = SystemColors.Window;
            listview_KeyMesures.Columns.AddRange(new ColumnHeader[]
            {
            columnHeader25,
            columnHeader26,
            columnHeader27,
            columnHeader28
            });
            resources.ApplyResources(listview_KeyMesures, "listview_KeyMesures");
            listview_KeyMesures.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            listview_KeyMesures.HideSelection = false;
            listview_KeyMesures.MultiSelect = false;
            listview_KeyMesures.Name = "listview_KeyMesures";
            listview_KeyMesures.ShowItemToolTips = true;
            listview_KeyMesures.UseCompatibleStateImageBehavior = false;
            listview_KeyMesures.View = View.Details;
            // 
            // columnHeader25
            // 
            resources.ApplyResources(columnHeader25, "columnHeader25");
            // 
            // columnHeader26
            // 
            resources.ApplyResources(columnHeader26, "columnHeader26");
            // 
            // columnHeader27
            // 
            resources.ApplyResources(columnHeader27, "columnHeader27");
            // 
            // columnHeader28
            // 
            resources.ApplyResources(columnHeader28, "columnHeader28");
            // 
            // lbInputToolKey
            // 
            resources.ApplyResources(lbInputToolKey, "lbInputToolKey");
            lbInputToolKey.Name = "lbInputToolKey";
            // 
            // lbMeaseureKey
            // 
            resources.ApplyResources(lbMeaseureKey, "lbMeaseureKey");
            lbMeaseureKey.Name = "lbMeaseureKey";
            // 
            // button_KeyEmuDeviceEdit
            // 
            resources.ApplyResources(button_KeyEmuDeviceEdit, "button_KeyEmuDeviceEdit");
            button_KeyEmuDeviceEdit.Name = "button_KeyEmuDeviceEdit";
            button_KeyEmuDeviceEdit.UseVisualStyleBackColor = true;
            button_KeyEmuDeviceEdit.Enter += GetForcus;
            button_KeyEmuDeviceEdit.Leave += LostForcus;
            // 
            // button_KeyEmuDeviceDelete
            // 
            resources.ApplyResources(button_KeyEmuDeviceDelete, "button_KeyEmuDeviceDelete");
            button_KeyEmuDeviceDelete.Name = "button_KeyEmuDeviceDelete";
            button_KeyEmuDeviceDelete.UseVisualStyleBackColor = true;
            button_KeyEmuDeviceDelete.Enter += GetForcus;
            button_KeyEmuDeviceDelete.Leave += LostForcus;
            // 
            // button_KeyEmuDeviceAdd
            // 
            resources.ApplyResources(button_KeyEmuDeviceAdd, "button_KeyEmuDeviceAdd");
            button_KeyEmuDeviceAdd.Name = "button_KeyEmuDeviceAdd";
            button_KeyEmuDeviceAdd.UseVisualStyleBackColor = true;
            button_KeyEmuDeviceAdd.Enter += GetForcus;
            button_KeyEmuDeviceAdd.Leave += LostForcus;
            // 
            // listview_KeyEmuDevices
            // 
            listview_KeyEmuDevices.Columns.AddRange(new ColumnHeader[]
            {
            ColumnHeader13,
            ColumnHeader15
            });
            resources.ApplyResources(listview_KeyEmuDevices, "listview_KeyEmuDevices");
            listview_KeyEmuDevices.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            listview_KeyEmuDevices.HideSelection = false;
            listview_KeyEmuDevices.MultiSelect = false;
            listview_KeyEmuDevices.Name = "listview_KeyEmuDevices";
            listview_KeyEmuDevices.ShowItemToolTips = true;
            listview_KeyEmuDevices.UseCompatibleStateImageBehavior = false;
            listview_KeyEmuDevices.View = View.Details;
            // 
            // ColumnHeader13
            // 
            resources.ApplyResources(ColumnHeader13, "ColumnHeader13");
            // 
            // ColumnHeader15
            // 
            resources.ApplyResources(ColumnHeader15, "ColumnHeader15");
            // 
            // groupbox_KeyEmuSetting
            // 
            groupbox_KeyEmuSetting.BackColor = SystemColors.Window;
            groupbox_KeyEmuSetting.BorderColor = Color.Transparent;
            groupbox_KeyEmuSetting.Controls.Add(groupbox_VFKey_Keyemu);
            groupbox_KeyEmuSetting.Controls.Add(combobox_VFKey_Query_KeyEmu);
            groupbox_KeyEmuSetting.Controls.Add(GroupBox1);
            groupbox_KeyEmuSetting.Controls.Add(combobox_KeyEmuControlCode);
            groupbox_KeyEmuSetting.Controls.Add(combobox_KeyEmuDataFormat);
            groupbox_KeyEmuSetting.Controls.Add(label_DataFormatDetail);
            groupbox_KeyEmuSetting.Controls.Add(label_KeyEmuDataFormat);
            groupbox_KeyEmuSetting.Controls.Add(label_KeyEmuControlCode);
            resources.ApplyResources(groupbox_KeyEmuSetting, "groupbox_KeyEmuSetting");
            groupbox_KeyEmuSetting.Name = "groupbox_KeyEmuSetting";
            groupbox_KeyEmuSetting.TabStop = false;
            // 
            // groupbox_VFKey_Keyemu
            // 
            groupbox_VFKey_Keyemu.Controls.Add(label_VFKeyDataQuery_Keyemu);
            resources.ApplyResources(groupbox_VFKey_Keyemu, "groupbox_VFKey_Keyemu");
            groupbox_VFKey_Keyemu.Name = "groupbox_VFKey_Keyemu";
            groupbox_VFKey_Keyemu.TabStop = false;
            // 
            // label_VFKeyDataQuery_Keyemu
            // 
            resources.ApplyResources(label_VFKeyDataQuery_Keyemu, "label_VFKeyDataQuery_Keyemu");
            label_VFKeyDataQuery_Keyemu.Name = "label_VFKeyDataQuery_Keyemu";
            // 
            // combobox_VFKey_Query_KeyEmu
            // 
            combobox_VFKey_Query_KeyEmu.DropDownStyle = ComboBoxStyle.DropDownList;
            combobox_VFKey_Query_KeyEmu.FormattingEnabled = true;
            combobox_VFKey_Query_KeyEmu.Items.AddRange(new object[]
            {
            resources.GetString("combobox_VFKey_Query_KeyEmu.Items"),
            resources.GetString("combobox_VFKey_Query_KeyEmu.Items1"),
            resources.GetString("combobox_VFKey_Query_KeyEmu.Items2"),
            resources.GetString("combobox_VFKey_Query_KeyEmu.Items3"),
            resources.GetString("combobox_VFKey_Query_KeyEmu.Items4"),
            resources.GetString("combobox_VFKey_Query_KeyEmu.Items5"),
            resources.GetString("combobox_VFKey_Query_KeyEmu.Items6"),
            resources.GetString("combobox_VFKey_Query_KeyEmu.Items7"),
            resources.GetString("combobox_VFKey_Query_KeyEmu.Items8"),
            resources.GetString("combobox_VFKey_Query_KeyEmu.Items9"),
            resources.GetString("combobox_VFKey_Query_KeyEmu.Items10"),
            resources.GetString("combobox_VFKey_Query_KeyEmu.Items11"),
            resources.GetString("combobox_VFKey_Query_KeyEmu.Items12")
            });
            resources.ApplyResources(combobox_VFKey_Query_KeyEmu, "combobox_VFKey_Query_KeyEmu");
            combobox_VFKey_Query_KeyEmu.Name = "combobox_VFKey_Query_KeyEmu";
            // 
            // GroupBox1
            // 
            GroupBox1.BorderColor = Color.Transparent;
            GroupBox1.Controls.Add(combobox_DateTimeSeparator);
            GroupBox1.Controls.Add(label_DateTimeSeparator);
            GroupBox1.Controls.Add(ComboBox_DateTimeType);
            GroupBox1.Controls.Add(CheckBox_DateTimeEnable);
            resources.ApplyResources(GroupBox1, "GroupBox1");
            GroupBox1.Name = "GroupBox1";
            GroupBox1.TabStop = false;
            // 
            // combobox_DateTimeSeparator
            // 
            resources.ApplyResources(combobox_DateTimeSeparator, "combobox_DateTimeSeparator");
            combobox_DateTimeSeparator.DropDownStyle = ComboBoxStyle.DropDownList;
            combobox_DateTimeSeparator.FormattingEnabled = true;
            combobox_DateTimeSeparator.Name = "combobox_DateTimeSeparator";
            // 
            // label_DateTimeSeparator
            // 
            resources.ApplyResources(label_DateTimeSeparator, "label_DateTimeSeparator");
            label_DateTimeSeparator.Name = "label_DateTimeSeparator";
            // 
            // ComboBox_DateTimeType
            // 
            ComboBox_DateTimeType.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(ComboBox_DateTimeType, "ComboBox_DateTimeType");
            ComboBox_DateTimeType.FormattingEnabled = true;
            ComboBox_DateTimeType.Items.AddRange(new object[]
            {
            resources.GetString("ComboBox_DateTimeType.Items"),
            resources.GetString("ComboBox_DateTimeType.Items1"),
            resources.GetString("ComboBox_DateTimeType.Items2")
            });
            ComboBox_DateTimeType.Name = "ComboBox_DateTimeType";
            // 
            // CheckBox_DateTimeEnable
            // 
            resources.ApplyResources(CheckBox_DateTimeEnable, "CheckBox_DateTimeEnable");
            CheckBox_DateTimeEnable.Name = "CheckBox_DateTimeEnable";
            CheckBox_DateTimeEnable.UseVisualStyleBackColor = true;
            // 
            // combobox_KeyEmuControlCode
            // 
            combobox_KeyEmuControlCode.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(combobox_KeyEmuControlCode, "combobox_KeyEmuControlCode");
            combobox_KeyEmuControlCode.FormattingEnabled = true;
            combobox_KeyEmuControlCode.Items.AddRange(new object[]
            {
            resources.GetString("combobox_KeyEmuControlCode.Items"),
            resources.GetString("combobox_KeyEmuControlCode.Items1"),
            resources.GetString("combobox_KeyEmuControlCode.Items2"),
            resources.GetString("combobox_KeyEmuControlCode.Items3"),
            resources.GetString("combobox_KeyEmuControlCode.Items4"),
            resources.GetString("combobox_KeyEmuControlCode.Items5")
            });
            combobox_KeyEmuControlCode.Name = "combobox_KeyEmuControlCode";
            // 
            // combobox_KeyEmuDataFormat
            // 
            combobox_KeyEmuDataFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(combobox_KeyEmuDataFormat, "combobox_KeyEmuDataFormat");
            combobox_KeyEmuDataFormat.FormattingEnabled = true;
            combobox_KeyEmuDataFormat.Items.AddRange(new object[]
            {
            resources.GetString("combobox_KeyEmuDataFormat.Items"),
            resources.GetString("combobox_KeyEmuDataFormat.Items1")
            });
            combobox_KeyEmuDataFormat.Name = "combobox_KeyEmuDataFormat";
            // 
            // label_DataFormatDetail
            // 
            resources.ApplyResources(label_DataFormatDetail, "label_DataFormatDetail");
            label_DataFormatDetail.Name = "label_DataFormatDetail";
            // 
            // label_KeyEmuDataFormat
            // 
            resources.ApplyResources(label_KeyEmuDataFormat, "label_KeyEmuDataFormat");
            label_KeyEmuDataFormat.Name = "label_KeyEmuDataFormat";
            // 
            // label_KeyEmuControlCode
            // 
            resources.ApplyResources(label_KeyEmuControlCode, "label_KeyEmuControlCode");
            label_KeyEmuControlCode.Name = "label_KeyEmuControlCode";
            // 
            // label_TaskName
            // 
            resources.ApplyResources(label_TaskName, "label_TaskName");
            label_TaskName.Name = "label_TaskName";
            // 
            // textbox_TaskName
            // 
            resources.ApplyResources(textbox_TaskName, "textbox_TaskName");
            textbox_TaskName.Name = "textbox_TaskName";
            // 
            // panel_IndiVidualTask
            // 
            panel_IndiVidualTask.Controls.Add(groupbox_IndividualDeviceSetting);
            resources.ApplyResources(panel_IndiVidualTask, "panel_IndiVidualTask");
            panel_IndiVidualTask.Name = "panel_IndiVidualTask";
            // 
            // groupbox_IndividualDeviceSetting
            // 
            groupbox_IndividualDeviceSetting.BackColor = SystemColors.Window;
            groupbox_IndividualDeviceSetting.BorderColor = Color.Transparent;
            groupbox_IndividualDeviceSetting.Controls.Add(listview_IndiviMesures);
            groupbox_IndividualDeviceSetting.Controls.Add(lbMeaseureIndivi);
            groupbox_IndividualDeviceSetting.Controls.Add(lbInputToolIndivi);
            groupbox_IndividualDeviceSetting.Controls.Add(label_IndividualFSW);
            groupbox_IndividualDeviceSetting.Controls.Add(listview_IndividualFSW);
            groupbox_IndividualDeviceSetting.Controls.Add(button_IndividualDeviceEdit);
            groupbox_IndividualDeviceSetting.Controls.Add(button_IndividualDeviceAdd);
            groupbox_IndividualDeviceSetting.Controls.Add(button_IndividualDeviceDelete);
            groupbox_IndividualDeviceSetting.Controls.Add(listview_IndividualDevice);
            resources.ApplyResources(groupbox_IndividualDeviceSetting, "groupbox_IndividualDeviceSetting");
            groupbox_IndividualDeviceSetting.Name = "groupbox_IndividualDeviceSetting";
            groupbox_IndividualDeviceSetting.TabStop = false;
            // 
            // listview_IndiviMesures
            // 
            listview_IndiviMesures.BackColor = SystemColors.Window;
            listview_IndiviMesures.Columns.AddRange(new ColumnHeader[]
            {
            columnHeader29,
            columnHeader30,
            columnHeader31,
            columnHeader32
            });
            resources.ApplyResources(listview_IndiviMesures, "listview_IndiviMesures");
            listview_IndiviMesures.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            listview_IndiviMesures.HideSelection = false;
            listview_IndiviMesures.MultiSelect = false;
            listview_IndiviMesures.Name = "listview_IndiviMesures";
            listview_IndiviMesures.ShowItemToolTips = true;
            listview_IndiviMesures.UseCompatibleStateImageBehavior = false;
            listview_IndiviMesures.View = View.Details;
            // 
            // columnHeader29
            // 
            resources.ApplyResources(columnHeader29, "columnHeader29");
            // 
            // columnHeader30
            // 
            resources.ApplyResources(columnHeader30, "columnHeader30");
            // 
            // columnHeader31
            // 
            resources.ApplyResources(columnHeader31, "columnHeader31");
            // 
            // columnHeader32
            // 
            resources.ApplyResources(columnHeader32, "columnHeader32");
            // 
            // lbMeaseureIndivi
            // 
            resources.ApplyResources(lbMeaseureIndivi, "lbMeaseureIndivi");
            lbMeaseureIndivi.Name = "lbMeaseureIndivi";
            // 
            // lbInputToolIndivi
            // 
            resources.ApplyResources(lbInputToolIndivi, "lbInputToolIndivi");
            lbInputToolIndivi.Name = "lbInputToolIndivi";
            // 
            // label_IndividualFSW
            // 
            resources.ApplyResources(label_IndividualFSW, "label_IndividualFSW");
            label_IndividualFSW.Name = "label_IndividualFSW";
            // 
            // listview_IndividualFSW
            // 
            listview_IndividualFSW.BackColor = SystemColors.Control;
            listview_IndividualFSW.Columns.AddRange(new ColumnHeader[]
            {
            ColumnHeader9,
            ColumnHeader10,
            ColumnHeader11
            });
            resources.ApplyResources(listview_IndividualFSW, "listview_IndividualFSW");
            listview_IndividualFSW.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            listview_IndividualFSW.HideSelection = false;
            listview_IndividualFSW.MultiSelect = false;
            listview_IndividualFSW.Name = "listview_IndividualFSW";
            listview_IndividualFSW.ShowItemToolTips = true;
            listview_IndividualFSW.UseCompatibleStateImageBehavior = false;
            listview_IndividualFSW.View = View.Details;
            // 
            // ColumnHeader9
            // 
            resources.ApplyResources(ColumnHeader9, "ColumnHeader9");
            // 
            // ColumnHeader10
            // 
            resources.ApplyResources(ColumnHeader10, "ColumnHeader10");
            // 
            // ColumnHeader11
            // 
            resources.ApplyResources(ColumnHeader11, "ColumnHeader11");
            // 
            // button_IndividualDeviceEdit
            // 
            resources.ApplyResources(button_IndividualDeviceEdit, "button_IndividualDeviceEdit");
            button_IndividualDeviceEdit.Name = "button_IndividualDeviceEdit";
            button_IndividualDeviceEdit.UseVisualStyleBackColor = true;
            button_IndividualDeviceEdit.Enter += GetForcus;
            button_IndividualDeviceEdit.Leave += LostForcus;
            // 
            // button_IndividualDeviceAdd
            // 
            resources.ApplyResources(button_IndividualDeviceAdd, "button_IndividualDeviceAdd");
            button_IndividualDeviceAdd.Name = "button_IndividualDeviceAdd";
            button_IndividualDeviceAdd.UseVisualStyleBackColor = true;
            button_IndividualDeviceAdd.Enter += GetForcus;
            button_IndividualDeviceAdd.Leave += LostForcus;
            // 
            // button_IndividualDeviceDelete
            // 
            resources.ApplyResources(button_IndividualDeviceDelete, "button_IndividualDeviceDelete");
            button_IndividualDeviceDelete.Name = "button_IndividualDeviceDelete";
            button_IndividualDeviceDelete.UseVisualStyleBackColor = true;
            button_IndividualDeviceDelete.Enter += GetForcus;
            button_IndividualDeviceDelete.Leave += LostForcus;
            // 
            // listview_IndividualDevice
            // 
            listview_IndividualDevice.Columns.AddRange(new ColumnHeader[]
            {
            ColumnHeader4,
            ColumnHeader5,
            ColumnHeader6,
            ColumnHeader7,
            ColumnHeader8,
            ColumnHeader12
            });
            resources.ApplyResources(listview_IndividualDevice, "listview_IndividualDevice");
            listview_IndividualDevice.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            listview_IndividualDevice.HideSelection = false;
            listview_IndividualDevice.MultiSelect = false;
            listview_IndividualDevice.Name = "listview_IndividualDevice";
            listview_IndividualDevice.ShowItemToolTips = true;
            listview_IndividualDevice.UseCompatibleStateImageBehavior = false;
            listview_IndividualDevice.View = View.Details;
            // 
            // ColumnHeader4
            // 
            resources.ApplyResources(ColumnHeader4, "ColumnHeader4");
            // 
            // ColumnHeader5
            // 
            resources.ApplyResources(ColumnHeader5, "ColumnHeader5");
            // 
            // ColumnHeader6
            // 
            resources.ApplyResources(ColumnHeader6, "ColumnHeader6");
            // 
            // ColumnHeader7
            // 
            resources.ApplyResources(ColumnHeader7, "ColumnHeader7");
            // 
            // ColumnHeader8
            // 
            resources.ApplyResources(ColumnHeader8, "ColumnHeader8");
            // 
            // ColumnHeader12
            // 
            resources.ApplyResources(ColumnHeader12, "ColumnHeader12");
            // 
            // label_Recipetype
            // 
            resources.ApplyResources(label_Recipetype, "label_Recipetype");
            label_Recipetype.BackColor = Color.FromArgb(219, 219, 220);
            label_Recipetype.Name = "label_Recipetype";
            // 
            // EleCancel_Button
            // 
            resources.ApplyResources(EleCancel_Button, "EleCancel_Button");
            EleCancel_Button.Name = "EleCancel_Button";
            EleCancel_Button.Child = WpfCancel_Button;
            // 
            // EleHostOK_Button
            // 
            resources.ApplyResources(EleHostOK_Button, "EleHostOK_Button");
            EleHostOK_Button.Name = "EleHostOK_Button";
            EleHostOK_Button.Child = WpfOK_Button;
            // 
            // comboBox_TaskType
            // 
            comboBox_TaskType.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox_TaskType.FormattingEnabled = true;
            resources.ApplyResources(comboBox_TaskType, "comboBox_TaskType");
            comboBox_TaskType.Items.AddRange(new object[]
            {
            resources.GetString("comboBox_TaskType.Items"),
            resources.GetString("comboBox_TaskType.Items1"),
            resources.GetString("comboBox_TaskType.Items2")
            });
            comboBox_TaskType.Name = "comboBox_TaskType";
            // 
            // AddTaskDlg
            // 
            AcceptButton = OK_Button;
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.FromArgb(219, 219, 220);
            CancelButton = Cancel_Button;
            resources.ApplyResources(this, "$this");
            Controls.Add(EleCancel_Button);
            Controls.Add(EleHostOK_Button);
            Controls.Add(textbox_TaskName);
            Controls.Add(comboBox_TaskType);
            Controls.Add(label_Recipetype);
            Controls.Add(label_TaskName);
            Controls.Add(panel_ExcelTask);
            Controls.Add(panel_KeyEmuTask);
            Controls.Add(panel_IndiVidualTask);
            Controls.Add(OK_Button);
            Controls.Add(Cancel_Button);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AddTaskDlg";
            ShowIcon = false;
            ShowInTaskbar = false;
            panel_ExcelTask.ResumeLayout(false);
            groupbox_VFKey.ResumeLayout(false);
            groupbox_VFKey.PerformLayout();
            groupbox_FSWSetting.ResumeLayout(false);
            groupbox_Assign.ResumeLayout(false);
            groupbox_Assign.PerformLayout();
            groupbox_XLDeviceSetting.ResumeLayout(false);
            groupbox_XLDeviceSetting.PerformLayout();
            groupbox_XLFileSetting.ResumeLayout(false);
            groupbox_XLFileSetting.PerformLayout();
            ((ISupportInitialize)NumericUpDown_CellOffset).EndInit();
            panel_KeyEmuTask.ResumeLayout(false);
            groupbox_FSWSetting_KeyEmu.ResumeLayout(false);
            groupbox_KeyEmuDevices.ResumeLayout(false);
            groupbox_KeyEmuDevices.PerformLayout();
            groupbox_KeyEmuSetting.ResumeLayout(false);
            groupbox_KeyEmuSetting.PerformLayout();
            groupbox_VFKey_Keyemu.ResumeLayout(false);
            groupbox_VFKey_Keyemu.PerformLayout();
            GroupBox1.ResumeLayout(false);
            GroupBox1.PerformLayout();
            panel_IndiVidualTask.ResumeLayout(false);
            groupbox_IndividualDeviceSetting.ResumeLayout(false);
            groupbox_IndividualDeviceSetting.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}

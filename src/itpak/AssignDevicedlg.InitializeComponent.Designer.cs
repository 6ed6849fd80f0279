using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace itpak
{
    public partial class AssignDevicedlg : Form
    {

        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(AssignDevicedlg));
            this.Cancel_Button = new Button();
            this.OK_Button = new Button();
            this.PanalLeft = new System.Windows.Forms.Panel();
            this.label_unit2 = new System.Windows.Forms.Label();
            this.textBox_kousaUp = new System.Windows.Forms.TextBox();
            this.groupbox_SelectedDeviceInfo = new itpak.Solronix.ExGroupBox();
            this.label_kousaUp = new System.Windows.Forms.Label();
            this.label_unit3 = new System.Windows.Forms.Label();
            this.textBox_kousaDn = new System.Windows.Forms.TextBox();
            this.label_kousaDn = new System.Windows.Forms.Label();
            this.label_unit = new System.Windows.Forms.Label();
            this.textBox_preset = new System.Windows.Forms.TextBox();
            this.label_preset = new System.Windows.Forms.Label();
            this.LineLabel3 = new System.Windows.Forms.Label();
            this.radio_peekreset = new System.Windows.Forms.RadioButton();
            this.radio_preset = new System.Windows.Forms.RadioButton();
            this.radio_zeroset = new System.Windows.Forms.RadioButton();
            this.checkbox_EnableSet = new System.Windows.Forms.CheckBox();
            this.EleHostCancek_Button = new System.Windows.Forms.Integration.ElementHost();
            this.WpfCancel_Button = new WPFUserControl.WpfOkCancelButton();
            this.EleHostOK_Button = new System.Windows.Forms.Integration.ElementHost();
            this.WpfOK_Button = new WPFUserControl.WpfOkCancelButton();
            this.groupbox_ExcelCellSetting = new itpak.Solronix.ExGroupBox();
            this.EleHostButton_CellRangeSelect = new System.Windows.Forms.Integration.ElementHost();
            this.button_CellRangeSelect = new WPFUserControl.WpfCurveButton();
            this.Label1 = new System.Windows.Forms.Label();
            this.textbox_AssignEnd = new System.Windows.Forms.TextBox();
            this.textbox_AssignStart = new System.Windows.Forms.TextBox();
            this.label_DataAssign = new System.Windows.Forms.Label();
            this.groupbox_DeviceSetting = new itpak.Solronix.ExGroupBox();
            this.PanalSTInfo = new System.Windows.Forms.Panel();
            this.label_CodeNo = new System.Windows.Forms.Label();
            this.label_KikiTitle = new System.Windows.Forms.Label();
            this.label_CodeNoRes = new System.Windows.Forms.Label();
            this.label_ModelRes = new System.Windows.Forms.Label();
            this.label_Model = new System.Windows.Forms.Label();
            this.label_KikiSerialNoRes = new System.Windows.Forms.Label();
            this.label_KikiSerialNo = new System.Windows.Forms.Label();
            this.PanalItnInfo = new System.Windows.Forms.Panel();
            this.label_ItnTitle = new System.Windows.Forms.Label();
            this.label_COMPort = new System.Windows.Forms.Label();
            this.label_TypeRes = new System.Windows.Forms.Label();
            this.label_COMPortRes = new System.Windows.Forms.Label();
            this.label_SerialNoRes = new System.Windows.Forms.Label();
            this.label_Type = new System.Windows.Forms.Label();
            this.label_SerialNo = new System.Windows.Forms.Label();
            this.LineLabal2 = new System.Windows.Forms.Label();
            this.LineLabel = new System.Windows.Forms.Label();
            this.Panel1 = new System.Windows.Forms.Panel();
            this.combobox_DateTimeDevice = new ExComboBox();
            this.label_UWaveTDeviceID = new System.Windows.Forms.Label();
            this.comboBox_UWaveTChannelList = new ExComboBox();
            this.combobox_DeviceList = new ExComboBox();
            this.button_EditFSWInput = new System.Windows.Forms.Button();
            this.button_DeleteFSWInput = new System.Windows.Forms.Button();
            this.listview_FSWInputFunction = new System.Windows.Forms.ListView();
            this.ColumnHeader3 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.ColumnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.ColumnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.label_DateTimeDevice = new System.Windows.Forms.Label();
            this.label_DeviceList = new System.Windows.Forms.Label();
            this.button_AddFSWInput = new System.Windows.Forms.Button();
            this.Label_Channel = new System.Windows.Forms.Label();
            this.radiobutton_DateTime = new System.Windows.Forms.RadioButton();
            this.radiobutton_String = new System.Windows.Forms.RadioButton();
            this.radiobutton_Data = new System.Windows.Forms.RadioButton();
            this.PanalLeft.SuspendLayout();
            this.groupbox_ExcelCellSetting.SuspendLayout();
            this.groupbox_DeviceSetting.SuspendLayout();
            this.PanalSTInfo.SuspendLayout();
            this.PanalItnInfo.SuspendLayout();
            this.Panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Cancel_Button
            // 
            Cancel_Button.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(Cancel_Button, "Cancel_Button");
            Cancel_Button.Name = "Cancel_Button";
            // 
            // OK_Button
            // 
            resources.ApplyResources(OK_Button, "OK_Button");
            OK_Button.Name = "OK_Button";
            // 
            // PanalLeft
            // 
            this.PanalLeft.BackColor = System.Drawing.Color.White;
            this.PanalLeft.Controls.Add(this.label_unit2);
            this.PanalLeft.Controls.Add(this.textBox_kousaUp);
            this.PanalLeft.Controls.Add(this.groupbox_SelectedDeviceInfo);
            this.PanalLeft.Controls.Add(this.label_kousaUp);
            this.PanalLeft.Controls.Add(this.label_unit3);
            this.PanalLeft.Controls.Add(this.textBox_kousaDn);
            this.PanalLeft.Controls.Add(this.label_kousaDn);
            this.PanalLeft.Controls.Add(this.label_unit);
            this.PanalLeft.Controls.Add(this.textBox_preset);
            this.PanalLeft.Controls.Add(this.label_preset);
            this.PanalLeft.Controls.Add(this.LineLabel3);
            this.PanalLeft.Controls.Add(this.radio_peekreset);
            this.PanalLeft.Controls.Add(this.radio_preset);
            this.PanalLeft.Controls.Add(this.radio_zeroset);
            this.PanalLeft.Controls.Add(this.checkbox_EnableSet);
            resources.ApplyResources(this.PanalLeft, "PanalLeft");
            this.PanalLeft.Name = "PanalLeft";
            // 
            // label_unit2
            // 
            resources.ApplyResources(this.label_unit2, "label_unit2");
            this.label_unit2.Name = "label_unit2";
            // 
            // textBox_kousaUp
            // 
            resources.ApplyResources(this.textBox_kousaUp, "textBox_kousaUp");
            this.textBox_kousaUp.Name = "textBox_kousaUp";
            // 
            // groupbox_SelectedDeviceInfo
            // 
            this.groupbox_SelectedDeviceInfo.BorderColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.groupbox_SelectedDeviceInfo, "groupbox_SelectedDeviceInfo");
            this.groupbox_SelectedDeviceInfo.Name = "groupbox_SelectedDeviceInfo";
            this.groupbox_SelectedDeviceInfo.TabStop = false;
            // 
            // label_kousaUp
            // 
            resources.ApplyResources(this.label_kousaUp, "label_kousaUp");
            this.label_kousaUp.Name = "label_kousaUp";
            // 
            // label_unit3
            // 
            resources.ApplyResources(this.label_unit3, "label_unit3");
            this.label_unit3.Name = "label_unit3";
            // 
            // textBox_kousaDn
            // 
            resources.ApplyResources(this.textBox_kousaDn, "textBox_kousaDn");
            this.textBox_kousaDn.Name = "textBox_kousaDn";
            // 
            // label_kousaDn
            // 
            resources.ApplyResources(this.label_kousaDn, "label_kousaDn");
            this.label_kousaDn.Name = "label_kousaDn";
            // 
            // label_unit
            // 
            resources.ApplyResources(this.label_unit, "label_unit");
            this.label_unit.Name = "label_unit";
            // 
            // textBox_preset
            // 
            resources.ApplyResources(this.textBox_preset, "textBox_preset");
            this.textBox_preset.Name = "textBox_preset";
            // 
            // label_preset
            // 
            resources.ApplyResources(this.label_preset, "label_preset");
            this.label_preset.Name = "label_preset";
            // 
            // LineLabel3
            // 
            this.LineLabel3.BackColor = System.Drawing.SystemColors.ScrollBar;
            resources.ApplyResources(this.LineLabel3, "LineLabel3");
            this.LineLabel3.Name = "LineLabel3";
            // 
            // radio_peekreset
            // 
            resources.ApplyResources(this.radio_peekreset, "radio_peekreset");
            this.radio_peekreset.Name = "radio_peekreset";
            this.radio_peekreset.TabStop = true;
            this.radio_peekreset.UseVisualStyleBackColor = true;
            // 
            // radio_preset
            // 
            resources.ApplyResources(this.radio_preset, "radio_preset");
            this.radio_preset.Name = "radio_preset";
            this.radio_preset.TabStop = true;
            this.radio_preset.UseVisualStyleBackColor = true;
            // 
            // radio_zeroset
            // 
            resources.ApplyResources(this.radio_zeroset, "radio_zeroset");
            this.radio_zeroset.Name = "radio_zeroset";
            this.radio_zeroset.TabStop = true;
            this.radio_zeroset.UseVisualStyleBackColor = true;
            // 
            // checkbox_EnableSet
            // 
            resources.ApplyResources(this.checkbox_EnableSet, "checkbox_EnableSet");
            this.checkbox_EnableSet.Name = "checkbox_EnableSet";
            this.checkbox_EnableSet.UseVisualStyleBackColor = true;
            this.checkbox_EnableSet.CheckedChanged += new System.EventHandler(this.checkboxEnableSet_CheckChange);
            // 
            // EleHostCancek_Button
            // 
            resources.ApplyResources(this.EleHostCancek_Button, "EleHostCancek_Button");
            this.EleHostCancek_Button.Name = "EleHostCancek_Button";
            this.EleHostCancek_Button.Child = this.WpfCancel_Button;
            // 
            // EleHostOK_Button
            // 
            resources.ApplyResources(this.EleHostOK_Button, "EleHostOK_Button");
            this.EleHostOK_Button.Name = "EleHostOK_Button";
            this.EleHostOK_Button.Child = this.WpfOK_Button;
            // 
            // groupbox_ExcelCellSetting
            // 
            this.groupbox_ExcelCellSetting.BackColor = System.Drawing.SystemColors.Window;
            this.groupbox_ExcelCellSetting.BorderColor = System.Drawing.Color.Transparent;
            this.groupbox_ExcelCellSetting.Controls.Add(this.EleHostButton_CellRangeSelect);
            this.groupbox_ExcelCellSetting.Controls.Add(this.Label1);
            this.groupbox_ExcelCellSetting.Controls.Add(this.textbox_AssignEnd);
            this.groupbox_ExcelCellSetting.Controls.Add(this.textbox_AssignStart);
            this.groupbox_ExcelCellSetting.Controls.Add(this.label_DataAssign);
            resources.ApplyResources(this.groupbox_ExcelCellSetting, "groupbox_ExcelCellSetting");
            this.groupbox_ExcelCellSetting.Name = "groupbox_ExcelCellSetting";
            this.groupbox_ExcelCellSetting.TabStop = false;
            // 
            // EleHostButton_CellRangeSelect
            // 
            resources.ApplyResources(this.EleHostButton_CellRangeSelect, "EleHostButton_CellRangeSelect");
            this.EleHostButton_CellRangeSelect.Name = "EleHostButton_CellRangeSelect";
            this.EleHostButton_CellRangeSelect.Child = this.button_CellRangeSelect;
            // 
            // Label1
            // 
            resources.ApplyResources(this.Label1, "Label1");
            this.Label1.Name = "Label1";
            // 
            // textbox_AssignEnd
            // 
            this.textbox_AssignEnd.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            resources.ApplyResources(this.textbox_AssignEnd, "textbox_AssignEnd");
            this.textbox_AssignEnd.Name = "textbox_AssignEnd";
            // 
            // textbox_AssignStart
            // 
            this.textbox_AssignStart.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            resources.ApplyResources(this.textbox_AssignStart, "textbox_AssignStart");
            this.textbox_AssignStart.Name = "textbox_AssignStart";
            // 
            // label_DataAssign
            // 
            resources.ApplyResources(this.label_DataAssign, "label_DataAssign");
            this.label_DataAssign.Name = "label_DataAssign";
            // 
            // groupbox_DeviceSetting
            // 
            this.groupbox_DeviceSetting.BackColor = System.Drawing.SystemColors.Window;
            this.groupbox_DeviceSetting.BorderColor = System.Drawing.Color.Transparent;
            this.groupbox_DeviceSetting.Controls.Add(this.PanalSTInfo);
            this.groupbox_DeviceSetting.Controls.Add(this.PanalItnInfo);
            this.groupbox_DeviceSetting.Controls.Add(this.LineLabal2);
            this.groupbox_DeviceSetting.Controls.Add(this.LineLabel);
            this.groupbox_DeviceSetting.Controls.Add(this.Panel1);
            resources.ApplyResources(this.groupbox_DeviceSetting, "groupbox_DeviceSetting");
            this.groupbox_DeviceSetting.Name = "groupbox_DeviceSetting";
            this.groupbox_DeviceSetting.TabStop = false;
            // 
            // PanalSTInfo
            // 
            this.PanalSTInfo.Controls.Add(this.label_CodeNo);
            this.PanalSTInfo.Controls.Add(this.label_KikiTitle);
            this.PanalSTInfo.Controls.Add(this.label_CodeNoRes);
            this.PanalSTInfo.Controls.Add(this.label_ModelRes);
            this.PanalSTInfo.Controls.Add(this.label_Model);
            this.PanalSTInfo.Controls.Add(this.label_KikiSerialNoRes);
            this.PanalSTInfo.Controls.Add(this.label_KikiSerialNo);
            resources.ApplyResources(this.PanalSTInfo, "PanalSTInfo");
            this.PanalSTInfo.Name = "PanalSTInfo";
            // 
            // label_CodeNo
            // 
            this.label_CodeNo.BackColor = System.Drawing.Color.FromArgb(Convert.ToInt32(Convert.ToByte(238)), Convert.ToInt32(Convert.ToByte(238)), Convert.ToInt32(Convert.ToByte(239)));
            resources.ApplyResources(this.label_CodeNo, "label_CodeNo");
            this.label_CodeNo.Name = "label_CodeNo";
            // 
            // label_KikiTitle
            // 
            resources.ApplyResources(this.label_KikiTitle, "label_KikiTitle");
            this.label_KikiTitle.Name = "label_KikiTitle";
            // 
            // label_CodeNoRes
            // 
            resources.ApplyResources(this.label_CodeNoRes, "label_CodeNoRes");
            this.label_CodeNoRes.Name = "label_CodeNoRes";
            // 
            // label_ModelRes
            // 
            resources.ApplyResources(this.label_ModelRes, "label_ModelRes");
            this.label_ModelRes.Name = "label_ModelRes";
            // 
            // label_Model
            // 
            this.label_Model.BackColor = System.Drawing.Color.FromArgb(Convert.ToInt32(Convert.ToByte(238)), Convert.ToInt32(Convert.ToByte(238)), Convert.ToInt32(Convert.ToByte(239)));
            resources.ApplyResources(this.label_Model, "label_Model");
            this.label_Model.Name = "label_Model";
            // 
            // label_KikiSerialNoRes
            // 
            resources.ApplyResources(this.label_KikiSerialNoRes, "label_KikiSerialNoRes");
            this.label_KikiSerialNoRes.Name = "label_KikiSerialNoRes";
            // 
            // label_KikiSerialNo
            // 
            this.label_KikiSerialNo.BackColor = System.Drawing.Color.FromArgb(Convert.ToInt32(Convert.ToByte(238)), Convert.ToInt32(Convert.ToByte(238)), Convert.ToInt32(Convert.ToByte(239)));
            resources.ApplyResources(this.label_KikiSerialNo, "label_KikiSerialNo");
            this.label_KikiSerialNo.Name = "label_KikiSerialNo";
            // 
            // PanalItnInfo
            // 
            this.PanalItnInfo.Controls.Add(this.label_ItnTitle);
            this.PanalItnInfo.Controls.Add(this.label_COMPort);
            this.PanalItnInfo.Controls.Add(this.label_TypeRes);
            this.PanalItnInfo.Controls.Add(this.label_COMPortRes);
            this.PanalItnInfo.Controls.Add(this.label_SerialNoRes);
            this.PanalItnInfo.Controls.Add(this.label_Type);
            this.PanalItnInfo.Controls.Add(this.label_SerialNo);
            resources.ApplyResources(this.PanalItnInfo, "PanalItnInfo");
            this.PanalItnInfo.Name = "PanalItnInfo";
            // 
            // label_ItnTitle
            // 
            resources.ApplyResources(this.label_ItnTitle, "label_ItnTitle");
            this.label_ItnTitle.Name = "label_ItnTitle";
            // 
            // label_COMPort
            // 
            this.label_COMPort.BackColor = System.Drawing.Color.FromArgb(Convert.ToInt32(Convert.ToByte(238)), Convert.ToInt32(Convert.ToByte(238)), Convert.ToInt32(Convert.ToByte(239)));
            resources.ApplyResources(this.label_COMPort, "label_COMPort");
            this.label_COMPort.Name = "label_COMPort";
            // 
            // label_TypeRes
            // 
            resources.ApplyResources(this.label_TypeRes, "label_TypeRes");
            this.label_TypeRes.Name = "label_TypeRes";
            // 
            // label_COMPortRes
            // 
            resources.ApplyResources(this.label_COMPortRes, "label_COMPortRes");
            this.label_COMPortRes.Name = "label_COMPortRes";
            // 
            // label_SerialNoRes
            // 
            resources.ApplyResources(this.label_SerialNoRes, "label_SerialNoRes");
            this.label_SerialNoRes.Name = "label_SerialNoRes";
            // 
            // label_Type
            // 
            this.label_Type.BackColor = System.Drawing.Color.FromArgb(Convert.ToInt32(Convert.ToByte(238)), Convert.ToInt32(Convert.ToByte(238)), Convert.ToInt32(Convert.ToByte(239)));
            resources.ApplyResources(this.label_Type, "label_Type");
            this.label_Type.Name = "label_Type";
            // 
            // label_SerialNo
            // 
            this.label_SerialNo.BackColor = System.Drawing.Color.FromArgb(Convert.ToInt32(Convert.ToByte(238)), Convert.ToInt32(Convert.ToByte(238)), Convert.ToInt32(Convert.ToByte(239)));
            resources.ApplyResources(this.label_SerialNo, "label_SerialNo");
            this.label_SerialNo.Name = "label_SerialNo";
            // 
            // LineLabal2
            // 
            this.LineLabal2.BackColor = System.Drawing.SystemColors.ScrollBar;
            resources.ApplyResources(this.LineLabal2, "LineLabal2");
            this.LineLabal2.Name = "LineLabal2";
            // 
            // LineLabel
            // 
            this.LineLabel.BackColor = System.Drawing.SystemColors.ScrollBar;
            resources.ApplyResources(this.LineLabel, "LineLabel");
            this.LineLabel.Name = "LineLabel";
            // 
            // Panel1
            // 
            this.Panel1.Controls.Add(this.combobox_DateTimeDevice);
            this.Panel1.Controls.Add(this.label_UWaveTDeviceID);
            this.Panel1.Controls.Add(this.comboBox_UWaveTChannelList);
            this.Panel1.Controls.Add(this.combobox_DeviceList);
            this.Panel1.Controls.Add(this.button_EditFSWInput);
            this.Panel1.Controls.Add(this.button_DeleteFSWInput);
            this.Panel1.Controls.Add(this.listview_FSWInputFunction);
            this.Panel1.Controls.Add(this.label_DateTimeDevice);
            this.Panel1.Controls.Add(this.label_DeviceList);
            this.Panel1.Controls.Add(this.button_AddFSWInput);
            this.Panel1.Controls.Add(this.Label_Channel);
            this.Panel1.Controls.Add(this.radiobutton_DateTime);
            this.Panel1.Controls.Add(this.radiobutton_String);
            this.Panel1.Controls.Add(this.radiobutton_Data);
            resources.ApplyResources(this.Panel1, "Panel1");
            this.Panel1.Name = "Panel1";
            // 
            // combobox_DateTimeDevice
            // 
            this.combobox_DateTimeDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combobox_DateTimeDevice.FormattingEnabled = true;
            this.combobox_DateTimeDevice.Items.AddRange(new object[] {
            resources.GetString("combobox_DateTimeDevice.Items"),
            resources.GetString("combobox_DateTimeDevice.Items1")});
            resources.ApplyResources(this.combobox_DateTimeDevice, "combobox_DateTimeDevice");
            this.combobox_DateTimeDevice.Name = "combobox_DateTimeDevice";
            // 
            // label_UWaveTDeviceID
            // 
            this.label_UWaveTDeviceID.BackColor = System.Drawing.Color.FromArgb(Convert.ToInt32(Convert.ToByte(238)), Convert.ToInt32(Convert.ToByte(238)), Convert.ToInt32(Convert.ToByte(239)));
            resources.ApplyResources(this.label_UWaveTDeviceID, "label_UWaveTDeviceID");
            this.label_UWaveTDeviceID.Name = "label_UWaveTDeviceID";
            // 
            // comboBox_UWaveTChannelList
            // 
            this.comboBox_UWaveTChannelList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBox_UWaveTChannelList, "comboBox_UWaveTChannelList");
            this.comboBox_UWaveTChannelList.FormattingEnabled = true;
            this.comboBox_UWaveTChannelList.Items.AddRange(new object[] {
            resources.GetString("comboBox_UWaveTChannelList.Items"),
            resources.GetString("comboBox_UWaveTChannelList.Items1"),
            resources.GetString("comboBox_UWaveTChannelList.Items2"),
            resources.GetString("comboBox_UWaveTChannelList.Items3"),
            resources.GetString("comboBox_UWaveTChannelList.Items4"),
            resources.GetString("comboBox_UWaveTChannelList.Items5"),
            resources.GetString("comboBox_UWaveTChannelList.Items6"),
            resources.GetString("comboBox_UWaveTChannelList.Items7"),
            resources.GetString("comboBox_UWaveTChannelList.Items8"),
            resources.GetString("comboBox_UWaveTChannelList.Items9"),
            resources.GetString("comboBox_UWaveTChannelList.Items10"),
            resources.GetString("comboBox_UWaveTChannelList.Items11"),
            resources.GetString("comboBox_UWaveTChannelList.Items12"),
            resources.GetString("comboBox_UWaveTChannelList.Items13"),
            resources.GetString("comboBox_UWaveTChannelList.Items14"),
            resources.GetString("comboBox_UWaveTChannelList.Items15"),
            resources.GetString("comboBox_UWaveTChannelList.Items16"),
            resources.GetString("comboBox_UWaveTChannelList.Items17"),
            resources.GetString("comboBox_UWaveTChannelList.Items18"),
            resources.GetString("comboBox_UWaveTChannelList.Items19"),
            resources.GetString("comboBox_UWaveTChannelList.Items20"),
            resources.GetString("comboBox_UWaveTChannelList.Items21"),
            resources.GetString("comboBox_UWaveTChannelList.Items22"),
            resources.GetString("comboBox_UWaveTChannelList.Items23"),
            resources.GetString("comboBox_UWaveTChannelList.Items24"),
            resources.GetString("comboBox_UWaveTChannelList.Items25"),
            resources.GetString("comboBox_UWaveTChannelList.Items26"),
            resources.GetString("comboBox_UWaveTChannelList.Items27"),
            resources.GetString("comboBox_UWaveTChannelList.Items28"),
            resources.GetString("comboBox_UWaveTChannelList.Items29"),
            resources.GetString("comboBox_UWaveTChannelList.Items30"),
            resources.GetString("comboBox_UWaveTChannelList.Items31"),
            resources.GetString("comboBox_UWaveTChannelList.Items32"),
            resources.GetString("comboBox_UWaveTChannelList.Items33"),
            resources.GetString("comboBox_UWaveTChannelList.Items34"),
            resources.GetString("comboBox_UWaveTChannelList.Items35"),
            resources.GetString("comboBox_UWaveTChannelList.Items36"),
            resources.GetString("comboBox_UWaveTChannelList.Items37"),
            resources.GetString("comboBox_UWaveTChannelList.Items38"),
            resources.GetString("comboBox_UWaveTChannelList.Items39"),
            resources.GetString("comboBox_UWaveTChannelList.Items40"),
            resources.GetString("comboBox_UWaveTChannelList.Items41"),
            resources.GetString("comboBox_UWaveTChannelList.Items42"),
            resources.GetString("comboBox_UWaveTChannelList.Items43"),
            resources.GetString("comboBox_UWaveTChannelList.Items44"),
            resources.GetString("comboBox_UWaveTChannelList.Items45"),
            resources.GetString("comboBox_UWaveTChannelList.Items46"),
            resources.GetString("comboBox_UWaveTChannelList.Items47"),
            resources.GetString("comboBox_UWaveTChannelList.Items48"),
            resources.GetString("comboBox_UWaveTChannelList.Items49"),
            resources.GetString("comboBox_UWaveTChannelList.Items50"),
            resources.GetString("comboBox_UWaveTChannelList.Items51"),
            resources.GetString("comboBox_UWaveTChannelList.Items52"),
            resources.GetString("comboBox_UWaveTChannelList.Items53"),
            resources.GetString("comboBox_UWaveTChannelList.Items54"),
            resources.GetString("comboBox_UWaveTChannelList.Items55"),
            resources.GetString("comboBox_UWaveTChannelList.Items56"),
            resources.GetString("comboBox_UWaveTChannelList.Items57"),
            resources.GetString("comboBox_UWaveTChannelList.Items58"),
            resources.GetString("comboBox_UWaveTChannelList.Items59"),
            resources.GetString("comboBox_UWaveTChannelList.Items60"),
            resources.GetString("comboBox_UWaveTChannelList.Items61"),
            resources.GetString("comboBox_UWaveTChannelList.Items62"),
            resources.GetString("comboBox_UWaveTChannelList.Items63"),
            resources.GetString("comboBox_UWaveTChannelList.Items64"),
            resources.GetString("comboBox_UWaveTChannelList.Items65"),
            resources.GetString("comboBox_UWaveTChannelList.Items66"),
            resources.GetString("comboBox_UWaveTChannelList.Items67"),
            resources.GetString("comboBox_UWaveTChannelList.Items68"),
            resources.GetString("comboBox_UWaveTChannelList.Items69"),
            resources.GetString("comboBox_UWaveTChannelList.Items70"),
            resources.GetString("comboBox_UWaveTChannelList.Items71"),
            resources.GetString("comboBox_UWaveTChannelList.Items72"),
            resources.GetString("comboBox_UWaveTChannelList.Items73"),
            resources.GetString("comboBox_UWaveTChannelList.Items74"),
            resources.GetString("comboBox_UWaveTChannelList.Items75"),
            resources.GetString("comboBox_UWaveTChannelList.Items76"),
            resources.GetString("comboBox_UWaveTChannelList.Items77"),
            resources.GetString("comboBox_UWaveTChannelList.Items78"),
            resources.GetString("comboBox_UWaveTChannelList.Items79"),
            resources.GetString("comboBox_UWaveTChannelList.Items80"),
            resources.GetString("comboBox_UWaveTChannelList.Items81"),
            resources.GetString("comboBox_UWaveTChannelList.Items82"),
            resources.GetString("comboBox_UWaveTChannelList.Items83"),
            resources.GetString("comboBox_UWaveTChannelList.Items84"),
            resources.GetString("comboBox_UWaveTChannelList.Items85"),
            resources.GetString("comboBox_UWaveTChannelList.Items86"),
            resources.GetString("comboBox_UWaveTChannelList.Items87"),
            resources.GetString("comboBox_UWaveTChannelList.Items88"),
            resources.GetString("comboBox_UWaveTChannelList.Items89"),
            resources.GetString("comboBox_UWaveTChannelList.Items90"),
            resources.GetString("comboBox_UWaveTChannelList.Items91"),
            resources.GetString("comboBox_UWaveTChannelList.Items92"),
            resources.GetString("comboBox_UWaveTChannelList.Items93"),
            resources.GetString("comboBox_UWaveTChannelList.Items94"),
            resources.GetString("comboBox_UWaveTChannelList.Items95"),
            resources.GetString("comboBox_UWaveTChannelList.Items96"),
            resources.GetString("comboBox_UWaveTChannelList.Items97"),
            resources.GetString("comboBox_UWaveTChannelList.Items98"),
            resources.GetString("comboBox_UWaveTChannelList.Items99"),
            resources.GetString("comboBox_UWaveTChannelList.Items100")});
            this.comboBox_UWaveTChannelList.Name = "comboBox_UWaveTChannelList";
            // 
            // combobox_DeviceList
            // 
            this.combobox_DeviceList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.combobox_DeviceList, "combobox_DeviceList");
            this.combobox_DeviceList.FormattingEnabled = true;
            this.combobox_DeviceList.Items.AddRange(new object[] {
            resources.GetString("combobox_DeviceList.Items"),
            resources.GetString("combobox_DeviceList.Items1")});
            this.combobox_DeviceList.Name = "combobox_DeviceList";
            // 
            // button_EditFSWInput
            // 
            resources.ApplyResources(this.button_EditFSWInput, "button_EditFSWInput");
            this.button_EditFSWInput.Name = "button_EditFSWInput";
            this.button_EditFSWInput.UseVisualStyleBackColor = true;
            this.button_EditFSWInput.Enter += new System.EventHandler(this.GetForcus);
            this.button_EditFSWInput.Leave += new System.EventHandler(this.LostForcus);
            // 
            // button_DeleteFSWInput
            // 
            resources.ApplyResources(this.button_DeleteFSWInput, "button_DeleteFSWInput");
            this.button_DeleteFSWInput.Name = "button_DeleteFSWInput";
            this.button_DeleteFSWInput.UseVisualStyleBackColor = true;
            this.button_DeleteFSWInput.Enter += new System.EventHandler(this.GetForcus);
            this.button_DeleteFSWInput.Leave += new System.EventHandler(this.LostForcus);
            // 
            // listview_FSWInputFunction
            // 
            this.listview_FSWInputFunction.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ColumnHeader3,
            this.ColumnHeader1,
            this.ColumnHeader2});
            this.listview_FSWInputFunction.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listview_FSWInputFunction.HideSelection = false;
            resources.ApplyResources(this.listview_FSWInputFunction, "listview_FSWInputFunction");
            this.listview_FSWInputFunction.Name = "listview_FSWInputFunction";
            this.listview_FSWInputFunction.ShowItemToolTips = true;
            this.listview_FSWInputFunction.UseCompatibleStateImageBehavior = false;
            this.listview_FSWInputFunction.View = System.Windows.Forms.View.Details;
            // 
            // ColumnHeader3
            // 
            resources.ApplyResources(this.ColumnHeader3, "ColumnHeader3");
            // 
            // ColumnHeader1
            // 
            resources.ApplyResources(this.ColumnHeader1, "ColumnHeader1");
            // 
            // ColumnHeader2
            // 
            resources.ApplyResources(this.ColumnHeader2, "ColumnHeader2");
            // 
            // label_DateTimeDevice
            // 
            resources.ApplyResources(this.label_DateTimeDevice, "label_DateTimeDevice");
            this.label_DateTimeDevice.Name = "label_DateTimeDevice";
            // 
            // label_DeviceList
            // 
            resources.ApplyResources(this.label_DeviceList, "label_DeviceList");
            this.label_DeviceList.Name = "label_DeviceList";
            // 
            // button_AddFSWInput
            // 
            resources.ApplyResources(this.button_AddFSWInput, "button_AddFSWInput");
            this.button_AddFSWInput.Name = "button_AddFSWInput";
            this.button_AddFSWInput.UseVisualStyleBackColor = true;
            this.button_AddFSWInput.Enter += new System.EventHandler(this.GetForcus);
            this.button_AddFSWInput.Leave += new System.EventHandler(this.LostForcus);
            // 
            // Label_Channel
            // 
            resources.ApplyResources(this.Label_Channel, "Label_Channel");
            this.Label_Channel.Name = "Label_Channel";
            // 
            // radiobutton_DateTime
            // 
            resources.ApplyResources(this.radiobutton_DateTime, "radiobutton_DateTime");
            this.radiobutton_DateTime.Name = "radiobutton_DateTime";
            this.radiobutton_DateTime.TabStop = true;
            this.radiobutton_DateTime.UseVisualStyleBackColor = true;
            // 
            // radiobutton_String
            // 
            resources.ApplyResources(this.radiobutton_String, "radiobutton_String");
            this.radiobutton_String.Name = "radiobutton_String";
            this.radiobutton_String.TabStop = true;
            this.radiobutton_String.UseVisualStyleBackColor = true;
            // 
            // radiobutton_Data
            // 
            resources.ApplyResources(this.radiobutton_Data, "radiobutton_Data");
            this.radiobutton_Data.Name = "radiobutton_Data";
            this.radiobutton_Data.TabStop = true;
            this.radiobutton_Data.UseVisualStyleBackColor = true;
            // 
            // AssignDevicedlg
            // 
            this.AcceptButton = this.OK_Button;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(Convert.ToInt32(Convert.ToByte(219)), Convert.ToInt32(Convert.ToByte(219)), Convert.ToInt32(Convert.ToByte(220)));
            this.CancelButton = this.Cancel_Button;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.PanalLeft);
            this.Controls.Add(this.EleHostCancek_Button);
            this.Controls.Add(this.EleHostOK_Button);
            this.Controls.Add(this.Cancel_Button);
            this.Controls.Add(this.OK_Button);
            this.Controls.Add(this.groupbox_ExcelCellSetting);
            this.Controls.Add(this.groupbox_DeviceSetting);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AssignDevicedlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.PanalLeft.ResumeLayout(false);
            this.PanalLeft.PerformLayout();
            this.groupbox_ExcelCellSetting.ResumeLayout(false);
            this.groupbox_ExcelCellSetting.PerformLayout();
            this.groupbox_DeviceSetting.ResumeLayout(false);
            this.PanalSTInfo.ResumeLayout(false);
            this.PanalSTInfo.PerformLayout();
            this.PanalItnInfo.ResumeLayout(false);
            this.PanalItnInfo.PerformLayout();
            this.Panel1.ResumeLayout(false);
            this.Panel1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}

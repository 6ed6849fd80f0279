using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace itpak
{
	[global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public class SetIndividualDevicedlg : System.Windows.Forms.Form
	{
		
		private System.ComponentModel.IContainer components;
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			try {
				if (disposing && components != null) {
					components.Dispose();
				}
			} finally {
				base.Dispose(disposing);
			}
		}
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetIndividualDevicedlg));
			this.OK_Button = new System.Windows.Forms.Button();
			this.Cancel_Button = new System.Windows.Forms.Button();
			this.PanalFSw = new System.Windows.Forms.Panel();
			this.groupbox_CellSetting = new itpak.Solronix.ExGroupBox();
			this.button_IndividualFSWEdit = new System.Windows.Forms.Button();
			this.listview_IndividualFSW = new System.Windows.Forms.ListView();
			this.ColumnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.ColumnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.ColumnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.button_IndividualFSWDelete = new System.Windows.Forms.Button();
			this.button_IndividualFSWAdd = new System.Windows.Forms.Button();
			this.PanalExcel = new System.Windows.Forms.Panel();
			this.groupbox_XLFileSetting = new itpak.Solronix.ExGroupBox();
			this.EleHostButton_SelectCellRange = new System.Windows.Forms.Integration.ElementHost();
			this.button_SelectCellRange = new itpak.WPFUserControl.WpfCurveButton();
			this.NumericUpDown_CellOffset = new System.Windows.Forms.NumericUpDown();
			this.combobox_XLDirection = new itpak.ExComboBox();
			this.textbox_BookName = new System.Windows.Forms.TextBox();
			this.combobox_SheetName = new itpak.ExComboBox();
			this.label_SheetName = new System.Windows.Forms.Label();
			this.label_MasterBookName = new System.Windows.Forms.Label();
			this.textbox_CellRangeStart = new System.Windows.Forms.TextBox();
			this.label_CellOffset = new System.Windows.Forms.Label();
			this.button_ExcelFileRef = new System.Windows.Forms.Button();
			this.label_XlDirection = new System.Windows.Forms.Label();
			this.label_CellRangeEnd = new System.Windows.Forms.Label();
			this.label_CellRangeStart = new System.Windows.Forms.Label();
			this.textbox_CellRangeEnd = new System.Windows.Forms.TextBox();
			this.label_CellRange = new System.Windows.Forms.Label();
			this.PanalInput = new System.Windows.Forms.Panel();
			this.groupbox_DeviceSetting = new itpak.Solronix.ExGroupBox();
			this.combobox_SelectDevice = new itpak.ExComboBox();
			this.label_DeviceList = new System.Windows.Forms.Label();
			this.Panel1 = new System.Windows.Forms.Panel();
			this.textbox_Comment = new System.Windows.Forms.TextBox();
			this.comboBox_UWaveTChannelList = new itpak.ExComboBox();
			this.combobox_SelectFSWInput = new itpak.ExComboBox();
			this.label_UWaveTDeviceID = new System.Windows.Forms.Label();
			this.Label_Channel = new System.Windows.Forms.Label();
			this.label_Comment = new System.Windows.Forms.Label();
			this.label_SelectFSW = new System.Windows.Forms.Label();
			this.radiobutton_String = new System.Windows.Forms.RadioButton();
			this.radiobutton_Data = new System.Windows.Forms.RadioButton();
			this.label_COMPort = new System.Windows.Forms.Label();
			this.label_COMPortRes = new System.Windows.Forms.Label();
			this.label_Type = new System.Windows.Forms.Label();
			this.label_TypeRes = new System.Windows.Forms.Label();
			this.label_SerialNo = new System.Windows.Forms.Label();
			this.label_SerialNoRes = new System.Windows.Forms.Label();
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
			this.PanalLeft = new System.Windows.Forms.Panel();
			this.label_PreKousaTitle = new System.Windows.Forms.Label();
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
			this.PanelKiki = new System.Windows.Forms.Panel();
			this.LineLabal2 = new System.Windows.Forms.Label();
			this.EleHostCance_Button = new System.Windows.Forms.Integration.ElementHost();
			this.WpfCancel_Button = new itpak.WPFUserControl.WpfOkCancelButton();
			this.EleHostOK_Button = new System.Windows.Forms.Integration.ElementHost();
			this.WpfOK_Button = new itpak.WPFUserControl.WpfOkCancelButton();
			this.PanalFSw.SuspendLayout();
			this.groupbox_CellSetting.SuspendLayout();
			this.PanalExcel.SuspendLayout();
			this.groupbox_XLFileSetting.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.NumericUpDown_CellOffset)).BeginInit();
			this.PanalInput.SuspendLayout();
			this.groupbox_DeviceSetting.SuspendLayout();
			this.Panel1.SuspendLayout();
			this.PanalSTInfo.SuspendLayout();
			this.PanalItnInfo.SuspendLayout();
			this.PanalLeft.SuspendLayout();
			this.PanelKiki.SuspendLayout();
			this.SuspendLayout();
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
			// PanalFSw
			// 
			this.PanalFSw.BackColor = System.Drawing.SystemColors.Window;
			this.PanalFSw.Controls.Add(this.groupbox_CellSetting);
			resources.ApplyResources(this.PanalFSw, "PanalFSw");
			this.PanalFSw.Name = "PanalFSw";
			// 
			// groupbox_CellSetting
			// 
			this.groupbox_CellSetting.BorderColor = System.Drawing.Color.Transparent;
			this.groupbox_CellSetting.Controls.Add(this.button_IndividualFSWEdit);
			this.groupbox_CellSetting.Controls.Add(this.listview_IndividualFSW);
			this.groupbox_CellSetting.Controls.Add(this.button_IndividualFSWDelete);
			this.groupbox_CellSetting.Controls.Add(this.button_IndividualFSWAdd);
			resources.ApplyResources(this.groupbox_CellSetting, "groupbox_CellSetting");
			this.groupbox_CellSetting.Name = "groupbox_CellSetting";
			this.groupbox_CellSetting.TabStop = false;
			// 
			// button_IndividualFSWEdit
			// 
			resources.ApplyResources(this.button_IndividualFSWEdit, "button_IndividualFSWEdit");
			this.button_IndividualFSWEdit.Name = "button_IndividualFSWEdit";
			this.button_IndividualFSWEdit.UseVisualStyleBackColor = true;
			this.button_IndividualFSWEdit.Enter += new System.EventHandler(GetForcus);
			this.button_IndividualFSWEdit.Leave += new System.EventHandler(LostForcus);
			// 
			// listview_IndividualFSW
			// 
			this.listview_IndividualFSW.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.ColumnHeader1, this.ColumnHeader2, this.ColumnHeader3 });
			resources.ApplyResources(this.listview_IndividualFSW, "listview_IndividualFSW");
			this.listview_IndividualFSW.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listview_IndividualFSW.HideSelection = false;
			this.listview_IndividualFSW.Name = "listview_IndividualFSW";
			this.listview_IndividualFSW.ShowItemToolTips = true;
			this.listview_IndividualFSW.UseCompatibleStateImageBehavior = false;
			this.listview_IndividualFSW.View = System.Windows.Forms.View.Details;
			// 
			// ColumnHeader1
			// 
			resources.ApplyResources(this.ColumnHeader1, "ColumnHeader1");
			// 
			// ColumnHeader2
			// 
			resources.ApplyResources(this.ColumnHeader2, "ColumnHeader2");
			// 
			// ColumnHeader3
			// 
			resources.ApplyResources(this.ColumnHeader3, "ColumnHeader3");
			// 
			// button_IndividualFSWDelete
			// 
			resources.ApplyResources(this.button_IndividualFSWDelete, "button_IndividualFSWDelete");
			this.button_IndividualFSWDelete.Name = "button_IndividualFSWDelete";
			this.button_IndividualFSWDelete.UseVisualStyleBackColor = true;
			this.button_IndividualFSWDelete.Enter += new System.EventHandler(GetForcus);
			this.button_IndividualFSWDelete.Leave += new System.EventHandler(LostForcus);
			// 
			// button_IndividualFSWAdd
			// 
			resources.ApplyResources(this.button_IndividualFSWAdd, "button_IndividualFSWAdd");
			this.button_IndividualFSWAdd.Name = "button_IndividualFSWAdd";
			this.button_IndividualFSWAdd.UseVisualStyleBackColor = true;
			this.button_IndividualFSWAdd.Enter += new System.EventHandler(GetForcus);
			this.button_IndividualFSWAdd.Leave += new System.EventHandler(LostForcus);
			// 
			// PanalExcel
			// 
			this.PanalExcel.BackColor = System.Drawing.SystemColors.Window;
			this.PanalExcel.Controls.Add(this.groupbox_XLFileSetting);
			resources.ApplyResources(this.PanalExcel, "PanalExcel");
			this.PanalExcel.Name = "PanalExcel";
			// 
			// groupbox_XLFileSetting
			// 
			this.groupbox_XLFileSetting.BorderColor = System.Drawing.Color.Transparent;
			this.groupbox_XLFileSetting.Controls.Add(this.EleHostButton_SelectCellRange);
			this.groupbox_XLFileSetting.Controls.Add(this.NumericUpDown_CellOffset);
			this.groupbox_XLFileSetting.Controls.Add(this.combobox_XLDirection);
			this.groupbox_XLFileSetting.Controls.Add(this.textbox_BookName);
			this.groupbox_XLFileSetting.Controls.Add(this.combobox_SheetName);
			this.groupbox_XLFileSetting.Controls.Add(this.label_SheetName);
			this.groupbox_XLFileSetting.Controls.Add(this.label_MasterBookName);
			this.groupbox_XLFileSetting.Controls.Add(this.textbox_CellRangeStart);
			this.groupbox_XLFileSetting.Controls.Add(this.label_CellOffset);
			this.groupbox_XLFileSetting.Controls.Add(this.button_ExcelFileRef);
			this.groupbox_XLFileSetting.Controls.Add(this.label_XlDirection);
			this.groupbox_XLFileSetting.Controls.Add(this.label_CellRangeEnd);
			this.groupbox_XLFileSetting.Controls.Add(this.label_CellRangeStart);
			this.groupbox_XLFileSetting.Controls.Add(this.textbox_CellRangeEnd);
			this.groupbox_XLFileSetting.Controls.Add(this.label_CellRange);
			resources.ApplyResources(this.groupbox_XLFileSetting, "groupbox_XLFileSetting");
			this.groupbox_XLFileSetting.Name = "groupbox_XLFileSetting";
			this.groupbox_XLFileSetting.TabStop = false;
			// 
			// EleHostButton_SelectCellRange
			// 
			resources.ApplyResources(this.EleHostButton_SelectCellRange, "EleHostButton_SelectCellRange");
			this.EleHostButton_SelectCellRange.Name = "EleHostButton_SelectCellRange";
			this.EleHostButton_SelectCellRange.Child = this.button_SelectCellRange;
			// 
			// NumericUpDown_CellOffset
			// 
			resources.ApplyResources(this.NumericUpDown_CellOffset, "NumericUpDown_CellOffset");
			this.NumericUpDown_CellOffset.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.NumericUpDown_CellOffset.Name = "NumericUpDown_CellOffset";
			this.NumericUpDown_CellOffset.Value = new decimal(new int[] { 1, 0, 0, 0 });
			// 
			// combobox_XLDirection
			// 
			this.combobox_XLDirection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.combobox_XLDirection, "combobox_XLDirection");
			this.combobox_XLDirection.FormattingEnabled = true;
			this.combobox_XLDirection.Items.AddRange(new object[] { resources.GetString("combobox_XLDirection.Items"), resources.GetString("combobox_XLDirection.Items1") });
			this.combobox_XLDirection.Name = "combobox_XLDirection";
			// 
			// textbox_BookName
			// 
			resources.ApplyResources(this.textbox_BookName, "textbox_BookName");
			this.textbox_BookName.Name = "textbox_BookName";
			this.textbox_BookName.ReadOnly = true;
			// 
			// combobox_SheetName
			// 
			this.combobox_SheetName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combobox_SheetName.DropDownWidth = 400;
			resources.ApplyResources(this.combobox_SheetName, "combobox_SheetName");
			this.combobox_SheetName.FormattingEnabled = true;
			this.combobox_SheetName.Name = "combobox_SheetName";
			// 
			// label_SheetName
			// 
			resources.ApplyResources(this.label_SheetName, "label_SheetName");
			this.label_SheetName.Name = "label_SheetName";
			// 
			// label_MasterBookName
			// 
			resources.ApplyResources(this.label_MasterBookName, "label_MasterBookName");
			this.label_MasterBookName.Name = "label_MasterBookName";
			// 
			// textbox_CellRangeStart
			// 
			this.textbox_CellRangeStart.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			resources.ApplyResources(this.textbox_CellRangeStart, "textbox_CellRangeStart");
			this.textbox_CellRangeStart.Name = "textbox_CellRangeStart";
			// 
			// label_CellOffset
			// 
			resources.ApplyResources(this.label_CellOffset, "label_CellOffset");
			this.label_CellOffset.Name = "label_CellOffset";
			// 
			// button_ExcelFileRef
			// 
			resources.ApplyResources(this.button_ExcelFileRef, "button_ExcelFileRef");
			this.button_ExcelFileRef.Name = "button_ExcelFileRef";
			this.button_ExcelFileRef.UseVisualStyleBackColor = true;
			this.button_ExcelFileRef.Enter += new System.EventHandler(GetForcus);
			this.button_ExcelFileRef.Leave += new System.EventHandler(LostForcus);
			// 
			// label_XlDirection
			// 
			resources.ApplyResources(this.label_XlDirection, "label_XlDirection");
			this.label_XlDirection.Name = "label_XlDirection";
			// 
			// label_CellRangeEnd
			// 
			resources.ApplyResources(this.label_CellRangeEnd, "label_CellRangeEnd");
			this.label_CellRangeEnd.Name = "label_CellRangeEnd";
			// 
			// label_CellRangeStart
			// 
			resources.ApplyResources(this.label_CellRangeStart, "label_CellRangeStart");
			this.label_CellRangeStart.Name = "label_CellRangeStart";
			// 
			// textbox_CellRangeEnd
			// 
			this.textbox_CellRangeEnd.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			resources.ApplyResources(this.textbox_CellRangeEnd, "textbox_CellRangeEnd");
			this.textbox_CellRangeEnd.Name = "textbox_CellRangeEnd";
			// 
			// label_CellRange
			// 
			resources.ApplyResources(this.label_CellRange, "label_CellRange");
			this.label_CellRange.Name = "label_CellRange";
			// 
			// PanalInput
			// 
			this.PanalInput.BackColor = System.Drawing.SystemColors.Window;
			this.PanalInput.Controls.Add(this.groupbox_DeviceSetting);
			resources.ApplyResources(this.PanalInput, "PanalInput");
			this.PanalInput.Name = "PanalInput";
			// 
			// groupbox_DeviceSetting
			// 
			this.groupbox_DeviceSetting.BorderColor = System.Drawing.Color.Transparent;
			this.groupbox_DeviceSetting.Controls.Add(this.combobox_SelectDevice);
			this.groupbox_DeviceSetting.Controls.Add(this.label_DeviceList);
			this.groupbox_DeviceSetting.Controls.Add(this.Panel1);
			resources.ApplyResources(this.groupbox_DeviceSetting, "groupbox_DeviceSetting");
			this.groupbox_DeviceSetting.Name = "groupbox_DeviceSetting";
			this.groupbox_DeviceSetting.TabStop = false;
			// 
			// combobox_SelectDevice
			// 
			this.combobox_SelectDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.combobox_SelectDevice, "combobox_SelectDevice");
			this.combobox_SelectDevice.FormattingEnabled = true;
			this.combobox_SelectDevice.Items.AddRange(new object[] { resources.GetString("combobox_SelectDevice.Items"), resources.GetString("combobox_SelectDevice.Items1") });
			this.combobox_SelectDevice.Name = "combobox_SelectDevice";
			// 
			// label_DeviceList
			// 
			resources.ApplyResources(this.label_DeviceList, "label_DeviceList");
			this.label_DeviceList.Name = "label_DeviceList";
			// 
			// Panel1
			// 
			this.Panel1.Controls.Add(this.textbox_Comment);
			this.Panel1.Controls.Add(this.comboBox_UWaveTChannelList);
			this.Panel1.Controls.Add(this.combobox_SelectFSWInput);
			this.Panel1.Controls.Add(this.label_UWaveTDeviceID);
			this.Panel1.Controls.Add(this.Label_Channel);
			this.Panel1.Controls.Add(this.label_Comment);
			this.Panel1.Controls.Add(this.label_SelectFSW);
			this.Panel1.Controls.Add(this.radiobutton_String);
			this.Panel1.Controls.Add(this.radiobutton_Data);
			resources.ApplyResources(this.Panel1, "Panel1");
			this.Panel1.Name = "Panel1";
			// 
			// textbox_Comment
			// 
			resources.ApplyResources(this.textbox_Comment, "textbox_Comment");
			this.textbox_Comment.Name = "textbox_Comment";
			// 
			// comboBox_UWaveTChannelList
			// 
			this.comboBox_UWaveTChannelList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_UWaveTChannelList, "comboBox_UWaveTChannelList");
			this.comboBox_UWaveTChannelList.FormattingEnabled = true;
			this.comboBox_UWaveTChannelList.Items.AddRange(new object[] { resources.GetString("comboBox_UWaveTChannelList.Items"), resources.GetString("comboBox_UWaveTChannelList.Items1"), resources.GetString("comboBox_UWaveTChannelList.Items2"), resources.GetString("comboBox_UWaveTChannelList.Items3"), resources.GetString("comboBox_UWaveTChannelList.Items4"), resources.GetString("comboBox_UWaveTChannelList.Items5"), resources.GetString("comboBox_UWaveTChannelList.Items6"), resources.GetString("comboBox_UWaveTChannelList.Items7"), resources.GetString("comboBox_UWaveTChannelList.Items8"), resources.GetString("comboBox_UWaveTChannelList.Items9"), resources.GetString("comboBox_UWaveTChannelList.Items10"), resources.GetString("comboBox_UWaveTChannelList.Items11"), resources.GetString("comboBox_UWaveTChannelList.Items12"), resources.GetString("comboBox_UWaveTChannelList.Items13"), resources.GetString("comboBox_UWaveTChannelList.Items14"), resources.GetString("comboBox_UWaveTChannelList.Items15"), resources.GetString("comboBox_UWaveTChannelList.Items16"), resources.GetString("comboBox_UWaveTChannelList.Items17"), resources.GetString("comboBox_UWaveTChannelList.Items18"), resources.GetString("comboBox_UWaveTChannelList.Items19"), resources.GetString("comboBox_UWaveTChannelList.Items20"), resources.GetString("comboBox_UWaveTChannelList.Items21"), resources.GetString("comboBox_UWaveTChannelList.Items22"), resources.GetString("comboBox_UWaveTChannelList.Items23"), resources.GetString("comboBox_UWaveTChannelList.Items24"), resources.GetString("comboBox_UWaveTChannelList.Items25"), resources.GetString("comboBox_UWaveTChannelList.Items26"), resources.GetString("comboBox_UWaveTChannelList.Items27"), resources.GetString("comboBox_UWaveTChannelList.Items28"), resources.GetString("comboBox_UWaveTChannelList.Items29"), resources.GetString("comboBox_UWaveTChannelList.Items30"), resources.GetString("comboBox_UWaveTChannelList.Items31"), resources.GetString("comboBox_UWaveTChannelList.Items32"), resources.GetString("comboBox_UWaveTChannelList.Items33"), resources.GetString("comboBox_UWaveTChannelList.Items34"), resources.GetString("comboBox_UWaveTChannelList.Items35"), resources.GetString("comboBox_UWaveTChannelList.Items36"), resources.GetString("comboBox_UWaveTChannelList.Items37"), resources.GetString("comboBox_UWaveTChannelList.Items38"), resources.GetString("comboBox_UWaveTChannelList.Items39"), resources.GetString("comboBox_UWaveTChannelList.Items40"), resources.GetString("comboBox_UWaveTChannelList.Items41"), resources.GetString("comboBox_UWaveTChannelList.Items42"), resources.GetString("comboBox_UWaveTChannelList.Items43"), resources.GetString("comboBox_UWaveTChannelList.Items44"), resources.GetString("comboBox_UWaveTChannelList.Items45"), resources.GetString("comboBox_UWaveTChannelList.Items46"), resources.GetString("comboBox_UWaveTChannelList.Items47"), resources.GetString("comboBox_UWaveTChannelList.Items48"), resources.GetString("comboBox_UWaveTChannelList.Items49"), resources.GetString("comboBox_UWaveTChannelList.Items50"), resources.GetString("comboBox_UWaveTChannelList.Items51"), resources.GetString("comboBox_UWaveTChannelList.Items52"), resources.GetString("comboBox_UWaveTChannelList.Items53"), resources.GetString("comboBox_UWaveTChannelList.Items54"), resources.GetString("comboBox_UWaveTChannelList.Items55"), resources.GetString("comboBox_UWaveTChannelList.Items56"), resources.GetString("comboBox_UWaveTChannelList.Items57"), resources.GetString("comboBox_UWaveTChannelList.Items58"), resources.GetString("comboBox_UWaveTChannelList.Items59"), resources.GetString("comboBox_UWaveTChannelList.Items60"), resources.GetString("comboBox_UWaveTChannelList.Items61"), resources.GetString("comboBox_UWaveTChannelList.Items62"), resources.GetString("comboBox_UWaveTChannelList.Items63"), resources.GetString("comboBox_UWaveTChannelList.Items64"), resources.GetString("comboBox_UWaveTChannelList.Items65"), resources.GetString("comboBox_UWaveTChannelList.Items66"), resources.GetString("comboBox_UWaveTChannelList.Items67"), resources.GetString("comboBox_UWaveTChannelList.Items68"), resources.GetString("comboBox_UWaveTChannelList.Items69"), resources.GetString("comboBox_UWaveTChannelList.Items70"), resources.GetString("comboBox_UWaveTChannelList.Items71"), resources.GetString("comboBox_UWaveTChannelList.Items72"), resources.GetString("comboBox_UWaveTChannelList.Items73"), resources.GetString("comboBox_UWaveTChannelList.Items74"), resources.GetString("comboBox_UWaveTChannelList.Items75"), resources.GetString("comboBox_UWaveTChannelList.Items76"), resources.GetString("comboBox_UWaveTChannelList.Items77"), resources.GetString("comboBox_UWaveTChannelList.Items78"), resources.GetString("comboBox_UWaveTChannelList.Items79"), resources.GetString("comboBox_UWaveTChannelList.Items80"), resources.GetString("comboBox_UWaveTChannelList.Items81"), resources.GetString("comboBox_UWaveTChannelList.Items82"), resources.GetString("comboBox_UWaveTChannelList.Items83"), resources.GetString("comboBox_UWaveTChannelList.Items84"), resources.GetString("comboBox_UWaveTChannelList.Items85"), resources.GetString("comboBox_UWaveTChannelList.Items86"), resources.GetString("comboBox_UWaveTChannelList.Items87"), resources.GetString("comboBox_UWaveTChannelList.Items88"), resources.GetString("comboBox_UWaveTChannelList.Items89"), resources.GetString("comboBox_UWaveTChannelList.Items90"), resources.GetString("comboBox_UWaveTChannelList.Items91"), resources.GetString("comboBox_UWaveTChannelList.Items92"), resources.GetString("comboBox_UWaveTChannelList.Items93"), resources.GetString("comboBox_UWaveTChannelList.Items94"), resources.GetString("comboBox_UWaveTChannelList.Items95"), resources.GetString("comboBox_UWaveTChannelList.Items96"), resources.GetString("comboBox_UWaveTChannelList.Items97"), resources.GetString("comboBox_UWaveTChannelList.Items98"), resources.GetString("comboBox_UWaveTChannelList.Items99"), resources.GetString("comboBox_UWaveTChannelList.Items100") });
			this.comboBox_UWaveTChannelList.Name = "comboBox_UWaveTChannelList";
			// 
			// combobox_SelectFSWInput
			// 
			this.combobox_SelectFSWInput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.combobox_SelectFSWInput, "combobox_SelectFSWInput");
			this.combobox_SelectFSWInput.FormattingEnabled = true;
			this.combobox_SelectFSWInput.Name = "combobox_SelectFSWInput";
			// 
			// label_UWaveTDeviceID
			// 
			this.label_UWaveTDeviceID.BackColor = System.Drawing.Color.FromArgb(238, 238, 239);
			resources.ApplyResources(this.label_UWaveTDeviceID, "label_UWaveTDeviceID");
			this.label_UWaveTDeviceID.Name = "label_UWaveTDeviceID";
			// 
			// Label_Channel
			// 
			resources.ApplyResources(this.Label_Channel, "Label_Channel");
			this.Label_Channel.Name = "Label_Channel";
			// 
			// label_Comment
			// 
			resources.ApplyResources(this.label_Comment, "label_Comment");
			this.label_Comment.Name = "label_Comment";
			// 
			// label_SelectFSW
			// 
			resources.ApplyResources(this.label_SelectFSW, "label_SelectFSW");
			this.label_SelectFSW.Name = "label_SelectFSW";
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
			this.label_CodeNo.BackColor = System.Drawing.Color.FromArgb(238, 238, 239);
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
			this.label_Model.BackColor = System.Drawing.Color.FromArgb(238, 238, 239);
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
			this.label_KikiSerialNo.BackColor = System.Drawing.Color.FromArgb(238, 238, 239);
			resources.ApplyResources(this.label_KikiSerialNo, "label_KikiSerialNo");
			this.label_KikiSerialNo.Name = "label_KikiSerialNo";
			// 
			// PanalItnInfo
			// 
			this.PanalItnInfo.Controls.Add(this.label_SerialNo);
			this.PanalItnInfo.Controls.Add(this.label_COMPort);
			this.PanalItnInfo.Controls.Add(this.label_SerialNoRes);
			this.PanalItnInfo.Controls.Add(this.label_ItnTitle);
			this.PanalItnInfo.Controls.Add(this.label_COMPortRes);
			this.PanalItnInfo.Controls.Add(this.label_Type);
			this.PanalItnInfo.Controls.Add(this.label_TypeRes);
			resources.ApplyResources(this.PanalItnInfo, "PanalItnInfo");
			this.PanalItnInfo.Name = "PanalItnInfo";
			// 
			// label_ItnTitle
			// 
			resources.ApplyResources(this.label_ItnTitle, "label_ItnTitle");
			this.label_ItnTitle.Name = "label_ItnTitle";
			// 
			// PanalLeft
			// 
			this.PanalLeft.BackColor = System.Drawing.Color.White;
			this.PanalLeft.Controls.Add(this.label_PreKousaTitle);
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
			resources.ApplyResources(this.PanalLeft, "PanalLeft");
			this.PanalLeft.Name = "PanalLeft";
			// 
			// label_PreKousaTitle
			// 
			resources.ApplyResources(this.label_PreKousaTitle, "label_PreKousaTitle");
			this.label_PreKousaTitle.Name = "label_PreKousaTitle";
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
			// PanelKiki
			// 
			this.PanelKiki.BackColor = System.Drawing.Color.White;
			this.PanelKiki.Controls.Add(this.LineLabal2);
			this.PanelKiki.Controls.Add(this.PanalItnInfo);
			this.PanelKiki.Controls.Add(this.PanalSTInfo);
			resources.ApplyResources(this.PanelKiki, "PanelKiki");
			this.PanelKiki.Name = "PanelKiki";
			// 
			// LineLabal2
			// 
			this.LineLabal2.BackColor = System.Drawing.SystemColors.ScrollBar;
			resources.ApplyResources(this.LineLabal2, "LineLabal2");
			this.LineLabal2.Name = "LineLabal2";
			// 
			// EleHostCance_Button
			// 
			resources.ApplyResources(this.EleHostCance_Button, "EleHostCance_Button");
			this.EleHostCance_Button.Name = "EleHostCance_Button";
			this.EleHostCance_Button.Child = this.WpfCancel_Button;
			// 
			// EleHostOK_Button
			// 
			resources.ApplyResources(this.EleHostOK_Button, "EleHostOK_Button");
			this.EleHostOK_Button.Name = "EleHostOK_Button";
			this.EleHostOK_Button.Child = this.WpfOK_Button;
			// 
			// SetIndividualDevicedlg
			// 
			this.AcceptButton = this.OK_Button;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(219, 219, 220);
			this.CancelButton = this.Cancel_Button;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.PanalLeft);
			this.Controls.Add(this.PanelKiki);
			this.Controls.Add(this.PanalInput);
			this.Controls.Add(this.EleHostCance_Button);
			this.Controls.Add(this.EleHostOK_Button);
			this.Controls.Add(this.PanalExcel);
			this.Controls.Add(this.PanalFSw);
			this.Controls.Add(this.Cancel_Button);
			this.Controls.Add(this.OK_Button);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SetIndividualDevicedlg";
			this.ShowInTaskbar = false;
			this.PanalFSw.ResumeLayout(false);
			this.groupbox_CellSetting.ResumeLayout(false);
			this.PanalExcel.ResumeLayout(false);
			this.groupbox_XLFileSetting.ResumeLayout(false);
			this.groupbox_XLFileSetting.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.NumericUpDown_CellOffset)).EndInit();
			this.PanalInput.ResumeLayout(false);
			this.groupbox_DeviceSetting.ResumeLayout(false);
			this.groupbox_DeviceSetting.PerformLayout();
			this.Panel1.ResumeLayout(false);
			this.Panel1.PerformLayout();
			this.PanalSTInfo.ResumeLayout(false);
			this.PanalSTInfo.PerformLayout();
			this.PanalItnInfo.ResumeLayout(false);
			this.PanalItnInfo.PerformLayout();
			this.PanalLeft.ResumeLayout(false);
			this.PanalLeft.PerformLayout();
			this.PanelKiki.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Button OK_Button;
		private System.Windows.Forms.Button Cancel_Button;
        private WPFUserControl.WpfOkCancelButton WpfOK_Button;
        private WPFUserControl.WpfOkCancelButton WpfCancel_Button;
		private itpak.Solronix.ExGroupBox groupbox_XLFileSetting;
		private System.Windows.Forms.Label label_CellOffset;
		private System.Windows.Forms.Button button_ExcelFileRef;
		private ExComboBox combobox_XLDirection;
		private System.Windows.Forms.Label label_XlDirection;
		private System.Windows.Forms.TextBox textbox_BookName;
		private System.Windows.Forms.Label label_CellRangeEnd;
		private System.Windows.Forms.Label label_SheetName;
		private System.Windows.Forms.Label label_CellRangeStart;
		private System.Windows.Forms.Label label_MasterBookName;
		private System.Windows.Forms.TextBox textbox_CellRangeEnd;
		private System.Windows.Forms.Label label_CellRange;
		private System.Windows.Forms.TextBox textbox_CellRangeStart;
		private ExComboBox combobox_SelectDevice;
        private Solronix.ExGroupBox groupbox_CellSetting;
		private System.Windows.Forms.Button button_IndividualFSWAdd;
		private System.Windows.Forms.ListView listview_IndividualFSW;
		private System.Windows.Forms.ColumnHeader ColumnHeader1;
		private System.Windows.Forms.ColumnHeader ColumnHeader2;
		private System.Windows.Forms.ColumnHeader ColumnHeader3;
		private System.Windows.Forms.Button button_IndividualFSWDelete;
		private ExComboBox combobox_SheetName;
        private WPFUserControl.WpfCurveButton button_SelectCellRange;
		private System.Windows.Forms.Label label_COMPort;
		private System.Windows.Forms.Label label_COMPortRes;
		private System.Windows.Forms.Label label_Type;
		private System.Windows.Forms.Label label_TypeRes;
		private System.Windows.Forms.Label label_SerialNo;
		private System.Windows.Forms.Label label_SerialNoRes;
		private System.Windows.Forms.NumericUpDown NumericUpDown_CellOffset;
		private itpak.Solronix.ExGroupBox groupbox_DeviceSetting;
		private System.Windows.Forms.RadioButton radiobutton_String;
		private System.Windows.Forms.RadioButton radiobutton_Data;
		private System.Windows.Forms.Label label_DeviceList;
		private System.Windows.Forms.Button button_IndividualFSWEdit;
		private System.Windows.Forms.TextBox textbox_Comment;
		private System.Windows.Forms.Label label_Comment;
		private System.Windows.Forms.Label label_SelectFSW;
		private ExComboBox combobox_SelectFSWInput;
		private System.Windows.Forms.Panel Panel1;
		private ExComboBox comboBox_UWaveTChannelList;
		private System.Windows.Forms.Label label_UWaveTDeviceID;
		private System.Windows.Forms.Label Label_Channel;
        private System.Windows.Forms.Panel PanalFSw;
        private System.Windows.Forms.Panel PanalExcel;
        private System.Windows.Forms.Panel PanalInput;
        private System.Windows.Forms.Integration.ElementHost EleHostOK_Button;
        private System.Windows.Forms.Integration.ElementHost EleHostCance_Button;
        private System.Windows.Forms.Integration.ElementHost EleHostButton_SelectCellRange;
        private Panel PanalSTInfo;
        private System.Windows.Forms.Label label_CodeNo;
        private System.Windows.Forms.Label label_KikiTitle;
        private System.Windows.Forms.Label label_CodeNoRes;
        private System.Windows.Forms.Label label_ModelRes;
        private System.Windows.Forms.Label label_Model;
        private System.Windows.Forms.Label label_KikiSerialNoRes;
        private System.Windows.Forms.Label label_KikiSerialNo;
        private Panel PanalItnInfo;
        private System.Windows.Forms.Label label_ItnTitle;
        private Panel PanalLeft;
        public System.Windows.Forms.Label label_unit2;
        public System.Windows.Forms.TextBox textBox_kousaUp;
        private itpak.Solronix.ExGroupBox groupbox_SelectedDeviceInfo;
        private System.Windows.Forms.Label label_kousaUp;
        public System.Windows.Forms.Label label_unit3;
        public System.Windows.Forms.TextBox textBox_kousaDn;
        private System.Windows.Forms.Label label_kousaDn;
        public System.Windows.Forms.Label label_unit;
        public System.Windows.Forms.TextBox textBox_preset;
        private System.Windows.Forms.Label label_preset;
        private System.Windows.Forms.Label label_PreKousaTitle;
        private System.Windows.Forms.Panel PanelKiki;
        private System.Windows.Forms.Label LineLabal2;
		#region ユーザー定義の変数
		//環境設定ダイアログ内、デバイス設定画面の使用区分
		//一括測定
		private bool m_bITNEnable;
		private bool m_bFSWEnable;		//FSW児童測定
		private bool m_bDataEdit;		//編集モード
		private int m_nDataEditIndex;

		//デバイス情報
		private System.Collections.Generic.List<CommonModule.USBIT_DATA> m_deviceInfo = new System.Collections.Generic.List<CommonModule.USBIT_DATA>();
		private System.Collections.Generic.List<CommonModule.USBIT_DATA> m_fSWInputDeviceInfo = new System.Collections.Generic.List<CommonModule.USBIT_DATA>();

		private int m_nXLDirection;
		private int m_nDataDeviceType;
		private string m_sSelectedFSW;
		private int m_nUWaveTDriveMode = 0;
		private bool m_bCheckUWaveT = false;
		private int m_nExcelExistState = 0;
		private Solronix.AddTaskHelper m_addTaskHelper;
		/// <summary>
		/// クライアント編集しているかどうか
		/// </summary>
		private bool m_devChange = false;
		/// <summary>
		/// 選択機器の管理番号
		/// </summary>
		private string m_userMngNo;
		#endregion
		#region ユーザー定義のイベント処理
		public SetIndividualDevicedlg()
			: base()
		{
			this.FormClosing += SetIndividualDevicedlg_FormClosing;
			Load += SetIndividualDevicedlg_Load;
            Shown += SetIndividualDevicedlg_Shown;
			//この呼び出しはデザイナーで必要です。
			InitializeComponent();
			NumericUpDown_CellOffset.TextChanged += NumericUpDown_CellOffset_TextChanged;
			OK_Button.Click += OK_Button_Click;
			Cancel_Button.Click += Cancel_Button_Click;
            WpfCancel_Button.g_clickDelegate = Cancel_Button_Click;
            WpfOK_Button.g_clickDelegate = OK_Button_Click;
            WpfOK_Button.g_getFocusDelgate = GetForcus;
            WpfOK_Button.g_getLostFocusDelgate = LostForcus;
            WpfOK_Button.SetKeyName("OK");
            WpfCancel_Button.g_getFocusDelgate = GetForcus;
            WpfCancel_Button.g_getLostFocusDelgate = LostForcus;
            WpfCancel_Button.SetKeyName("CANCEL");
			NumericUpDown_CellOffset.KeyPress += NumericUpDown_CellOffset_KeyPress;
			combobox_XLDirection.SelectedIndexChanged += combobox_XLDirection_SelectedIndexChanged;
			combobox_SheetName.SelectedIndexChanged += combobox_SheetName_SelectedIndexChanged;
			textbox_CellRangeStart.TextChanged += textbox_CellRangeStart_TextChanged;
            button_SelectCellRange.g_clickDelegate = button_SelectCellRange_Click;
            button_SelectCellRange.g_getFocusDelgate = GetForcus;
            button_SelectCellRange.g_getLostFocusDelgate = LostForcus;
			button_ExcelFileRef.Click += button_ExcelFileRef_Click;
			textbox_CellRangeEnd.TextChanged += textbox_CellRangeEnd_TextChanged;
			combobox_SelectDevice.SelectedIndexChanged += combobox_SelectDevice_SelectedIndexChanged;
			button_IndividualFSWEdit.Click += button_IndividualFSWEdit_Click;
			listview_IndividualFSW.SelectedIndexChanged += listview_IndividualFSW_SelectedIndexChanged;
			button_IndividualFSWDelete.Click += button_IndividualFSWDelete_Click;
			button_IndividualFSWAdd.Click += button_IndividualFSWAdd_Click;
			combobox_SelectFSWInput.SelectedIndexChanged += combobox_SelectFSWInput_SelectedIndexChanged;
			comboBox_UWaveTChannelList.SelectedIndexChanged += comboBox_UWaveTChannelList_SelectedIndexChanged;
			radiobutton_Data.Click += radiobutton_DataClick;
			radiobutton_String.Click += radiobutton_String_Click;
            m_addTaskHelper = Solronix.AddTaskHelper.AddTaskHelperInstance;
            m_addTaskHelper.m_assignDevicedlg = this;
		}

        void SetIndividualDevicedlg_Shown(object sender, EventArgs e)
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetIndividualDevicedlg));
            CommonModule.FormMain.UpdateControlCultureUI(this, resources);                     
            combobox_SelectDevice.SelectedIndexChanged -= combobox_SelectDevice_SelectedIndexChanged;
            m_bCheckUWaveT = false;
            if (m_bDataEdit == true)
            {
                EditDeviceSettingdlgControl();
                if (m_devChange)
                {
                    m_addTaskHelper.SetAssignDevParam(this);
                }
            }
            else
            {
                InitDeviceSettingdlgControl();
                m_addTaskHelper.SetAssignDevParam(this);
            }
            UpdateViewResourceString();
            Activate();
            combobox_SelectDevice.SelectedIndexChanged += combobox_SelectDevice_SelectedIndexChanged;
        }

		private void SetIndividualDevicedlg_Load(System.Object sender, System.EventArgs e)
		{
			combobox_SelectDevice.Items.Clear();
			combobox_SelectFSWInput.Items.Clear();
			m_deviceInfo.Clear();
			m_fSWInputDeviceInfo.Clear();
			combobox_XLDirection.Items.Clear();
			combobox_XLDirection.Items.Add(ResourceModule.gXLDirectionRight);
			combobox_XLDirection.Items.Add(ResourceModule.gXLDirectionDown);

			listview_IndividualFSW.Clear();
			listview_IndividualFSW.View = View.Details;
			listview_IndividualFSW.FullRowSelect = true;
			listview_IndividualFSW.Columns.Add(ResourceModule.gDeviceNo, 100, HorizontalAlignment.Left);
			listview_IndividualFSW.Columns.Add(ResourceModule.gFunction, 100, HorizontalAlignment.Center);
			listview_IndividualFSW.Columns.Add(ResourceModule.gDeviceComPort, 100, HorizontalAlignment.Center);
			listview_IndividualFSW.Items.Clear();
			CommonModule.m_IndividualFSWInfo.Clear();
			m_nUWaveTDriveMode = 0;
			m_bCheckUWaveT = false;

            this.SetOKCancelBtnColor(true, false);
		}

		private void InitDeviceSettingdlgControl()
		{
			int nIndex = 0;
			//ファイル
			textbox_BookName.Text = "";
			combobox_SheetName.Enabled = false;
			//シートなし
			combobox_SheetName.Items.Clear();
			//デバイス設定
			combobox_SelectDevice.Items.Clear();
			textbox_CellRangeStart.Text = "";
			textbox_CellRangeEnd.Text = "";
			m_deviceInfo.Clear();
			//ファンクション
			listview_IndividualFSW.Items.Clear();
			CommonModule.m_IndividualFSWInfo.Clear();
			m_nDataDeviceType = 0;
            PrepareSetInfoClear();
            PrepareSetInfoEnable(false);

			//対象とならない機器情報は除いてリストを作る
			for (nIndex = 0; nIndex <= Information.UBound(CommonModule.m_sITComPortArray, 1); nIndex++) {
				if (CommonModule.m_sITComPortArray[nIndex].Enabled == true & CommonModule.m_sITComPortArray[nIndex].Used == false) {
					CommonModule.USBIT_DATA portData = new CommonModule.USBIT_DATA();
					portData.DeviceID = CommonModule.m_sITComPortArray[nIndex].DeviceID;
					portData.SerialNo = CommonModule.m_sITComPortArray[nIndex].SerialNo;
					portData.Type = CommonModule.m_sITComPortArray[nIndex].Type;
					portData.ComPort = CommonModule.m_sITComPortArray[nIndex].ComPort;
					portData.GroupID = CommonModule.m_sITComPortArray[nIndex].GroupID;
					portData.Enabled = CommonModule.m_sITComPortArray[nIndex].Enabled;
					m_deviceInfo.Add(portData);
				}
			}
			for (nIndex = 0; nIndex <= Information.UBound(CommonModule.m_sUWAVERComPortArray, 1); nIndex++) {
				if (CommonModule.m_sUWAVERComPortArray[nIndex].Enabled == true & CommonModule.m_sUWAVERComPortArray[nIndex].Used == false) {
					CommonModule.USBIT_DATA portData = new CommonModule.USBIT_DATA();
					portData.DeviceID = CommonModule.m_sUWAVERComPortArray[nIndex].DeviceID;
					portData.SerialNo = CommonModule.m_sUWAVERComPortArray[nIndex].SerialNo;
					portData.Type = CommonModule.m_sUWAVERComPortArray[nIndex].Type;
					portData.ComPort = CommonModule.m_sUWAVERComPortArray[nIndex].ComPort;
					portData.GroupID = CommonModule.m_sUWAVERComPortArray[nIndex].GroupID;
					portData.Enabled = CommonModule.m_sUWAVERComPortArray[nIndex].Enabled;
					m_deviceInfo.Add(portData);
				}
			}
            for (nIndex = 0; nIndex <= Information.UBound(CommonModule.m_sDP1ComPortArray, 1); nIndex++)
            {
                if (CommonModule.m_sDP1ComPortArray[nIndex].Enabled == true & CommonModule.m_sDP1ComPortArray[nIndex].Used == false)
                {
                    CommonModule.USBIT_DATA portData = new CommonModule.USBIT_DATA();
                    portData.DeviceID = CommonModule.m_sDP1ComPortArray[nIndex].DeviceID;
                    portData.SerialNo = CommonModule.m_sDP1ComPortArray[nIndex].SerialNo;
                    portData.Type = CommonModule.m_sDP1ComPortArray[nIndex].Type;
                    portData.ComPort = CommonModule.m_sDP1ComPortArray[nIndex].ComPort;
                    portData.GroupID = CommonModule.m_sDP1ComPortArray[nIndex].GroupID;
                    portData.Enabled = CommonModule.m_sDP1ComPortArray[nIndex].Enabled;
                    m_deviceInfo.Add(portData);
                }
            }

			for (int i = 0, loopTo = m_deviceInfo.Count - 1; i <= loopTo; i++) {
				string itemData = m_deviceInfo[i].DeviceID;
				if (combobox_SelectDevice.FindStringExact(itemData) == -1) {
					combobox_SelectDevice.Items.Add(itemData);
				}
			}

			//フットスイッチ入力機器
			CommonModule.m_FSWInputFunctionInfo.Clear();
			for (nIndex = 0; nIndex <= Information.UBound(CommonModule.m_sTempFSWComPortArray, 1); nIndex++) {
				if (CommonModule.m_sTempFSWComPortArray[nIndex].Enabled == true & CommonModule.m_sTempFSWComPortArray[nIndex].Used == false) {
					CommonModule.USBIT_DATA portData = new CommonModule.USBIT_DATA();
					portData.DeviceID = CommonModule.m_sTempFSWComPortArray[nIndex].DeviceID;
					portData.SerialNo = CommonModule.m_sTempFSWComPortArray[nIndex].SerialNo;
					portData.Type = CommonModule.m_sTempFSWComPortArray[nIndex].Type;
					portData.ComPort = CommonModule.m_sTempFSWComPortArray[nIndex].ComPort;
					portData.Enabled = CommonModule.m_sTempFSWComPortArray[nIndex].Enabled;
					m_fSWInputDeviceInfo.Add(portData);
				}
			}

			for (int i = 0, loopTo1 = m_fSWInputDeviceInfo.Count - 1; i <= loopTo1; i++) {
				string itemData = m_fSWInputDeviceInfo[i].DeviceID;
				combobox_SelectFSWInput.Items.Add(itemData);
			}

			int Index = 0;
			radiobutton_Data.Enabled = false;
			label_DeviceList.Enabled = false;
			combobox_SelectDevice.Enabled = false;
			Label_Channel.Enabled = false;
			comboBox_UWaveTChannelList.Enabled = false;
			label_UWaveTDeviceID.Enabled = false;
			radiobutton_String.Enabled = false;
			label_SelectFSW.Enabled = false;
			combobox_SelectFSWInput.Enabled = false;
			label_Comment.Enabled = false;
			textbox_Comment.Enabled = false;
			listview_IndividualFSW.Enabled = false;
			button_IndividualFSWAdd.Enabled = false;
			button_IndividualFSWDelete.Enabled = false;
			button_IndividualFSWEdit.Enabled = false;
			comboBox_UWaveTChannelList.SelectedIndex = 0;
			label_UWaveTDeviceID.Text = "";
			UpdateViewResourceString();
			if (m_bITNEnable == true) {
				if (combobox_SelectDevice.Items.Count > 0) {
					combobox_SelectDevice.Enabled = true;
					Index = combobox_SelectDevice.FindStringExact(m_deviceInfo[Index].DeviceID);
					if (Index == -1)
						Index = 0;
					combobox_SelectDevice.SelectedIndex = Index;
					label_SerialNo.Text = m_deviceInfo[Index].SerialNo;
					label_Type.Text = m_deviceInfo[Index].Type;
					label_COMPort.Text = m_deviceInfo[Index].ComPort;
                    SetMeasureListInfo(label_COMPort.Text, true);
					if (m_deviceInfo[Index].Type == "UWR") {
						Refresh();
						Label_Channel.Enabled = true;
						comboBox_UWaveTChannelList.Enabled = true;
						label_UWaveTDeviceID.Enabled = true;
						m_nDataDeviceType = 10;
					} else if (m_deviceInfo[Index].Type == "DP1") {
                        Refresh();
                        Label_Channel.Enabled = false;
                        comboBox_UWaveTChannelList.Enabled = false;
                        label_UWaveTDeviceID.Enabled = false;
                        m_nDataDeviceType = 20;
					} else {
						Label_Channel.Enabled = false;
						comboBox_UWaveTChannelList.Enabled = false;
						label_UWaveTDeviceID.Enabled = false;
						m_nDataDeviceType = 0;
					}
					
					//データ登録の初期値設定
					radiobutton_Data.Enabled = true;
					radiobutton_Data.Checked = true;
					label_DeviceList.Enabled = true;
					radiobutton_String.Checked = false;
					label_SelectFSW.Enabled = false;
					combobox_SelectFSWInput.Enabled = false;
					label_Comment.Enabled = false;
					textbox_Comment.Enabled = false;
					textbox_Comment.Text = "";
				}
				if (m_bFSWEnable == true) {
					if (combobox_SelectFSWInput.Items.Count > 0) {
						combobox_SelectFSWInput.SelectedIndex = 0;
						m_sSelectedFSW = m_fSWInputDeviceInfo[0].DeviceID;
						radiobutton_String.Enabled = true;
					}
				} else {
					radiobutton_String.Enabled = false;
					radiobutton_String.Checked = false;
					textbox_Comment.Enabled = false;
					textbox_Comment.Text = "";
				}
				listview_IndividualFSW.Enabled = true;
				button_IndividualFSWAdd.Enabled = true;
				button_IndividualFSWDelete.Enabled = false;
				button_IndividualFSWEdit.Enabled = false;
			} else if (m_bFSWEnable == true) {
                SetMeasureListInfo(null, false);
				if (combobox_SelectFSWInput.Items.Count > 0) {
					combobox_SelectFSWInput.Enabled = true;
					Index = combobox_SelectFSWInput.FindStringExact(m_fSWInputDeviceInfo[0].DeviceID);
					if (Index == -1)
						Index = 0;
					combobox_SelectFSWInput.SelectedIndex = Index;
					label_SerialNo.Text = m_fSWInputDeviceInfo[Index].SerialNo;
					label_Type.Text = m_fSWInputDeviceInfo[Index].Type;
					label_COMPort.Text = m_fSWInputDeviceInfo[Index].ComPort;
					m_nDataDeviceType = 1;
					
					//データ登録の初期値設定
					radiobutton_Data.Enabled = false;
					radiobutton_Data.Checked = false;
					label_DeviceList.Enabled = false;
					combobox_SelectDevice.Enabled = false;
					Label_Channel.Enabled = false;
					comboBox_UWaveTChannelList.Enabled = false;
					label_UWaveTDeviceID.Enabled = false;
					radiobutton_String.Enabled = true;
					radiobutton_String.Checked = true;
					textbox_Comment.Enabled = true;
					textbox_Comment.Text = "";
				} else {
					label_SerialNo.Text = "";
					label_Type.Text = "";
					label_COMPort.Text = "";
					radiobutton_String.Enabled = false;
					radiobutton_String.Checked = false;
					label_SelectFSW.Enabled = false;
					combobox_SelectFSWInput.Enabled = false;
					label_Comment.Enabled = false;
					textbox_Comment.Enabled = false;
					textbox_Comment.Text = "";
				}
				//data
				listview_IndividualFSW.Enabled = false;
				button_IndividualFSWAdd.Enabled = false;
				button_IndividualFSWDelete.Enabled = false;
				button_IndividualFSWEdit.Enabled = false;
			}
			//取込対象設定(共通)
			m_nXLDirection = 0;
			combobox_XLDirection.SelectedIndex = 0;
			NumericUpDown_CellOffset.Value = 1;

			button_IndividualFSWDelete.Enabled = false;
			button_IndividualFSWEdit.Enabled = false;
			button_SelectCellRange.Enabled = false;
			EleHostButton_SelectCellRange.Enabled = false;
		}

		private void EditDeviceSettingdlgControl()
		{
			int nIndex = 0;
			int Index = 0;
			combobox_SelectDevice.Items.Clear();
			combobox_SelectFSWInput.Items.Clear();
			listview_IndividualFSW.Items.Clear();
			m_deviceInfo.Clear();
			CommonModule.m_IndividualFSWInfo.Clear();
			CommonModule.m_FSWInputFunctionInfo.Clear();
            PrepareSetInfoClear();
			//対象とならない機器情報は除いてリストを作る
			for (nIndex = 0; nIndex <= Information.UBound(CommonModule.m_sITComPortArray, 1); nIndex++) {
				if (CommonModule.m_sITComPortArray[nIndex].Enabled == true & CommonModule.m_sITComPortArray[nIndex].Used == false) {
					CommonModule.USBIT_DATA IndividualDevice = new CommonModule.USBIT_DATA();
					IndividualDevice.DeviceID = CommonModule.m_sITComPortArray[nIndex].DeviceID;
					IndividualDevice.SerialNo = CommonModule.m_sITComPortArray[nIndex].SerialNo;
					IndividualDevice.Type = CommonModule.m_sITComPortArray[nIndex].Type;
					IndividualDevice.ComPort = CommonModule.m_sITComPortArray[nIndex].ComPort;
					IndividualDevice.GroupID = CommonModule.m_sITComPortArray[nIndex].GroupID;
					IndividualDevice.Enabled = CommonModule.m_sITComPortArray[nIndex].Enabled;
					m_deviceInfo.Add(IndividualDevice);
				}
			}
			for (nIndex = 0; nIndex <= Information.UBound(CommonModule.m_sUWAVERComPortArray, 1); nIndex++) {
				if (CommonModule.m_sUWAVERComPortArray[nIndex].Enabled == true & CommonModule.m_sUWAVERComPortArray[nIndex].Used == false) {
					CommonModule.USBIT_DATA IndividualDevice = new CommonModule.USBIT_DATA();
					IndividualDevice.DeviceID = CommonModule.m_sUWAVERComPortArray[nIndex].DeviceID;
					IndividualDevice.SerialNo = CommonModule.m_sUWAVERComPortArray[nIndex].SerialNo;
					IndividualDevice.Type = CommonModule.m_sUWAVERComPortArray[nIndex].Type;
					IndividualDevice.ComPort = CommonModule.m_sUWAVERComPortArray[nIndex].ComPort;
					IndividualDevice.GroupID = CommonModule.m_sUWAVERComPortArray[nIndex].GroupID;
					IndividualDevice.Enabled = CommonModule.m_sUWAVERComPortArray[nIndex].Enabled;
					m_deviceInfo.Add(IndividualDevice);
				}
			}
            for (nIndex = 0; nIndex <= Information.UBound(CommonModule.m_sDP1ComPortArray, 1); nIndex++)
            {
                if (CommonModule.m_sDP1ComPortArray[nIndex].Enabled == true & CommonModule.m_sDP1ComPortArray[nIndex].Used == false)
                {
                    CommonModule.USBIT_DATA IndividualDevice = new CommonModule.USBIT_DATA();
                    IndividualDevice.DeviceID = CommonModule.m_sDP1ComPortArray[nIndex].DeviceID;
                    IndividualDevice.SerialNo = CommonModule.m_sDP1ComPortArray[nIndex].SerialNo;
                    IndividualDevice.Type = CommonModule.m_sDP1ComPortArray[nIndex].Type;
                    IndividualDevice.ComPort = CommonModule.m_sDP1ComPortArray[nIndex].ComPort;
                    IndividualDevice.GroupID = CommonModule.m_sDP1ComPortArray[nIndex].GroupID;
                    IndividualDevice.Enabled = CommonModule.m_sDP1ComPortArray[nIndex].Enabled;
                    m_deviceInfo.Add(IndividualDevice);
                }
            }

			for (int i = 0, loopTo = m_deviceInfo.Count - 1; i <= loopTo; i++) {
				string itemData = m_deviceInfo[i].DeviceID;
				if (combobox_SelectDevice.FindStringExact(itemData) == -1) {
					combobox_SelectDevice.Items.Add(itemData);
				}
			}
			//フットスイッチ入力機器
			for (nIndex = 0; nIndex <= Information.UBound(CommonModule.m_sTempFSWComPortArray, 1); nIndex++) {
				if (CommonModule.m_sTempFSWComPortArray[nIndex].Enabled == true & CommonModule.m_sTempFSWComPortArray[nIndex].Used == false) {
					CommonModule.USBIT_DATA portData = new CommonModule.USBIT_DATA();
					portData.DeviceID = CommonModule.m_sTempFSWComPortArray[nIndex].DeviceID;
					portData.SerialNo = CommonModule.m_sTempFSWComPortArray[nIndex].SerialNo;
					portData.Type = CommonModule.m_sTempFSWComPortArray[nIndex].Type;
					portData.ComPort = CommonModule.m_sTempFSWComPortArray[nIndex].ComPort;
					portData.Enabled = CommonModule.m_sTempFSWComPortArray[nIndex].Enabled;
					m_fSWInputDeviceInfo.Add(portData);
				}
			}

			for (int i = 0, loopTo1 = m_fSWInputDeviceInfo.Count - 1; i <= loopTo1; i++) {
				string itemData = m_fSWInputDeviceInfo[i].DeviceID;
				combobox_SelectFSWInput.Items.Add(itemData);
			}

			Index = 0;
			radiobutton_Data.Enabled = false;
			label_DeviceList.Enabled = false;
			combobox_SelectDevice.Enabled = false;
			Label_Channel.Enabled = false;
			comboBox_UWaveTChannelList.Enabled = false;
			label_UWaveTDeviceID.Enabled = false;
			radiobutton_String.Enabled = false;
			label_SelectFSW.Enabled = false;
			combobox_SelectFSWInput.Enabled = false;
			label_Comment.Enabled = false;
			textbox_Comment.Enabled = false;
			listview_IndividualFSW.Enabled = false;
			button_IndividualFSWAdd.Enabled = false;
			button_IndividualFSWDelete.Enabled = false;
			button_IndividualFSWEdit.Enabled = false;
			comboBox_UWaveTChannelList.SelectedIndex = 0;
			label_UWaveTDeviceID.Text = "";
			UpdateViewResourceString();
			if (m_bITNEnable == true) {
				//一括測定
				if (combobox_SelectDevice.Items.Count > 0) {
					combobox_SelectDevice.Enabled = true;
					Index = combobox_SelectDevice.FindStringExact(m_deviceInfo[Index].DeviceID);
					if (Index == -1)
						Index = 0;
					combobox_SelectDevice.SelectedIndex = Index;
					label_SerialNo.Text = m_deviceInfo[Index].SerialNo;
					label_Type.Text = m_deviceInfo[Index].Type;
					label_COMPort.Text = m_deviceInfo[Index].ComPort;
					if (m_deviceInfo[Index].Type == "UWR") {
						Refresh();
						Label_Channel.Enabled = true;
						comboBox_UWaveTChannelList.Enabled = true;
						label_UWaveTDeviceID.Enabled = true;
						m_nDataDeviceType = 10;
					} else if (m_deviceInfo[Index].Type == "DP1") {
						Refresh();
						Label_Channel.Enabled = false;
						comboBox_UWaveTChannelList.Enabled = false;
						label_UWaveTDeviceID.Enabled = false;
						m_nDataDeviceType = 20;
					} else {
						Label_Channel.Enabled = false;
						comboBox_UWaveTChannelList.Enabled = false;
						label_UWaveTDeviceID.Enabled = false;
						m_nDataDeviceType = 0;
					}
					
					//データ登録の初期値設定
					radiobutton_Data.Enabled = true;
					radiobutton_Data.Checked = true;
					label_DeviceList.Enabled = true;
					radiobutton_String.Enabled = false;
					radiobutton_String.Checked = false;
					label_SelectFSW.Enabled = false;
					combobox_SelectFSWInput.Enabled = false;
					label_Comment.Enabled = false;
					textbox_Comment.Enabled = false;
					textbox_Comment.Text = "";
				}
				if (m_bFSWEnable == true) {
					if (combobox_SelectFSWInput.Items.Count > 0) {
						combobox_SelectFSWInput.SelectedIndex = 0;
					}
					radiobutton_String.Enabled = true;
					radiobutton_String.Checked = false;
					textbox_Comment.Enabled = false;
					textbox_Comment.Text = "";
					listview_IndividualFSW.Enabled = true;
					button_IndividualFSWAdd.Enabled = true;
					button_IndividualFSWDelete.Enabled = false;
					button_IndividualFSWEdit.Enabled = false;
				} else {
					radiobutton_String.Enabled = false;
					radiobutton_String.Checked = false;
					textbox_Comment.Enabled = false;
					textbox_Comment.Text = "";
					listview_IndividualFSW.Enabled = false;
					button_IndividualFSWAdd.Enabled = false;
					button_IndividualFSWDelete.Enabled = false;
					button_IndividualFSWEdit.Enabled = false;
				}
			} else if (m_bFSWEnable == true) {
				if (combobox_SelectFSWInput.Items.Count > 0) {
					//USB-ITコンボボックス
					combobox_SelectFSWInput.Enabled = true;
					Index = combobox_SelectFSWInput.FindStringExact(m_fSWInputDeviceInfo[0].DeviceID);
					if (Index == -1)
						Index = 0;
					combobox_SelectFSWInput.SelectedIndex = Index;
					m_sSelectedFSW = m_fSWInputDeviceInfo[0].DeviceID;
					label_SerialNo.Text = m_fSWInputDeviceInfo[Index].SerialNo;
					label_Type.Text = m_fSWInputDeviceInfo[Index].Type;
					label_COMPort.Text = m_fSWInputDeviceInfo[Index].ComPort;
					m_nDataDeviceType = 1;
					//データ登録の初期値設定
					radiobutton_Data.Enabled = false;
					radiobutton_Data.Checked = false;
					label_DeviceList.Enabled = false;
					combobox_SelectDevice.Enabled = false;
					Label_Channel.Enabled = false;
					comboBox_UWaveTChannelList.Enabled = false;
					label_UWaveTDeviceID.Enabled = false;
					radiobutton_String.Enabled = true;
					radiobutton_String.Checked = true;
					textbox_Comment.Enabled = true;
					textbox_Comment.Text = "";
				} else {
					label_SerialNo.Text = "";
					label_Type.Text = "";
					label_COMPort.Text = "";
					//データ登録の初期値設定
					radiobutton_String.Enabled = false;
					radiobutton_String.Checked = false;
					label_SelectFSW.Enabled = false;
					combobox_SelectFSWInput.Enabled = false;
					label_Comment.Enabled = false;
					textbox_Comment.Enabled = false;
					textbox_Comment.Text = "";
				}
				//data
				listview_IndividualFSW.Enabled = false;
				button_IndividualFSWAdd.Enabled = false;
				button_IndividualFSWDelete.Enabled = false;
				button_IndividualFSWEdit.Enabled = false;
			}
			m_nDataDeviceType = CommonModule.m_IndividualDeviceInfo[m_nDataEditIndex].DeviceType;
			if (m_nDataDeviceType == 0 | m_nDataDeviceType == 10 | m_nDataDeviceType == 20) {
				//USB-IT
				radiobutton_Data.Checked = true;
				radiobutton_String.Checked = false;
				label_DeviceList.Enabled = true;
				combobox_SelectDevice.Enabled = true;
				label_SelectFSW.Enabled = false;
				combobox_SelectFSWInput.Enabled = false;
				label_Comment.Enabled = false;
				textbox_Comment.Enabled = false;
				textbox_Comment.Text = "";
				//fsw
				listview_IndividualFSW.Enabled = true;
				button_IndividualFSWAdd.Enabled = true;
				button_IndividualFSWDelete.Enabled = false;
				button_IndividualFSWEdit.Enabled = false;
				//combobox_SelectDevice
				if (combobox_SelectDevice.Items.Count > 0) {
					Index = combobox_SelectDevice.FindStringExact(CommonModule.m_IndividualDeviceInfo[m_nDataEditIndex].DeviceID[0]);
					m_devChange = false;
					if (Index == -1)
						Index = 0;
					label_SerialNo.Text = m_deviceInfo[Index].SerialNo;
					label_Type.Text = m_deviceInfo[Index].Type;
					label_COMPort.Text = m_deviceInfo[Index].ComPort;
					SetMeasureListInfo(label_COMPort.Text, false);
					SetPrepareEnable(label_COMPort.Text);
					combobox_SelectDevice.SelectedIndex = Index;
					SetPrepareSetInfo(CommonModule.m_IndividualDeviceInfo[m_nDataEditIndex]);

					if (m_nDataDeviceType == 10) {
						Refresh();
						Label_Channel.Enabled = true;
						comboBox_UWaveTChannelList.Enabled = true;
						//comboBox_UWaveTChannelList
						Index = comboBox_UWaveTChannelList.FindStringExact(CommonModule.m_IndividualDeviceInfo[m_nDataEditIndex].UWaveTChannel[0]);
						comboBox_UWaveTChannelList.SelectedIndex = Index;
						label_UWaveTDeviceID.Enabled = true;
					} else {
						Label_Channel.Enabled = false;
						comboBox_UWaveTChannelList.Enabled = false;
						label_UWaveTDeviceID.Enabled = false;
					}
				}


				
				//ファンクションインポート
				for (nIndex = 0; nIndex < CommonModule.m_IndividualDeviceInfo[m_nDataEditIndex].FSWCount; nIndex++) {
					CommonModule.FSWFUNCTION_LIST individualFSW = new CommonModule.FSWFUNCTION_LIST();
					individualFSW.FSWID = CommonModule.m_IndividualDeviceInfo[m_nDataEditIndex].FSWInfo[nIndex].FSWID;
					individualFSW.FSWFunction = CommonModule.m_IndividualDeviceInfo[m_nDataEditIndex].FSWInfo[nIndex].FSWFunction;
					CommonModule.m_IndividualFSWInfo.Add(individualFSW);
					CommonModule.SetTempFSWDeviceUsed(CommonModule.m_IndividualDeviceInfo[m_nDataEditIndex].FSWInfo[nIndex].FSWID, true);
				}
				if (CommonModule.m_IndividualDeviceInfo[m_nDataEditIndex].FSWCount > 0) {
					radiobutton_String.Enabled = true;
				}
				UpdateViewIndividualFSWInfo(null);
			} else if (m_nDataDeviceType == 1) {
				//USB-ITFSW入力
                SetMeasureListInfo(null, true);
				radiobutton_Data.Checked = false;
				radiobutton_String.Enabled = true;
				radiobutton_String.Checked = true;
				label_DeviceList.Enabled = false;
				combobox_SelectDevice.Enabled = false;
				Label_Channel.Enabled = false;
				comboBox_UWaveTChannelList.Enabled = false;
				label_UWaveTDeviceID.Enabled = false;
				label_SelectFSW.Enabled = true;
				combobox_SelectFSWInput.Enabled = true;
				label_Comment.Enabled = true;
				textbox_Comment.Enabled = true;
				textbox_Comment.Text = CommonModule.m_IndividualDeviceInfo[m_nDataEditIndex].TextData[0];
				listview_IndividualFSW.Enabled = false;
				button_IndividualFSWAdd.Enabled = false;
				button_IndividualFSWDelete.Enabled = false;
				button_IndividualFSWEdit.Enabled = false;
				//fsw
				if (combobox_SelectDevice.Items.Count > 0) {
					combobox_SelectDevice.SelectedIndex = 0;
				}
				//コンボボックスの入力機器選択なので、データは最大で一つしかない
				CommonModule.FSWTEXTFUNCTION_LIST individualText = new CommonModule.FSWTEXTFUNCTION_LIST();
				individualText.FSWID = CommonModule.m_IndividualDeviceInfo[m_nDataEditIndex].DeviceID[0];
				individualText.FSWTextData = CommonModule.m_IndividualDeviceInfo[m_nDataEditIndex].TextData[0];
				CommonModule.m_FSWInputFunctionInfo.Add(individualText);
				//combobox_SelectFSWInput
				if (combobox_SelectFSWInput.Items.Count > 0) {
					Index = combobox_SelectFSWInput.FindStringExact(CommonModule.m_IndividualDeviceInfo[m_nDataEditIndex].DeviceID[0]);
					if (Index == -1)
						Index = 0;
					combobox_SelectFSWInput.SelectedIndex = Index;
					label_SerialNo.Text = m_fSWInputDeviceInfo[Index].SerialNo;
					label_Type.Text = m_fSWInputDeviceInfo[Index].Type;
					label_COMPort.Text = m_fSWInputDeviceInfo[Index].ComPort;
				}
			}
			//Excel情報
			textbox_BookName.Text = CommonModule.m_IndividualDeviceInfo[m_nDataEditIndex].ExcelBookName;
			m_nExcelExistState = -1;
			m_nExcelExistState = CommonModule.FormMain.OpenWorkBook(textbox_BookName.Text);
			//フォルダは開けていたし、excelブック名は有効だった場合　　：  戻り値 0 - 
			//フォルダは開けていたし、excelブック名はもともと記載なしだった場合　：  戻り値 1 - 
			//フォルダを開けていたが、excelブック名は無効だった場合　　：  戻り値　-1
			//フォルダが開けていなかったら起動できないからここではチェックしない
			if (m_nExcelExistState > -1) {
				//sheet
				button_SelectCellRange.Enabled = true;
                EleHostButton_SelectCellRange.Enabled = true;
				combobox_SheetName.Enabled = true;
				combobox_SheetName.Items.Clear();
				for (nIndex = 0; nIndex <= Information.UBound(CommonModule.m_WorkSheetArray, 1); nIndex++) {
					combobox_SheetName.Items.Add(CommonModule.m_WorkSheetArray[nIndex]);
				}
				System.Drawing.Graphics g = combobox_SheetName.CreateGraphics();
				float maxWidth = 0;
				foreach (string s in combobox_SheetName.Items) {
					maxWidth = Math.Max(maxWidth, g.MeasureString(s, combobox_SheetName.Font).Width);
				}
				combobox_SheetName.DropDownWidth = Conversions.ToInteger(maxWidth);
				//combobox_SheetName
				combobox_SheetName.SelectedIndex = combobox_SheetName.FindString(CommonModule.m_IndividualDeviceInfo[m_nDataEditIndex].ExcelSheetName);
				textbox_CellRangeStart.Text = CommonModule.m_IndividualDeviceInfo[m_nDataEditIndex].CellRangeStart;
				textbox_CellRangeEnd.Text = CommonModule.m_IndividualDeviceInfo[m_nDataEditIndex].CellRangeEnd;
				m_nXLDirection = CommonModule.m_IndividualDeviceInfo[m_nDataEditIndex].CellDirection;
				combobox_XLDirection.SelectedIndex = m_nXLDirection;
				NumericUpDown_CellOffset.Value = CommonModule.m_IndividualDeviceInfo[m_nDataEditIndex].CellOffset;
			}
		}
		public void SetDeviceSettingEnabled(bool bITNEnable, bool bFSWEnable)
		{
			m_bITNEnable = bITNEnable;
			m_bFSWEnable = bFSWEnable;
		}
		public void SetIndividualDeviceEditMode(bool bEdit, int nIndex)
		{
			m_bDataEdit = bEdit;
			m_nDataEditIndex = nIndex;
			
		}
		private void OK_Button_Click(object sender, System.EventArgs e)
		{
			//USBドングル挿入チェック
			if (!CommonModule.CheckUSBDongle(this)) return;

			//Excel確認
			if (string.IsNullOrEmpty(textbox_BookName.Text)) {
				textbox_BookName.Focus();
				CommonModule.DisplayError(this, ResourceModule.gMessage45, ResourceModule.gCaption1);
				return;
			}
			//Excelセル範囲確認
			if (string.IsNullOrEmpty(textbox_CellRangeStart.Text)) {
				textbox_CellRangeStart.Focus();
				CommonModule.DisplayError(this, ResourceModule.gMessage46, ResourceModule.gCaption1);
				return;
			}
			if (string.IsNullOrEmpty(textbox_CellRangeEnd.Text)) {
				textbox_CellRangeEnd.Focus();
				CommonModule.DisplayError(this, ResourceModule.gMessage46, ResourceModule.gCaption1);
				return;
			}
			if (m_nDataDeviceType == 1) {
				if (string.IsNullOrEmpty(textbox_Comment.Text)) {
					//フットスイッチ入力
					textbox_Comment.Focus();
					CommonModule.DisplayError(this, ResourceModule.gMessage78, ResourceModule.gCaption1);
					return;
				}
			} else if (m_nDataDeviceType == 10 | m_nDataDeviceType == 12) {
				int nIndex = combobox_SelectDevice.SelectedIndex;
				if (m_deviceInfo[nIndex].Type == "UWR" && comboBox_UWaveTChannelList.SelectedIndex == 0)
				{
					CommonModule.DisplayError(this, ResourceModule.gMessage82, ResourceModule.gCaption1);
					return;
				}
			}
			//Excelセル範囲の存在確認
			string sSheetName = Conversions.ToString(combobox_SheetName.SelectedItem);
			int startState = CommonModule.FormMain.IsEnableWorkSheetWithCell(textbox_BookName.Text, sSheetName, textbox_CellRangeStart.Text);
			if (startState == 1) {
				//ワークシートは有効でセルは無効
				textbox_CellRangeStart.Focus();
				string message = ResourceModule.gMessage51 + "\r\n" + ResourceModule.gMessage54;
				CommonModule.DisplayError(this, message, ResourceModule.gCaption1);
				return;
			} else if (startState == -1) {
				//ワークシートが無効
				string message = ResourceModule.gMessage36 + "\r\n" + ResourceModule.gMessage37 + "\r\n" + ResourceModule.gBookName + " = " + textbox_BookName.Text + "\r\n" + ResourceModule.gSheetname + " = " + sSheetName;
				CommonModule.DisplayError(this, message, ResourceModule.gCaption1);
				return;
			}
			int endState = CommonModule.FormMain.IsEnableWorkSheetWithCell(textbox_BookName.Text, sSheetName, textbox_CellRangeEnd.Text);
			if (endState == 1) {
				//ワークシートは有効でセルは無効
				textbox_CellRangeEnd.Focus();
				string message = ResourceModule.gMessage52 + "\r\n" + ResourceModule.gMessage54;
				CommonModule.DisplayError(this, message, ResourceModule.gCaption1);
				return;
			} else if (endState == -1) {
				//ワークシートが無効
				string message = ResourceModule.gMessage36 + "\r\n" + ResourceModule.gMessage37 + "\r\n" + ResourceModule.gBookName + " = " + textbox_BookName.Text + "\r\n" + ResourceModule.gSheetname + " = " + sSheetName;
				CommonModule.DisplayError(this, message, ResourceModule.gCaption1);
				return;
			}
			string cellRange = textbox_CellRangeStart.Text + ":" + textbox_CellRangeEnd.Text;
			int range = CommonModule.FormMain.IsEnableWorkSheetWithCell(textbox_BookName.Text, sSheetName, cellRange);
			if (range == 1) {
				//ワークシートは有効でセルは無効
				textbox_CellRangeStart.Focus();
				string message = ResourceModule.gMessage53 + "\r\n" + ResourceModule.gMessage54;
				CommonModule.DisplayError(this, message, ResourceModule.gCaption1);
				return;
			} else if (range == -1) {
				//ワークシートが無効
				string message = ResourceModule.gMessage36 + "\r\n" + ResourceModule.gMessage37 + "\r\n" + ResourceModule.gBookName + " = " + textbox_BookName.Text + "\r\n" + ResourceModule.gSheetname + " = " + sSheetName;
				CommonModule.DisplayError(this, message, ResourceModule.gCaption1);
				return;
			}
			//セルの準備
			if (!CommonModule.FormMain.SetSelectionCell(textbox_BookName.Text, sSheetName, textbox_CellRangeStart.Text))
                return;
			if (m_nDataDeviceType == 0 | m_nDataDeviceType == 10 | m_nDataDeviceType == 20) {
				//測定項目・製品チェック
				if (!CheckPrepareSet())
					return;	
				int nIndex = combobox_SelectDevice.SelectedIndex;
				//計測器
				if (!m_addTaskHelper.CheckUnitAndFwTaskForIndividual(this, m_nDataEditIndex, label_unit.Text, m_deviceInfo[nIndex].ComPort))
				{
					UpdateViewIndividualFSWInfo(m_addTaskHelper.FwErrList);
					return;
				}
				if (!m_addTaskHelper.CheckUnitAllTask(this, 2, m_deviceInfo[nIndex].DeviceID, label_unit.Text, m_bDataEdit, m_nDataEditIndex))
					return;
			}
			if (m_nDataDeviceType == 0 | m_nDataDeviceType == 10 | m_nDataDeviceType == 20) {
				//デバイスIDが重複していないかチェック
				int nIndex = combobox_SelectDevice.SelectedIndex;
				//使用済み情報を更新
				for (int i = 0, loopTo = Information.UBound(CommonModule.m_sITComPortArray, 1); i <= loopTo; i++) {
					if (m_deviceInfo[nIndex].DeviceID == CommonModule.m_sITComPortArray[i].DeviceID) {
						CommonModule.m_sITComPortArray[i].Used = true;
					}
				}
                for (int i = 0, loopTo = Information.UBound(CommonModule.m_sDP1ComPortArray, 1); i <= loopTo; i++)
                {
                    if (m_deviceInfo[nIndex].DeviceID == CommonModule.m_sDP1ComPortArray[i].DeviceID)
                    {
                        CommonModule.m_sDP1ComPortArray[i].Used = true;
                    }
                }
				CommonModule.INDIVIDUALDEVICEINFO_LIST individualDevice = new CommonModule.INDIVIDUALDEVICEINFO_LIST();
				if (m_deviceInfo[nIndex].Type == "UWR") {
					individualDevice.DeviceType = 10;
				} else if (m_deviceInfo[nIndex].Type == "DP1") {
                    individualDevice.DeviceType = 20;
				} else {
					individualDevice.DeviceType = 0;
				}
				individualDevice.DeviceIDCount = 1;
				individualDevice.DeviceID = new string[1];
				individualDevice.TextData = new string[1];
				individualDevice.DeviceID[0] = m_deviceInfo[nIndex].DeviceID;
				individualDevice.TextData[0] = "";
				individualDevice.ExcelBookName = textbox_BookName.Text;
				individualDevice.ExcelSheetName = Conversions.ToString(combobox_SheetName.SelectedItem);
				individualDevice.CellRangeStart = textbox_CellRangeStart.Text;
				individualDevice.CellRangeEnd = textbox_CellRangeEnd.Text;
				individualDevice.CellDirection = m_nXLDirection;
				individualDevice.CellOffset = Conversions.ToInteger(NumericUpDown_CellOffset.Value);
                RegistPrepareSetInfoI(ref individualDevice);
				individualDevice.UWaveGroupID = new int[1];
				individualDevice.UWaveTChannel = new string[1];
				individualDevice.UWaveTDeviceID = new string[1];
				individualDevice.UWaveTDriveMode = new int[1];
				if (m_deviceInfo[nIndex].Type == "UWR") {
					individualDevice.UWaveGroupID[0] = m_deviceInfo[nIndex].GroupID;
					individualDevice.UWaveTChannel[0] = Conversions.ToString(comboBox_UWaveTChannelList.SelectedItem);
					individualDevice.UWaveTDeviceID[0] = label_UWaveTDeviceID.Text;
					individualDevice.UWaveTDriveMode[0] = m_nUWaveTDriveMode;
					CommonModule.SetUWaveTDeviceUsed(m_deviceInfo[nIndex].GroupID, int.Parse(Conversions.ToString(comboBox_UWaveTChannelList.SelectedItem)), true);
				} else {
					individualDevice.UWaveGroupID[0] = 0;
					individualDevice.UWaveTChannel[0] = "00";
					individualDevice.UWaveTDeviceID[0] = "";
					individualDevice.UWaveTDriveMode[0] = 0;
				}
				individualDevice.FSWInfo = new CommonModule.FSWFUNCTION_LIST[CommonModule.m_IndividualFSWInfo.Count];
				for (int i = 0, loopTo1 = CommonModule.m_IndividualFSWInfo.Count - 1; i <= loopTo1; i++) {
					individualDevice.FSWCount = CommonModule.m_IndividualFSWInfo.Count;
					individualDevice.FSWInfo[i].FSWID = CommonModule.m_IndividualFSWInfo[i].FSWID;
					individualDevice.FSWInfo[i].FSWFunction = CommonModule.m_IndividualFSWInfo[i].FSWFunction;
				}
				//新規か編集かで動作を変える
				if (m_bDataEdit == true) {
					CommonModule.m_IndividualDeviceInfo.RemoveAt(m_nDataEditIndex);
					CommonModule.m_IndividualDeviceInfo.Insert(m_nDataEditIndex, individualDevice);
				} else {
					CommonModule.m_IndividualDeviceInfo.Add(individualDevice);
				}
			} else if (m_nDataDeviceType == 1) {
				//未使用フットスイッチ情報のUsedを更新
				int nIndex = combobox_SelectFSWInput.SelectedIndex;
				for (int i = 0, loopTo2 = Information.UBound(CommonModule.m_sTempFSWComPortArray, 1); i <= loopTo2; i++) {
					if (m_fSWInputDeviceInfo[nIndex].DeviceID == CommonModule.m_sTempFSWComPortArray[i].DeviceID) {
						//汎用フットスイッチ情報の管理データを取り出す
						CommonModule.m_sTempFSWComPortArray[i].Used = true;
					}
				}
				CommonModule.INDIVIDUALDEVICEINFO_LIST individualFSW = new CommonModule.INDIVIDUALDEVICEINFO_LIST();
				individualFSW.DeviceType = 1;
				individualFSW.DeviceIDCount = 1;
				individualFSW.DeviceID = new string[1];
				individualFSW.TextData = new string[1];
				individualFSW.DeviceID[0] = m_fSWInputDeviceInfo[nIndex].DeviceID;
				individualFSW.TextData[0] = textbox_Comment.Text;
				individualFSW.ExcelBookName = textbox_BookName.Text;
				individualFSW.ExcelSheetName = Conversions.ToString(combobox_SheetName.SelectedItem);
				individualFSW.CellRangeStart = textbox_CellRangeStart.Text;
				individualFSW.CellRangeEnd = textbox_CellRangeEnd.Text;
				individualFSW.CellDirection = m_nXLDirection;
				individualFSW.CellOffset = Conversions.ToInteger(NumericUpDown_CellOffset.Value);
				individualFSW.UWaveGroupID = new int[1];
				individualFSW.UWaveTChannel = new string[1];
				individualFSW.UWaveTDeviceID = new string[1];
				individualFSW.UWaveTDriveMode = new int[1];
				individualFSW.UWaveGroupID[0] = 0;
				individualFSW.UWaveTChannel[0] = "00";
				individualFSW.UWaveTDeviceID[0] = "";
				individualFSW.UWaveTDriveMode[0] = 0;
				//新規か編集かで動作を変える
				if (m_bDataEdit == true) {
					CommonModule.m_IndividualDeviceInfo.RemoveAt(m_nDataEditIndex);
					CommonModule.m_IndividualDeviceInfo.Insert(m_nDataEditIndex, individualFSW);
				} else {
					CommonModule.m_IndividualDeviceInfo.Add(individualFSW);
				}
			}
			if (CommonModule.m_sTempFSWComPortArray.Length != 0)
				CommonModule.m_sFSWComPortArray = (CommonModule.USBIT_DATA[])CommonModule.m_sTempFSWComPortArray.Clone();
			DialogResult = DialogResult.OK;
			Close();
		}

		private void Cancel_Button_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void SetIndividualDevicedlg_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			bool bResult = true;	//エラーチェック用

			if (CommonModule.m_nTaskProcess == 0 && m_nExcelExistState == 0 && !string.IsNullOrEmpty(textbox_BookName.Text)) {
				//Excelを開いた状態から起動
				//Excelを閉じられるかどうかの確認を行い、不可能な場合は開いたままにするか、作りさせる
				//リトライしないため閉じるチェックはしない
				bResult = CommonModule.FormMain.CloseWorkBook(textbox_BookName.Text);
			}

			if (bResult == false)
				e.Cancel = true;
		}


		private void combobox_XLDirection_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			m_nXLDirection = combobox_XLDirection.SelectedIndex;
		}

		private void button_ExcelFileRef_Click(System.Object sender, System.EventArgs e)
		{
			//USBドングル挿入チェック
			if (!CommonModule.CheckUSBDongle(this)) return;

			//ブック情報
			OpenFileDialog dlg = new OpenFileDialog(); // ファイルダイアログ クラスのインスタンス作成
			dlg.InitialDirectory = CommonModule.m_strLastExcelPath;
			dlg.Filter = ResourceModule.gExcelFileFilter + "(*.xls;*.xlsx;*.xlsm;*.xlsb)|*.xls;*.xlsx;*.xlsm;*.xlsb|" + ResourceModule.gExcel2003FileFilter + "(*.xls)|*.xls|" + ResourceModule.gExcel2007FileFilter + "(*.xlsx)|*.xlsx|" + ResourceModule.gExcel2007MacroEnabledFileFilter + "(*.xlsm)|*.xlsm|" + ResourceModule.gExcel2007BinaryFileFilter + "(*.xlsb)|*.xlsb";
			dlg.FilterIndex = 1;
			dlg.RestoreDirectory = true;

			int nIndex = 0;
			//ファイルを開くダイアログを表示
			if (dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) {
				//初期ブック名の変更または再選択
				if (!string.IsNullOrEmpty(textbox_BookName.Text)) {
					//前のを閉じる
					if (CommonModule.FormMain.CloseWorkBook(textbox_BookName.Text) == false)
						return;
					textbox_BookName.Text = "";
				}
				m_nExcelExistState = -1;
				m_nExcelExistState = CommonModule.FormMain.OpenWorkBook(dlg.FileName);
				if (m_nExcelExistState > -1)
				{
					textbox_BookName.Text = dlg.FileName;
					button_SelectCellRange.Enabled = true;
                    EleHostButton_SelectCellRange.Enabled = true;
					combobox_SheetName.Enabled = true;
					combobox_SheetName.Items.Clear();
					for (nIndex = 0; nIndex <= Information.UBound(CommonModule.m_WorkSheetArray, 1); nIndex++)
						combobox_SheetName.Items.Add(CommonModule.m_WorkSheetArray[nIndex]);
					System.Drawing.Graphics g = combobox_SheetName.CreateGraphics();
					float maxWidth = 0;
					foreach (string s in combobox_SheetName.Items)
						maxWidth = Math.Max(maxWidth, g.MeasureString(s, combobox_SheetName.Font).Width);
					combobox_SheetName.DropDownWidth = Conversions.ToInteger(maxWidth);
					combobox_SheetName.SelectedIndex = 0;

                    // 開いたExcelファイルを起点ディレクトリとしておく
                    CommonModule.UpdateLastExcelFilePath(dlg.FileName);
				}
				else
				{
					button_SelectCellRange.Enabled = false;
                    EleHostButton_SelectCellRange.Enabled = false;
					combobox_SheetName.Enabled = false;
					combobox_SheetName.Items.Clear();
				}
			}
			//必ずTopMost処理をしないと消えちゃう
			TopMost = true;
			Activate();
			TopMost = false;
		}

		private void button_SelectCellRange_Click(System.Object sender, System.EventArgs e)
		{
			string selectRange = "";

			if (!CommonModule.FormMain.SelectWorkSheet(textbox_BookName.Text, Conversions.ToString(combobox_SheetName.SelectedItem)))
				return;
			bool bRet = CommonModule.FormMain.GetSelectionCellRange(ref selectRange);
			TopMost = true;
			if (bRet == true && !string.IsNullOrEmpty(selectRange))
			{
				string[] ranges = selectRange.Split(':');
				if (Information.UBound(ranges, 1) == 0)
				{
					//一つしか選択されていない場合は開始と終了を同じに
					textbox_CellRangeStart.Text = ranges[0];
					textbox_CellRangeEnd.Text = ranges[0];
				}
				else
				{
					//始めと終わりが選択された
					textbox_CellRangeStart.Text = ranges[0];
					textbox_CellRangeEnd.Text = ranges[1];
				}
			}
			TopMost = false;
		}

		private void combobox_SheetName_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			string sSheetName = Conversions.ToString(combobox_SheetName.SelectedItem);
			CommonModule.FormMain.SelectWorkSheet(textbox_BookName.Text, sSheetName);
		}

		private void textbox_CellRangeStart_TextChanged(System.Object sender, System.EventArgs e)
		{
			System.Text.StringBuilder checkString = new System.Text.StringBuilder(Text.Length);
			string SpecifiedString = textbox_CellRangeStart.Text;
			for (int i = 0; i < SpecifiedString.Length; i++)
			{
				char c = SpecifiedString[i];
				if (char.IsLetterOrDigit(c))
				{
					checkString.Append(c);
					//先頭が"0"のときは除外(310表示等のセルは面倒)
					if (Conversions.ToString(checkString[0]) == "0")
						checkString.Remove(0, 1);
				}
			}
			if (textbox_CellRangeStart.TextLength != checkString.Length)
			{
				int start = textbox_CellRangeStart.SelectionStart;
				int length = textbox_CellRangeStart.SelectionLength;
				textbox_CellRangeStart.Text = checkString.ToString();
				if (start >= 0 & length >= 0)
				{
					//カーソル移動が発生していたら、元の位置に戻す
					textbox_CellRangeStart.SelectionStart = start;
					textbox_CellRangeStart.SelectionLength = length;
				}
			}
		}

		private void textbox_CellRangeEnd_TextChanged(System.Object sender, System.EventArgs e)
		{
			System.Text.StringBuilder checkString = new System.Text.StringBuilder(Text.Length);
			string SpecifiedString = textbox_CellRangeEnd.Text;
			for (int i = 0; i < SpecifiedString.Length; i++)
			{
				char c = SpecifiedString[i];
				if (char.IsLetterOrDigit(c))
				{
					checkString.Append(c);
					//先頭が"0"のときは除外(310表示等のセルは面倒)
					if (Conversions.ToString(checkString[0]) == "0")
						checkString.Remove(0, 1);
				}
			}
			if (textbox_CellRangeEnd.TextLength != checkString.Length)
			{
				int start = textbox_CellRangeEnd.SelectionStart;
				int length = textbox_CellRangeEnd.SelectionLength;
				textbox_CellRangeEnd.Text = checkString.ToString();
				if (start >= 0 & length >= 0)
				{
					//カーソル移動が発生していたら、元の位置に戻す
					textbox_CellRangeEnd.SelectionStart = start;
					textbox_CellRangeEnd.SelectionLength = length;
				}
			}
		}
		private void NumericUpDown_CellOffset_TextChanged(System.Object sender, System.EventArgs e)
		{
			if (string.IsNullOrEmpty(NumericUpDown_CellOffset.Text)) {
				NumericUpDown_CellOffset.Text = Conversions.ToString(NumericUpDown_CellOffset.Minimum);
			}
			string strText = NumericUpDown_CellOffset.Value.ToString();
		}

		private void NumericUpDown_CellOffset_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if ((e.KeyChar < '0' | e.KeyChar > '9') & Conversions.ToString(e.KeyChar) != Constants.vbBack.ToString()) {
				//0～9と、バックスペース以外は入力させない
				e.Handled = true;
			}
		}
		#endregion

		/// <summary>
		/// フットスイッチリストの「追加」ボタン
		/// </summary>
		private void button_IndividualFSWAdd_Click(System.Object sender, System.EventArgs e)
		{
            //USBドングル挿入チェック
            if (!CommonModule.CheckUSBDongle(this)) return;
			if (CommonModule.IsEnableAddTempFSW()) {
				this.Hide();
				itpak.My_Project.FormFactory.SetIndividualFuncdlg.SetIndividualFuncEditMode(false, 0, IsTwoWayExits());
				if (itpak.My_Project.FormFactory.SetIndividualFuncdlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
				{
					UpdateViewIndividualFSWInfo(null);
					ListupFSWInputDevices(CommonModule.m_IndividualFSWInfo.Count - 1); //最後の要素を指定
					if (CommonModule.IsEnableAddTempFSW()) {
						radiobutton_String.Enabled = true;
					} else {
						//他から足を取って２つ目をリストアップできなくなれば、入力選択を変更させる
						radiobutton_String.Enabled = true;
						combobox_SelectFSWInput.Items.Clear();
						textbox_Comment.Text = "";
					}
				}
				TopMost = true;
				Show();
				TopMost = false;
			} else {
				string message = ResourceModule.gMessage5 + "\r\n" + ResourceModule.gMessage74;
				CommonModule.DisplayError(this, message, ResourceModule.gCaption1);
			}
		}

		/// <summary>
		/// RS-232Cデバイスリストの「削る」ボタン
		/// </summary>
		private void button_IndividualFSWDelete_Click(System.Object sender, System.EventArgs e)
		{
            //USBドングル挿入チェック
            if (!CommonModule.CheckUSBDongle(this)) return;
			int nIndex = listview_IndividualFSW.SelectedItems[0].Index;
			if (nIndex > -1) {
				string functionName = listview_IndividualFSW.SelectedItems[0].SubItems[0].Text;
				string message = "";
				message = ResourceModule.gMessage8 + "\r\n[ " + functionName + " ]";
				if (CommonModule.DisplayQuestion(this, message, ResourceModule.gCaption2, 0) == 1) {
					//ファンクションが設定済みのフットスイッチの使用済みフラグを解除
					CommonModule.SetTempFSWDeviceUsed(CommonModule.m_IndividualFSWInfo[nIndex].FSWID, false);
					//Scan中は絶対に削除させない
					if (CommonModule.m_nTaskProcess == 0) {
						listview_IndividualFSW.Items.RemoveAt(nIndex);
						CommonModule.m_IndividualFSWInfo.RemoveAt(nIndex);

						button_IndividualFSWDelete.Enabled = false;
						button_IndividualFSWEdit.Enabled = false;
						ListupFSWInputDevices(0); //リストアップを完了させてから
						if (CommonModule.IsEnableAddTempFSW()) {
							radiobutton_String.Enabled = true;
						} else {
							//もう使える機器がないならフロント機能を変更
							radiobutton_String.Enabled = false;
							combobox_SelectFSWInput.Items.Clear();
							textbox_Comment.Text = "";
						}
					}
				}
			}
		}
		/// <summary>
		/// RS-232Cデバイスリストの「変更」ボタン
		/// </summary>
		private void button_IndividualFSWEdit_Click(System.Object sender, System.EventArgs e)
		{
            //USBドングル挿入チェック
            if (!CommonModule.CheckUSBDongle(this)) return;
			if (listview_IndividualFSW.SelectedItems.Count < 1)
				return;
			string message;
			int nIndex = listview_IndividualFSW.SelectedItems[0].Index;


			//リストから削除済みの汎用フットスイッチが編集で復活するとまずいので、再チェック
			if (!CommonModule.IsEnableFSW(CommonModule.m_IndividualFSWInfo[nIndex].FSWID))
			{
				//編集対象を外して、他でも未使用になったとき、もうコンボボックスに入りなしにしたから編集は無毒なはずなので、
				//一応存在チェックだけかける
				message = ResourceModule.gMessage57 + "\r\n" + ResourceModule.gMessage72;
				CommonModule.DisplayError(this, message, ResourceModule.gCaption1);
			}

			//ファンクションが設定済みの汎用フットスイッチの仮使用を解除して編集できるようにする
			CommonModule.SetTempFSWDeviceUsed(CommonModule.m_IndividualFSWInfo[nIndex].FSWID, false);
			//Scan中は絶対に編集させない
			if (CommonModule.m_nTaskProcess == 0)
			{
				this.Hide();
				itpak.My_Project.FormFactory.SetIndividualFuncdlg.SetIndividualFuncEditMode(true, nIndex, IsTwoWayExits());
				if (itpak.My_Project.FormFactory.SetIndividualFuncdlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
				{
					button_IndividualFSWDelete.Enabled = false;
					button_IndividualFSWEdit.Enabled = false;
					UpdateViewIndividualFSWInfo(null);
					ListupFSWInputDevices(nIndex);
				}
				else
				{
					//再び使用中に戻す(編集前状態に復帰させる)
					CommonModule.SetTempFSWDeviceUsed(CommonModule.m_IndividualFSWInfo[nIndex].FSWID, true);
				}

				TopMost = true;
				Show();
				TopMost = false;
			}
		}

		/// <summary>
		/// 「RS-232Cデバイスリスト」の最新情報を表示を内容下取得
		/// </summary>
		/// <remarks></remarks>
		public void UpdateViewIndividualFSWInfo(List<int> fwErrList)
		{
			string Displayfunction = "";
			string comPort = "";
			listview_IndividualFSW.Items.Clear();
			for (int i = 0, loopTo = CommonModule.m_IndividualFSWInfo.Count - 1; i <= loopTo; i++)
			{
				ListViewItem itemServer = new ListViewItem();
				itemServer.Text = CommonModule.m_IndividualFSWInfo[i].FSWID;
				Displayfunction = Solronix.CommonModuleHelper.GetFwFunctionStr(CommonModule.m_IndividualFSWInfo[i].FSWFunction);
				itemServer.SubItems.Add(Displayfunction);
				comPort = CommonModule.GetITComPortFromDeviceID(CommonModule.m_IndividualFSWInfo[i].FSWID, 1);
				itemServer.SubItems.Add(comPort);
				if (fwErrList != null)
				{
					foreach (int item in fwErrList)
					{
						if (item == i)
						{
							itemServer.ForeColor = System.Drawing.Color.Red;
							break;
						}
					}
				}
				listview_IndividualFSW.Items.Add(itemServer);
			}
		}

		/// <summary>
		/// フットスイッチ入力機器リストアップと情報補足
		/// </summary>
		private void ListupFSWInputDevices(int index)
		{
			//残っている全てのフットスイッチ機器情報をリストアップする
			m_fSWInputDeviceInfo.Clear();
			combobox_SelectFSWInput.Items.Clear();
			//入力用のフットスイッチ機器一覧を初期化する
			for (int nIndex = 0, loopTo = Information.UBound(CommonModule.m_sTempFSWComPortArray, 1); nIndex <= loopTo; nIndex++) {
				if (CommonModule.m_sTempFSWComPortArray[nIndex].Enabled == true & CommonModule.m_sTempFSWComPortArray[nIndex].Used == false) {
					CommonModule.USBIT_DATA portData = new CommonModule.USBIT_DATA();
					portData.DeviceID = CommonModule.m_sTempFSWComPortArray[nIndex].DeviceID;
					portData.SerialNo = CommonModule.m_sTempFSWComPortArray[nIndex].SerialNo;
					portData.Type = CommonModule.m_sTempFSWComPortArray[nIndex].Type;
					portData.ComPort = CommonModule.m_sTempFSWComPortArray[nIndex].ComPort;
					portData.Enabled = CommonModule.m_sTempFSWComPortArray[nIndex].Enabled;
					m_fSWInputDeviceInfo.Add(portData);
				}
			}

			for (int i = 0, loopTo1 = m_fSWInputDeviceInfo.Count - 1; i <= loopTo1; i++) {
				string itemData = m_fSWInputDeviceInfo[i].DeviceID;
				combobox_SelectFSWInput.Items.Add(itemData);
			}


			if (combobox_SelectFSWInput.Items.Count > 0) {
				combobox_SelectFSWInput.SelectedIndex = 0;
			}


			//機器情報をクリア(新規項目ではラベルがクリアされなかったのを修正)
			label_Model.Text = string.Empty;
			label_CodeNo.Text = string.Empty;
			label_KikiSerialNo.Text = string.Empty;
			//リストから情報を表示を更新
			if (CommonModule.m_IndividualFSWInfo.Count > 0) {
				label_SerialNo.Text = CommonModule.m_IndividualFSWInfo[index].SerialNo;
				label_Type.Text = CommonModule.m_IndividualFSWInfo[index].Type;
				label_COMPort.Text = CommonModule.m_IndividualFSWInfo[index].ComPort;
			} else {
				label_SerialNo.Text = "";
				label_Type.Text = "";
				label_COMPort.Text = "";
			}
		}

		/// <summary>
		/// 測定機器(フットスイッチ)の選択状態変更イベント
		/// </summary>
		private void listview_IndividualFSW_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//機器情報をクリア(新規項目ではラベルがクリアされなかったのを修正)
			label_Model.Text = string.Empty;
			label_CodeNo.Text = string.Empty;
			label_KikiSerialNo.Text = string.Empty;
			if (listview_IndividualFSW.SelectedItems.Count > 0) {
				button_IndividualFSWDelete.Enabled = true;
				button_IndividualFSWEdit.Enabled = true;
				//リストから情報を表示を更新
				int nIndex = listview_IndividualFSW.SelectedItems[0].Index;
				label_SerialNo.Text = CommonModule.m_IndividualFSWInfo[nIndex].SerialNo;
				label_Type.Text = CommonModule.m_IndividualFSWInfo[nIndex].Type;
				label_COMPort.Text = CommonModule.m_IndividualFSWInfo[nIndex].ComPort;
			} else {
				button_IndividualFSWDelete.Enabled = false;
				button_IndividualFSWEdit.Enabled = false;
			}
		}
		/// <summary>
		/// フットスイッチ入力機器選択時のイベント処理
		/// </summary>
		private void combobox_SelectFSWInput_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int nIndex = 0;
			if (m_nDataDeviceType == 1) {
				nIndex = combobox_SelectFSWInput.SelectedIndex;
				m_sSelectedFSW = m_fSWInputDeviceInfo[nIndex].DeviceID;
				label_SerialNo.Text = m_fSWInputDeviceInfo[nIndex].SerialNo;
				label_Type.Text = m_fSWInputDeviceInfo[nIndex].Type;
				label_COMPort.Text = m_fSWInputDeviceInfo[nIndex].ComPort;
			}
		}

		private void radiobutton_DataClick(object sender, EventArgs e)
		{
			int nIndex = combobox_SelectDevice.SelectedIndex;
			if (nIndex == -1)
				return;
			if (m_deviceInfo[nIndex].Type == "UWR") {
				m_nDataDeviceType = 10;
			} else if (m_deviceInfo[nIndex].Type == "DP1") {
				m_nDataDeviceType = 20;
			} else {
				m_nDataDeviceType = 0;
			}
			SetDeviceTypeView();
		}
		private void radiobutton_String_Click(object sender, System.EventArgs e)
		{
			string message;
			int dlgRet = 0;
			int nIndex = 0;
			//文字列を選んだ場合、JIGN110Jを文字列入力にしていたのが消えるため、
			//文字列を選んだ時点で登録しようとしていたファンクションは消えることを説明する
			if (CommonModule.m_IndividualFSWInfo.Count > 0) {
				message = ResourceModule.gMessage66 + "\r\n" + ResourceModule.gMessage67;
				dlgRet = CommonModule.DisplayQuestion(this, message, ResourceModule.gCaption2, 0);
				if (dlgRet == 1) {
					//割り当てたFSW情報を削除
					for (int i = 0, loopTo = CommonModule.m_IndividualFSWInfo.Count - 1; i <= loopTo; i++)
						CommonModule.SetTempFSWDeviceUsed(CommonModule.m_IndividualFSWInfo[i].FSWID, false);
					listview_IndividualFSW.Items.Clear();
					CommonModule.m_IndividualFSWInfo.Clear();
				} else if (dlgRet == 2) {
					radiobutton_Data.Checked = true;
					return;
				}
			}

			//フットスイッチ機器一覧を初期化する
			m_fSWInputDeviceInfo.Clear();
			for (nIndex = 0; nIndex <= Information.UBound(CommonModule.m_sTempFSWComPortArray, 1); nIndex++) {
				if (CommonModule.m_sTempFSWComPortArray[nIndex].Enabled == true & CommonModule.m_sTempFSWComPortArray[nIndex].Used == false) {
					CommonModule.USBIT_DATA portData = new CommonModule.USBIT_DATA();
					portData.DeviceID = CommonModule.m_sTempFSWComPortArray[nIndex].DeviceID;
					portData.SerialNo = CommonModule.m_sTempFSWComPortArray[nIndex].SerialNo;
					portData.Type = CommonModule.m_sTempFSWComPortArray[nIndex].Type;
					portData.ComPort = CommonModule.m_sTempFSWComPortArray[nIndex].ComPort;
					portData.Enabled = CommonModule.m_sTempFSWComPortArray[nIndex].Enabled;
					m_fSWInputDeviceInfo.Add(portData);
				}
			}
			if (m_fSWInputDeviceInfo.Count > 0) {
				m_nDataDeviceType = 1;
				combobox_SelectFSWInput.Items.Clear();
				for (int i = 0, loopTo1 = m_fSWInputDeviceInfo.Count - 1; i <= loopTo1; i++) {
					string itemData = m_fSWInputDeviceInfo[i].DeviceID;
					combobox_SelectFSWInput.Items.Add(itemData);
				}
				if (combobox_SelectFSWInput.Items.Count > 0) {
					int index = combobox_SelectFSWInput.FindStringExact(m_sSelectedFSW);
					if (index < 0)
						index = 0;
					combobox_SelectFSWInput.SelectedIndex = index;
					label_SerialNo.Text = m_fSWInputDeviceInfo[index].SerialNo;
					label_Type.Text = m_fSWInputDeviceInfo[index].Type;
					label_COMPort.Text = m_fSWInputDeviceInfo[index].ComPort;
					SetDeviceTypeView();
				}
			} else {
				radiobutton_Data.Checked = true;
				radiobutton_String.Checked = false;
				label_DeviceList.Enabled = true;
				combobox_SelectDevice.Enabled = true;
				label_SelectFSW.Enabled = false;
				combobox_SelectFSWInput.Enabled = false;
				label_Comment.Enabled = false;
				textbox_Comment.Enabled = false;
				textbox_Comment.Text = "";
				message = ResourceModule.gMessage5 + "\r\n" + ResourceModule.gMessage74;
				CommonModule.DisplayError(this, message, ResourceModule.gCaption1);
			}
		}
		private void SetDeviceTypeView()
		{
			int nIndex = 0;
            PrepareSetInfoEnable(false);
			//USB-ITまたはRS-232Cに画面切り替え
			if (m_nDataDeviceType == 0 | m_nDataDeviceType == 10 | m_nDataDeviceType == 20) {
				radiobutton_Data.Checked = true;
				label_DeviceList.Enabled = true;
				combobox_SelectDevice.Enabled = true;
				label_SelectFSW.Enabled = false;
				combobox_SelectFSWInput.Enabled = false;
				label_Comment.Enabled = false;
				textbox_Comment.Enabled = false;
				nIndex = combobox_SelectDevice.SelectedIndex;
				label_SerialNo.Text = m_deviceInfo[nIndex].SerialNo;
				label_Type.Text = m_deviceInfo[nIndex].Type;
				label_COMPort.Text = m_deviceInfo[nIndex].ComPort;
				listview_IndividualFSW.Enabled = true;
				button_IndividualFSWAdd.Enabled = true;
				button_IndividualFSWDelete.Enabled = false;
				button_IndividualFSWEdit.Enabled = false;
                SetMeasureListInfo(label_COMPort.Text, true);
				SetPrepareEnable(label_COMPort.Text);
				if (m_deviceInfo[nIndex].Type == "UWR") {
					Refresh();
					Label_Channel.Enabled = true;
					comboBox_UWaveTChannelList.Enabled = true;
					label_UWaveTDeviceID.Enabled = true;
				} else {
					Label_Channel.Enabled = false;
					comboBox_UWaveTChannelList.Enabled = false;
					label_UWaveTDeviceID.Enabled = false;
				}
			} else {
				//フットスイッチ入力
				radiobutton_Data.Checked = false;
				label_DeviceList.Enabled = false;
				combobox_SelectDevice.Enabled = false;
				Label_Channel.Enabled = false;
				comboBox_UWaveTChannelList.Enabled = false;
				label_UWaveTDeviceID.Enabled = false;
				label_SelectFSW.Enabled = true;
				combobox_SelectFSWInput.Enabled = true;
				label_Comment.Enabled = true;
				textbox_Comment.Enabled = true;
				nIndex = combobox_SelectFSWInput.SelectedIndex;
				label_SerialNo.Text = m_fSWInputDeviceInfo[nIndex].SerialNo;
				label_Type.Text = m_fSWInputDeviceInfo[nIndex].Type;
				label_COMPort.Text = m_fSWInputDeviceInfo[nIndex].ComPort;
                SetMeasureListInfo(label_COMPort.Text, false);
				listview_IndividualFSW.Enabled = false;
				button_IndividualFSWAdd.Enabled = false;
				button_IndividualFSWDelete.Enabled = false;
				button_IndividualFSWEdit.Enabled = false;
			}
			m_addTaskHelper.SetAssignDevParam(this);
		}
		/// <summary>
		/// 計測器選択時のイベントの処理を行います
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		/// <remarks></remarks>
		private void combobox_SelectDevice_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int nIndex = 0;
			if (m_nDataDeviceType == 0 | m_nDataDeviceType == 10 | m_nDataDeviceType == 20) {
				nIndex = combobox_SelectDevice.SelectedIndex;
				label_SerialNo.Text = m_deviceInfo[nIndex].SerialNo;
				label_Type.Text = m_deviceInfo[nIndex].Type;
				label_COMPort.Text = m_deviceInfo[nIndex].ComPort;
                SetMeasureListInfo(label_COMPort.Text, true);
				SetPrepareEnable(label_COMPort.Text);
				comboBox_UWaveTChannelList.SelectedIndex = 0;
				if (m_deviceInfo[nIndex].Type == "UWR") {
					Refresh();
					Label_Channel.Enabled = true;
					comboBox_UWaveTChannelList.Enabled = true;
					label_UWaveTDeviceID.Enabled = true;
					m_nDataDeviceType = 10;
				} else if (m_deviceInfo[nIndex].Type == "DP1") {
					Refresh();
					Label_Channel.Enabled = false;
					comboBox_UWaveTChannelList.Enabled = false;
					label_UWaveTDeviceID.Enabled = false;
					m_nDataDeviceType = 20;
				} else {
					Label_Channel.Enabled = false;
					comboBox_UWaveTChannelList.Enabled = false;
					label_UWaveTDeviceID.Enabled = false;
					m_nDataDeviceType = 0;
				}
			}
			m_addTaskHelper.SetAssignDevParam(this);
		}
		private void comboBox_UWaveTChannelList_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			int nIndex = combobox_SelectDevice.SelectedIndex;
			string strGroupID = "";
			string strChannel = "";
			string strBeforUWaveTID = "";
			int lDriveMode = 0;
			int nRet = -1;
			//一番初めに値を設定させた時は、値を作るための保管をしないで動作させる
			if (m_bCheckUWaveT) {
				return;
			}
			if (nIndex == -1)
				return;
			//保管中は実行させない
			m_bCheckUWaveT = true;
			if (m_deviceInfo[nIndex].Type == "UWR") {
				if (comboBox_UWaveTChannelList.SelectedIndex == 0) {
					//汎用選択したとき、設定を解除
					OK_Button.Focus();
					label_UWaveTDeviceID.Text = "";
				} else {
					//シリアルポートをオープンしてコマンド送って返答を得る
					strGroupID = string.Format("{0:d2}", m_deviceInfo[nIndex].GroupID);
					strChannel = Conversions.ToString(comboBox_UWaveTChannelList.SelectedItem);
					if (CommonModule.FormMain.IsValidCommPort(m_deviceInfo[nIndex].ComPort) == true) {
						while(nRet == -1)
							nRet = CommonModule.GetSpecifiedUWTDeviceInfo(m_deviceInfo[nIndex].ComPort, strGroupID, strChannel, ref strBeforUWaveTID, ref lDriveMode);
						if (nRet != 0) {
							OK_Button.Focus();
							comboBox_UWaveTChannelList.SelectedIndex = 0;
							label_UWaveTDeviceID.Text = "";
						} else {
							OK_Button.Focus();
							label_UWaveTDeviceID.Text = strBeforUWaveTID;
							m_nUWaveTDriveMode = lDriveMode;
							//すでに他に使われていないかをチェック
							if (CommonModule.IsUsedUWaveTDevice(Conversions.ToInteger(strGroupID), int.Parse(strChannel)) == true) {
								OK_Button.Focus();
								CommonModule.DisplayError(this, ResourceModule.gMessage28, ResourceModule.gCaption1);
								comboBox_UWaveTChannelList.SelectedIndex = 0;
								label_UWaveTDeviceID.Text = "";
                                m_bCheckUWaveT = false;
								return;
							} else {
								//動作モードはイベントドリブンのみサポート
								OK_Button.Focus();
								label_UWaveTDeviceID.Text = strBeforUWaveTID;
								if (lDriveMode == 1) {
									nRet = CommonModule.DisplayQuestion(this, "U-WAVE-T " + ResourceModule.gUWaveTMeasMode + " = " + ResourceModule.gUWaveTEventDriven, ResourceModule.gCaption2, 11);
									OK_Button.Focus();
									if (nRet == 7) {
										comboBox_UWaveTChannelList.SelectedIndex = 0;
										label_UWaveTDeviceID.Text = "";
										m_nUWaveTDriveMode = 0;
										m_bCheckUWaveT = false;
										return;
									}
								}
							}
						}
					} else {
						//コンポートが見つからなかった
						OK_Button.Focus();
						CommonModule.DisplayError(this, ResourceModule.gMessage12, ResourceModule.gCaption1);
						comboBox_UWaveTChannelList.SelectedIndex = 0;
						label_UWaveTDeviceID.Text = "";
						m_bCheckUWaveT = false;
						return;
					}
				}
			} else {
				//計測器が間違っているはず
				OK_Button.Focus();
				comboBox_UWaveTChannelList.SelectedIndex = 0;
				label_UWaveTDeviceID.Text = "";
			}
			m_bCheckUWaveT = false;
		}

        #region プリセット・公差関連処理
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
        private void GetForcus(object sender, System.EventArgs e)
        {
            if (sender.GetType() == typeof(Button))
            {
                SetOKCancelBtnColor(false, false);
                return;
            }
            else if (sender.GetType() == typeof(System.Windows.Controls.Button))
            {
                var o = (System.Windows.Controls.Button)sender;
                if (o.Name.Equals("WpfOkCanceklBtn"))
                {
                    if(((WPFUserControl.WpfOkCancelButtonViewModel)o.DataContext).KeyName.Equals("CANCEL"))
                        SetOKCancelBtnColor(false, true);
                }
                else
                {
                    SetOKCancelBtnColor(false, false);
                }
                return;
            }
        }
        private void LostForcus(object sender, System.EventArgs e)
        {
            if (sender.GetType() == typeof(Button))
            {
                SetOKCancelBtnColor(true, false);
                return;
            }
            else if (sender.GetType() == typeof(System.Windows.Controls.Button))
            {
                var o = (System.Windows.Controls.Button)sender;
                if (o.Name.Equals("WpfOkCanceklBtn"))
                {
                    if (((WPFUserControl.WpfOkCancelButtonViewModel)o.DataContext).KeyName.Equals("CANCEL"))
                        SetOKCancelBtnColor(true, false);
                }
                else
                {
                    SetOKCancelBtnColor(true, false);
                }
                return;
            }
        }

        private void PrepareSetInfoClear()
        {
            textBox_preset.Text = string.Empty;
            textBox_kousaUp.Text = string.Empty;
            textBox_kousaDn.Text = string.Empty;
            label_unit.Text = string.Empty;
            label_unit2.Text = string.Empty;
            label_unit3.Text = string.Empty;
        }
        public void PrepareSetInfoEnable(bool flg)
        {
            textBox_kousaUp.Enabled = flg;
            textBox_kousaDn.Enabled = flg;
            textBox_preset.Enabled = flg;
        }
        public void SetPrepareEnable(string comPort)
        {
            textBox_preset.Enabled = false;
            textBox_kousaUp.Enabled = false;
            textBox_kousaDn.Enabled = false;
            if (radiobutton_String.Checked)
                return;
            textBox_kousaUp.Enabled = true;
            textBox_kousaDn.Enabled = true;
            if (!Solronix.CommonModuleHelper.IsTwoWayComPort(comPort))
                return;
            textBox_preset.Enabled = true;
        }
        /// <summary>
        /// 機器のシリアル・Unitの表示
        /// </summary>
        /// <param name="comPort"></param>
        /// <param name="getFlg"></param>
        private void SetMeasureListInfo(string comPort, bool getFlg)
        {
            label_Model.Text = string.Empty;
            label_CodeNo.Text = string.Empty;
            label_KikiSerialNo.Text = string.Empty;

            textBox_preset.Text = string.Empty;
            textBox_kousaUp.Text = string.Empty;
            textBox_kousaDn.Text = string.Empty;
            label_unit.Text = string.Empty;
            label_unit2.Text = string.Empty;
            label_unit3.Text = string.Empty;
            m_userMngNo = string.Empty;

            if (String.IsNullOrEmpty(comPort))
                return;

            Solronix.USB_ST_DATA itmData = null;
            itmData = Solronix.CommonModuleHelper.GetUsbSTData(comPort);
            if (itmData == null || string.IsNullOrEmpty(itmData.SerialNo) == true)
                return;
            if (getFlg)
                m_addTaskHelper.m_getPortList.Add(comPort);

            label_Model.Text = itmData.Model;
            label_CodeNo.Text = itmData.ProductCode;
            label_KikiSerialNo.Text = itmData.SerialNo;
            label_unit.Text = itmData.Unit;
            label_unit2.Text = itmData.Unit;
            label_unit3.Text = itmData.Unit;
            m_userMngNo = itmData.UserMngNo;
        }
        private void SetPrepareSetInfo(object data)
        {
            PrepareSetInfoClear();
            dynamic info = data;
            textBox_preset.Text = Solronix.CommonModuleHelper.ConvertStanDardToCulturet(info.PresetVal, "Preset1");
            textBox_kousaUp.Text = Solronix.CommonModuleHelper.ConvertStanDardToCulturet(info.KousaUpVal, "KousaP1Up");
            textBox_kousaDn.Text = Solronix.CommonModuleHelper.ConvertStanDardToCulturet(info.KousaDnVal, "KousaP1Dn");
            label_unit.Text = info.PreSeUnit;
            label_unit2.Text = info.PreSeUnit;
            label_unit3.Text = info.PreSeUnit;
        }
        private void RegistPrepareSetInfoI(ref CommonModule.INDIVIDUALDEVICEINFO_LIST list)
        {
            if (textBox_preset.Enabled)
                list.PresetVal = Solronix.CommonModuleHelper.ConvertCulturetToStanDard(textBox_preset.Text, "Preset1");
            else
                list.PresetVal = string.Empty;
            if (textBox_kousaUp.Enabled)
                list.KousaUpVal = Solronix.CommonModuleHelper.ConvertCulturetToStanDard(textBox_kousaUp.Text, "KousaP1Up");
            else
                list.KousaUpVal = string.Empty;
            if (textBox_kousaDn.Enabled)
                list.KousaDnVal = Solronix.CommonModuleHelper.ConvertCulturetToStanDard(textBox_kousaDn.Text, "KousaP1Dn");
            else
                list.KousaDnVal = string.Empty;
            list.PreSeUnit = label_unit.Text;
            list.ST_Model = new string[1] { label_Model.Text };
            list.ST_Code = new string[1] { label_CodeNo.Text };
            list.ST_Serial = new string[1] { label_KikiSerialNo.Text };
            list.ST_UserMngNo = new string[1] { m_userMngNo };
        }
        private bool CheckPrepareSet()
        {
            itpak.SetApl_Module.KikiItemChecker checker = new SetApl_Module.KikiItemChecker();
            //プリセット
            if (textBox_preset.Enabled && !String.IsNullOrEmpty(textBox_preset.Text))
            {
                if (!checker.Check(SetApl_Module.CreateKikiItemConf.CreateKikiItem("Preset1"), textBox_preset.Text, 0))
                {
                    textBox_preset.Focus();
                    CommonModule.DisplayError(this, string.Format(ResourceModule.gErrMessage3, label_preset.Text), ResourceModule.gCaption1);
                    return false;
                }
            }
            //公差
            if (textBox_kousaUp.Enabled)
            {
                if (String.IsNullOrEmpty(textBox_kousaUp.Text) && String.IsNullOrEmpty(textBox_kousaDn.Text))
                    return true;
                if (String.IsNullOrEmpty(textBox_kousaUp.Text))
                {
                    textBox_kousaUp.Focus();
                    CommonModule.DisplayError(this, string.Format(ResourceModule.gErrMessage2, label_kousaUp.Text), ResourceModule.gCaption1);
                    return false;
                }
                if (String.IsNullOrEmpty(textBox_kousaDn.Text))
                {
                    textBox_kousaDn.Focus();
                    CommonModule.DisplayError(this, string.Format(ResourceModule.gErrMessage2, label_kousaDn.Text), ResourceModule.gCaption1);
                    return false;
                }
                if (!checker.Check(SetApl_Module.CreateKikiItemConf.CreateKikiItem("KousaP1Up"), textBox_kousaUp.Text, 0))
                {
                    textBox_kousaUp.Focus();
                    CommonModule.DisplayError(this, string.Format(ResourceModule.gErrMessage3, label_kousaUp.Text), ResourceModule.gCaption1);
                    return false;
                }
                if (!checker.Check(SetApl_Module.CreateKikiItemConf.CreateKikiItem("KousaP1Up"), textBox_kousaDn.Text, 0))
                {
                    textBox_kousaDn.Focus();
                    CommonModule.DisplayError(this, string.Format(ResourceModule.gErrMessage3, label_kousaDn.Text), ResourceModule.gCaption1);
                    return false;
                }
                string upperValue = Solronix.CommonModuleHelper.ConvertCulturetToStanDard(textBox_kousaUp.Text, "KousaP1Up");
                string lowerValue = Solronix.CommonModuleHelper.ConvertCulturetToStanDard(textBox_kousaDn.Text, "KousaP1Dn");
                if (!checker.IsBigSmallNumber(upperValue, lowerValue))
                {
                    textBox_kousaUp.Focus();
                    CommonModule.DisplayError(this, ResourceModule.gErrMessage4, ResourceModule.gCaption1);
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 製品判定ビットを判定
        /// </summary>
        private bool IsTwoWayExits()
        {
            bool bAnsewr = false;
            Solronix.USB_ST_DATA itmData = null;
            int nIndex = combobox_SelectDevice.SelectedIndex;
            if (nIndex == -1)
                return bAnsewr;
            itmData = Solronix.CommonModuleHelper.GetUsbSTDataFromDevID(m_deviceInfo[nIndex].DeviceID);
            if (itmData != null && itmData.NewOldType == 2)
                bAnsewr = true;
            return bAnsewr;
        } 
        #endregion
		#region リソース文字列更新処理
		/// <summary>
		/// リソースから各コントロールテキストに文字列を適用させる
		/// </summary>
		/// <remarks></remarks>
		private void UpdateViewResourceString()
		{
			this.Text = ResourceModule.gToolSetting;
			OK_Button.Text = ResourceModule.gOKButton;
			Cancel_Button.Text = ResourceModule.gCancelButton;
            this.WpfOK_Button.SetProperty(ResourceModule.gOKButton);
            this.WpfCancel_Button.SetProperty(ResourceModule.gCancelButton);
            //XLSファイル設定
            combobox_XLDirection.Items[0] = ResourceModule.gXLDirectionRight;
			combobox_XLDirection.Items[1] = ResourceModule.gXLDirectionDown;

			listview_IndividualFSW.Columns[0].Text = ResourceModule.gDeviceNo;
			listview_IndividualFSW.Columns[1].Text = ResourceModule.gFunction;
            listview_IndividualFSW.Columns[2].Text = ResourceModule.gDeviceComPort;
			groupbox_XLFileSetting.Text = ResourceModule.gExcelSetting;
			button_SelectCellRange.SetProperty(ResourceModule.gSelectButton);
			label_CellOffset.Text = ResourceModule.gCellOffsetStep + " :";
			label_XlDirection.Text = ResourceModule.gMoveAfterReturnDirection + " :";
			label_CellRangeEnd.Text = ResourceModule.gCellEndPosition + " :";
			label_SheetName.Text = ResourceModule.gSheetname + " :";
			label_CellRangeStart.Text = ResourceModule.gCellStartPosition + " :";
			label_MasterBookName.Text = ResourceModule.gBookName + " :";
			label_CellRange.Text = ResourceModule.gCellRangeSpecify + " :";

			groupbox_CellSetting.Text = ResourceModule.gFootSwitchSetup;
			ColumnHeader1.Text = ResourceModule.gListItemToolNo;
			ColumnHeader2.Text = ResourceModule.gListItemFunction;
			ColumnHeader3.Text = ResourceModule.gListItemComPort;

			label_COMPortRes.Text = ResourceModule.gComPortNumber + " :";
			label_TypeRes.Text = ResourceModule.gToolType + " :";
			label_SerialNoRes.Text = ResourceModule.gToolSerialNo + " :";

			//デバイス設定
			groupbox_DeviceSetting.Text = ResourceModule.gUsage;

			radiobutton_Data.Text = ResourceModule.gMeasurementDataEntry;
			label_DeviceList.Text = ResourceModule.gSelectDevice + " :";
			radiobutton_String.Text = ResourceModule.gStringDataEntry;
			label_SelectFSW.Text = ResourceModule.gFSWSelect + " :";
			label_Comment.Text = ResourceModule.gComment + " :";
			Label_Channel.Text = ResourceModule.gUWaveTChannel + " :";
			label_KikiTitle.Text = ResourceModule.gKiki;
			label_ItnTitle.Text = ResourceModule.gInputTool;
			label_ModelRes.Text = ResourceModule.gModel + " :";
			label_CodeNoRes.Text = ResourceModule.gCode + " :";
			label_KikiSerialNoRes.Text = ResourceModule.gSerialNo + " :";

            //プリセット公差
            label_PreKousaTitle.Text = ResourceModule.gPresetKousaTitle;
            label_preset.Text = ResourceModule.gPreset;
            if (CommonModule.m_strCulture == "de-DE")
            {
                label_kousaUp.Text = ResourceModule.gKousaUpLimit2;
                label_kousaDn.Text = ResourceModule.gKousaDnLimit2;
            }
            else
            {
                label_kousaUp.Text = ResourceModule.gKousa + " " + ResourceModule.gKousaUpLimit;
                label_kousaDn.Text = ResourceModule.gKousa + " " + ResourceModule.gKousaDnLimit;
            }
		}
		#endregion

	}
}

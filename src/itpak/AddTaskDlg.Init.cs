using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;
namespace itpak
{
	public partial class AddTaskDlg : Form
	{
		private ToolTip m_sToolTipMsg = new ToolTip();
		private List<string> m_sDeviceType = new List<string>();
		private List<string> m_sDeviceSerial = new List<string>();
		private List<string> m_sDeviceName = new List<string>();
		private List<string> m_sDeviceComPort = new List<string>();

		/// <summary>
		/// Form events are wired before InitializeComponent. Control events are wired after it,
		/// because the control fields are only assigned inside it.
		/// </summary>
		public AddTaskDlg()
		{
			FormClosing += new FormClosingEventHandler(AddTaskDlg_FormClosing);
			Load += new EventHandler(AddTaskDlg_Load);
			Shown += new EventHandler(AddTaskDlg_Shown);
			InitializeComponent();
			button_KeyEmuDeviceFSWAdd.Click += new EventHandler(button_KeyEmuDeviceFSWAdd_Click);
			button_XLDeviceFSWAdd.Click += new EventHandler(button_XLDeviceFSWAdd_Click);
			combobox_VFKey_Skip.SelectedIndexChanged += new EventHandler(combobox_VFKey_Skip_SelectedIndexChanged);
			combobox_VFKey_Cancel.SelectedIndexChanged += new EventHandler(combobox_VFKey_Cancel_SelectedIndexChanged);
			combobox_VFKey_Query.SelectedIndexChanged += new EventHandler(combobox_VFKey_Query_SelectedIndexChanged);
			OK_Button.Click += new EventHandler(OK_Button_Click);
			Cancel_Button.Click += new EventHandler(Cancel_Button_Click);
			// The WPF OK/Cancel buttons take delegates instead of Click events. They call the same
			// handlers as the WinForms buttons.
			WpfOK_Button.g_clickDelegate = new itpak.WPFUserControl.WpfOkCancelButton.BtnDelegate(this.OK_Button_Click);
			WpfCancel_Button.g_clickDelegate = new itpak.WPFUserControl.WpfOkCancelButton.BtnDelegate(this.Cancel_Button_Click);
			WpfOK_Button.g_getFocusDelgate = new itpak.WPFUserControl.WpfOkCancelButton.BtnDelegate(this.GetForcus);
			WpfOK_Button.g_getLostFocusDelgate = new itpak.WPFUserControl.WpfOkCancelButton.BtnDelegate(this.LostForcus);
			WpfOK_Button.SetKeyName("OK");
			WpfCancel_Button.g_getFocusDelgate = new itpak.WPFUserControl.WpfOkCancelButton.BtnDelegate(this.GetForcus);
			WpfCancel_Button.g_getLostFocusDelgate = new itpak.WPFUserControl.WpfOkCancelButton.BtnDelegate(this.LostForcus);
			WpfCancel_Button.SetKeyName("CANCEL");
			button_XLDeviceFSWEdit.Click += new EventHandler(button_XLDeviceFSWEdit_Click);
			listview_XLFSW.SelectedIndexChanged += new EventHandler(listview_XLFSW_SelectedIndexChanged);
			button_XLDeviceFSWDelete.Click += new EventHandler(button_XLDeviceFSWDelete_Click);
			radiobutton_AssignRow.Click += new EventHandler(radiobutton_AssignRow_Click);
			radiobutton_AssignColumn.Click += new EventHandler(radiobutton_AssignColumn_Click);
			radiobutton_NoAssign.Click += new EventHandler(radiobutton_NoAssign_Click);
			button_XLDeviceEdit.Click += new EventHandler(button_XLDeviceEdit_Click);
			button_XLDeviceDelete.Click += new EventHandler(button_XLDeviceDelete_Click);
			button_XLDeviceAdd.Click += new EventHandler(button_XLDeviceAdd_Click);
			NumericUpDown_CellOffset.KeyPress += new KeyPressEventHandler(NumericUpDown_CellOffset_KeyPress);
			combobox_XLDirection.SelectedIndexChanged += new EventHandler(combobox_XLDirection_SelectedIndexChanged);
			textbox_MasterBookName.DragEnter += new DragEventHandler(textbox_MasterBookName_DragEnter);
			textbox_MasterBookName.DragDrop += new DragEventHandler(textbox_MasterBookName_DragDrop);
			combobox_SheetName.SelectedIndexChanged += new EventHandler(combobox_SheetName_SelectedIndexChanged);
			textbox_CellRangeEnd.TextChanged += new EventHandler(textbox_CellRangeEnd_TextChanged);
			textbox_CellRangeStart.TextChanged += new EventHandler(textbox_CellRangeStart_TextChanged);
			// The cell-range button is a WPF control and is wired through delegates, like the
			// OK/Cancel buttons.
			button_SelectCellRange.g_clickDelegate = new itpak.WPFUserControl.WpfCurveButton.BtnDelegate(this.button_SelectCellRange_Click);
			button_SelectCellRange.g_getFocusDelgate = new itpak.WPFUserControl.WpfCurveButton.BtnDelegate(this.GetForcus);
			button_SelectCellRange.g_getLostFocusDelgate = new itpak.WPFUserControl.WpfCurveButton.BtnDelegate(this.LostForcus);
			button_ExcelFileRef.Click += new EventHandler(button_ExcelFileRef_Click);
			button_KeyEmuDeviceFSWEdit.Click += new EventHandler(button_KeyEmuDeviceFSWEdit_Click);
			listview_KeyEmuFSW.SelectedIndexChanged += new EventHandler(listview_KeyEmuFSW_SelectedIndexChanged);
			button_KeyEmuDeviceFSWDelete.Click += new EventHandler(button_KeyEmuDeviceFSWDelete_Click);
			button_KeyEmuDeviceEdit.Click += new EventHandler(button_KeyEmuDeviceEdit_Click);
			button_KeyEmuDeviceDelete.Click += new EventHandler(button_KeyEmuDeviceDelete_Click);
			button_KeyEmuDeviceAdd.Click += new EventHandler(button_KeyEmuDeviceAdd_Click);
			CheckBox_DateTimeEnable.CheckedChanged += new EventHandler(CheckBox_DateTimeEnable_CheckedChanged);
			textbox_TaskName.TextChanged += new EventHandler(textbox_TaskName_TextChanged);
			// Edit and delete for individual devices are wired here. The SelectedIndexChanged
			// handler for listview_IndiviMesures is added further down.
			button_IndividualDeviceEdit.Click += new EventHandler(button_IndividualDeviceEdit_Click);
			button_IndividualDeviceDelete.Click += new EventHandler(button_IndividualDeviceDelete_Click);
			button_IndividualDeviceAdd.Click += new EventHandler(button_IndividualDeviceAdd_Click);
			listview_IndividualDevice.SelectedIndexChanged += new EventHandler(listview_IndividualDevice_SelectedIndexChanged);
			comboBox_TaskType.SelectedIndexChanged += new EventHandler(comboBox_TaskType_SelectedIndexChanged);
			NumericUpDown_CellOffset.TextChanged += new EventHandler(NumericUpDown_CellOffset_TextChanged);
			listview_XLDevices.SelectedIndexChanged += new EventHandler(listview_XLDevices_SelectedIndexChanged);
			listview_XLDevices.KeyDown += new KeyEventHandler(listview_XLDevices_KeyDown);
			listview_KeyEmuDevices.SelectedIndexChanged += new EventHandler(listview_KeyEmuDevices_SelectedIndexChanged);
			listview_KeyEmuDevices.PreviewKeyDown += new PreviewKeyDownEventHandler(listview_KeyEmuDevices_PreviewKeyDown);
			listview_XLMesures.SelectedIndexChanged += new EventHandler(listview_XLMesures_SelectedIndexChanged);
			listview_XLMesures.KeyDown += new KeyEventHandler(listview_XLMesures_KeyDown);
			// The measure lists get the same selection handlers as their device lists, which keep
			// both on one row index.
			listview_KeyMesures.SelectedIndexChanged += new EventHandler(listview_KeyEmuMesures_SelectedIndexChanged);
			// This list reuses the device list's PreviewKeyDown handler, so keys act the same in
			// both lists.
			listview_KeyMesures.PreviewKeyDown += new PreviewKeyDownEventHandler(listview_KeyEmuDevices_PreviewKeyDown);
			listview_IndiviMesures.SelectedIndexChanged += new EventHandler(listview_IndiviMesures_SelectedIndexChanged);

			// All eight views are owner-drawn. With OwnerDraw set, only the Draw* handlers paint
			// the headers, rows and cells, so each view needs all three.
			List<ListView> comViews = new List<ListView>();
			comViews.Add(listview_XLDevices);
			comViews.Add(listview_XLFSW);
			comViews.Add(listview_KeyEmuDevices);
			comViews.Add(listview_KeyEmuFSW);
			comViews.Add(listview_IndividualDevice);
			comViews.Add(listview_XLMesures);
			comViews.Add(listview_KeyMesures);
			comViews.Add(listview_IndiviMesures);
			foreach (ListView dstView in comViews)
			{
				dstView.OwnerDraw = true;
				dstView.DrawColumnHeader += Solronix.FormMainHelper.ComListview_DrawColumnHeaderEvent;
				dstView.DrawItem += Solronix.FormMainHelper.ComListview_DrawItem;
				dstView.DrawSubItem += Solronix.FormMainHelper.ComListview_DrawSubItem;
			}

			m_addTaskHelper = Solronix.AddTaskHelper.AddTaskHelperInstance;
		}

		/// <summary>
		/// The CommonModule lists are shared across the program. They are cleared on every load so
		/// nothing carries over from an earlier task.
		/// </summary>
		private void AddTaskDlg_Load(object sender, EventArgs e)
		{
			CommonModule.m_XLDeviceInfo.Clear();
			CommonModule.m_XLFSWInfo.Clear();
			CommonModule.m_KeyEmuDeviceInfo.Clear();
			CommonModule.m_KeyEmuFSWInfo.Clear();
			CommonModule.m_IndividualDeviceInfo.Clear();
			CommonModule.m_XLDateTimeDeviceInfo.Clear();

			// Details view is required for the columns added in SetControlItem to show.
			// FullRowSelect lets a click anywhere on a row select it.
			listview_XLDevices.View = View.Details;
			listview_KeyEmuDevices.View = View.Details;
			listview_IndividualDevice.View = View.Details;
			listview_XLFSW.View = View.Details;
			listview_KeyEmuFSW.View = View.Details;
			listview_XLDevices.FullRowSelect = true;
			listview_KeyEmuDevices.FullRowSelect = true;
			listview_IndividualDevice.FullRowSelect = true;
			listview_XLFSW.FullRowSelect = true;
			listview_KeyEmuFSW.FullRowSelect = true;
			listview_XLMesures.View = View.Details;
			listview_XLMesures.FullRowSelect = true;
			listview_KeyMesures.View = View.Details;
			listview_KeyMesures.FullRowSelect = true;
			listview_IndiviMesures.View = View.Details;
			listview_IndiviMesures.FullRowSelect = true;

			// The combo boxes and columns are filled on every load. The reset for a new task
			// happens later, in Shown.
			SetControlItem();

		}

		/// <summary>
		/// The order in which items are added sets the meaning of each index. Task type 0/1/2 is
		/// sequential, batch and individual, and direction 0/1 is right and down.
		/// </summary>
		private void SetControlItem()
		{
			//DataTaskType
			this.m_nTaskType = 0;
			this.comboBox_TaskType.Items.Clear();
			this.comboBox_TaskType.Items.Add(ResourceModule.gSequential);
			this.comboBox_TaskType.Items.Add(ResourceModule.gBatch);
			this.comboBox_TaskType.Items.Add(ResourceModule.gIndividual);

			//XLDirection
			this.m_nXLDirection = 0;
			this.combobox_XLDirection.Items.Clear();
			this.combobox_XLDirection.Items.Add(ResourceModule.gXLDirectionRight);
			this.combobox_XLDirection.Items.Add(ResourceModule.gXLDirectionDown);
			// Index 0 and 1 match the CellDirection values 0 and 1 used in
			// UpdateViewIndividualDeviceInfo.
			this.combobox_XLDirection.SelectedIndex = 0;

			//DataAssign
			this.m_nDataAssign = 1;
			this.radiobutton_NoAssign.Text = ResourceModule.gDataAssignNone;
			this.radiobutton_AssignColumn.Text = ResourceModule.gDataAssignColumns;
			this.radiobutton_AssignRow.Text = ResourceModule.gDataAssignRows;
			// The checked radio button matches m_nDataAssign = 1 set above.
			this.radiobutton_AssignColumn.Checked = true;

			//XLDevice
			this.listview_XLDevices.Clear();
			// ListView.Clear removes columns as well as items, so the columns are added again on
			// each load without duplicates.
			this.listview_XLDevices.Columns.Add(ResourceModule.gDeviceNo, 130, HorizontalAlignment.Left);
			this.listview_XLDevices.Columns.Add(ResourceModule.gDeviceAssignRule, 110, HorizontalAlignment.Center);
			this.listview_XLDevices.Columns.Add(ResourceModule.gDeviceComPort, 101, HorizontalAlignment.Center);

			//XLMesures
			List<ListView> dstViews = new List<ListView>();
			// The three measure lists share the same four columns.
			dstViews.Add(listview_XLMesures);
			dstViews.Add(listview_KeyMesures);
			dstViews.Add(listview_IndiviMesures);
			foreach (ListView dstView in dstViews)
			{
				// Clear is needed here, not Items.Clear, or each load would append another set of
				// four columns.
				dstView.Clear();
				dstView.Columns.Add(ResourceModule.gUserMngNo, 130, HorizontalAlignment.Left);
				dstView.Columns.Add(ResourceModule.gModel, 110, HorizontalAlignment.Center);
				dstView.Columns.Add(ResourceModule.gCode, 101, HorizontalAlignment.Center);
				dstView.Columns.Add(ResourceModule.gSerialNo, 101, HorizontalAlignment.Center);
			}

			//KeyEmuControlCode
			this.combobox_KeyEmuControlCode.Items.Clear();
			this.combobox_KeyEmuControlCode.Items.Add(ResourceModule.gKeyEmuContorlCodeNone);
			this.combobox_KeyEmuControlCode.Items.Add(ResourceModule.gKeyEmuContorlCodeEnter);
			this.combobox_KeyEmuControlCode.Items.Add(ResourceModule.gKeyEmuContorlCodeUp);
			this.combobox_KeyEmuControlCode.Items.Add(ResourceModule.gKeyEmuContorlCodeDown);
			this.combobox_KeyEmuControlCode.Items.Add(ResourceModule.gKeyEmuContorlCodeRight);
			this.combobox_KeyEmuControlCode.Items.Add(ResourceModule.gKeyEmuContorlCodeLeft);
			this.combobox_KeyEmuControlCode.Items.Add(ResourceModule.gKeyEmuContorlCodeTab);
			// Index 1 (Enter) is the default control code.
			this.combobox_KeyEmuControlCode.SelectedIndex = 1;

			//KeyEmuDataFormat
			this.combobox_KeyEmuDataFormat.Items.Clear();
			this.combobox_KeyEmuDataFormat.Items.Add(ResourceModule.gKeyEmuDataFormatValue);
			this.combobox_KeyEmuDataFormat.Items.Add(ResourceModule.gKeyEmuDataFormatRaw);
			// The third format is the COM port number plus the raw data.
			this.combobox_KeyEmuDataFormat.Items.Add(ResourceModule.gComPortNumber + "+" + ResourceModule.gKeyEmuDataFormatRaw);
			this.combobox_KeyEmuDataFormat.SelectedIndex = 0;

			//DateTime
			this.ComboBox_DateTimeType.Items.Clear();
			this.ComboBox_DateTimeType.Items.Add(ResourceModule.gDateAndTime);
			this.ComboBox_DateTimeType.Items.Add(ResourceModule.gDate);
			this.ComboBox_DateTimeType.Items.Add(ResourceModule.gTime);
			this.ComboBox_DateTimeType.SelectedIndex = 0;

			this.combobox_DateTimeSeparator.Items.Clear();
			this.combobox_DateTimeSeparator.Items.Add(ResourceModule.gSpace);
			// The tab separator reuses the Tab text of the control-code list.
			this.combobox_DateTimeSeparator.Items.Add(ResourceModule.gKeyEmuContorlCodeTab);
			this.combobox_DateTimeSeparator.Items.Add(ResourceModule.gCommma);
			this.combobox_DateTimeSeparator.Items.Add(ResourceModule.gSemicolon);
			this.combobox_DateTimeSeparator.SelectedIndex = 0;

			this.label_DataFormatDetail.Text = "";
			this.listview_KeyEmuDevices.Clear();
			this.listview_KeyEmuDevices.Columns.Add(ResourceModule.gDeviceNo, 130, HorizontalAlignment.Left);
			this.listview_KeyEmuDevices.Columns.Add(ResourceModule.gDeviceComPort, 211, HorizontalAlignment.Center);

			//CellOffset
			this.NumericUpDown_CellOffset.Value = 1;

			//IndividualDevice
			this.listview_IndividualDevice.Clear();
			this.listview_IndividualDevice.Columns.Add(ResourceModule.gDeviceNo, 130, HorizontalAlignment.Left);
			this.listview_IndividualDevice.Columns.Add(ResourceModule.gBookName, 200, HorizontalAlignment.Left);
			this.listview_IndividualDevice.Columns.Add(ResourceModule.gSheetname, 120, HorizontalAlignment.Center);
			this.listview_IndividualDevice.Columns.Add(ResourceModule.gRange, 110, HorizontalAlignment.Center);
			this.listview_IndividualDevice.Columns.Add(ResourceModule.gDirection, 90, HorizontalAlignment.Center);
			this.listview_IndividualDevice.Columns.Add(ResourceModule.gCellOffsetStep, 100, HorizontalAlignment.Center);

			//XLFSW
			this.listview_XLFSW.Clear();
			this.listview_XLFSW.Columns.Add(ResourceModule.gDeviceNo, 130, HorizontalAlignment.Left);
			this.listview_XLFSW.Columns.Add(ResourceModule.gFunction, 110, HorizontalAlignment.Center);
			this.listview_XLFSW.Columns.Add(ResourceModule.gDeviceComPort, 101, HorizontalAlignment.Center);

			//KeyEmuFSW
			this.listview_KeyEmuFSW.Clear();
			this.listview_KeyEmuFSW.Columns.Add(ResourceModule.gDeviceNo, 130, HorizontalAlignment.Left);
			this.listview_KeyEmuFSW.Columns.Add(ResourceModule.gFunction, 110, HorizontalAlignment.Center);
			this.listview_KeyEmuFSW.Columns.Add(ResourceModule.gDeviceComPort, 101, HorizontalAlignment.Center);

			//IndividualFSW
			this.listview_IndividualFSW.Clear();
			this.listview_IndividualFSW.Columns.Add(ResourceModule.gDeviceNo, 130, HorizontalAlignment.Left);
			this.listview_IndividualFSW.Columns.Add(ResourceModule.gFunction, 110, HorizontalAlignment.Center);
			this.listview_IndividualFSW.Columns.Add(ResourceModule.gDeviceComPort, 101, HorizontalAlignment.Center);

			//FswVFKeyRef
			this.m_nVFKeyUsed = new bool[9];
			// m_nVFKeyUsed has 9 slots. Index 0 is the "-" entry and 1 to 8 are F1 to F8, so a
			// combo index maps straight to a slot.
			this.m_nVFKeyUsed[0] = false;
			this.combobox_VFKey_Query.Items.Clear();
			this.combobox_VFKey_Cancel.Items.Clear();
			this.combobox_VFKey_Skip.Items.Clear();
			this.combobox_VFKey_Query.Items.Add("-");
			this.combobox_VFKey_Cancel.Items.Add("-");
			this.combobox_VFKey_Skip.Items.Add("-");
			this.combobox_VFKey_Query_KeyEmu.Items.Clear();
			this.combobox_VFKey_Query_KeyEmu.Items.Add("-");
			// "-" takes item 0, so item i is the key "F" + i, e.g. i = 3 gives "F3".
			for (int i = 1; i <= 8; i++)
			{
				this.m_nVFKeyUsed[i] = false;
				string sFKEy = "F" + Conversions.ToString(i);
				this.combobox_VFKey_Query.Items.Add(sFKEy);
				this.combobox_VFKey_Cancel.Items.Add(sFKEy);
				this.combobox_VFKey_Skip.Items.Add(sFKEy);
				this.combobox_VFKey_Query_KeyEmu.Items.Add(sFKEy);
			}
			// The VFKey handlers are wired in the constructor before Load runs. Setting
			// SelectedIndex here can therefore raise their SelectedIndexChanged.
			this.combobox_VFKey_Query.SelectedIndex = 0;
			this.combobox_VFKey_Cancel.SelectedIndex = 0;
			this.combobox_VFKey_Skip.SelectedIndex = 0;

			this.combobox_VFKey_Query_KeyEmu.SelectedIndex = 0;

			this.SetOKCancelBtnColor(true, false);
		}

		/// <summary>
		/// Runs once the form is visible. The UI culture is applied and the port info refreshed
		/// before the mode-specific setup reads device state.
		/// </summary>
		private void AddTaskDlg_Shown(object sender, EventArgs e)
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddTaskDlg));
			CommonModule.FormMain.UpdateControlCultureUI(this, resources);
			UpdateViewResourceString();

			//ポート情報を更新する
			CommonModule.PrepareComPortInfo();

			// Mode 0 adds and mode 1 edits. Any other value runs neither setup and leaves the
			// title unchanged.
			switch (this.m_nDialogMode)
			{
				case 0:
					this.Text = ResourceModule.gAddRecipe;
					InitAddTaskDlgControls();
					break;

				case 1:
					this.Text = ResourceModule.gEditRecipe;
					InitEditTaskDlgControls(this.m_nEditTaskIndex);
					break;
			}

			// This flag suppresses the XL list selection handlers during a row move. It is cleared
			// here so they run normally.
			this.m_bReplaceDeviceListEnable = false;

			UpdateTaskProcessPanel();
			EnableProcedureConfig();

			// Same TopMost toggle as elsewhere: it brings the dialog to the front and then drops
			// always-on-top.
			this.TopMost = true;
			this.Activate();
			this.TopMost = false;
		}

		private void InitAddTaskDlgControls()
		{
			//Task Name
			this.textbox_TaskName.Text = "";

			//DataTaskType
			this.m_nTaskType = 0;
			// This rebuilds the task-type list that SetControlItem filled with three items.
			this.comboBox_TaskType.Items.Clear();
			this.comboBox_TaskType.Items.Add(ResourceModule.gSequential);
			this.comboBox_TaskType.Items.Add(ResourceModule.gBatch);
			// Individual is offered only when m_GroupNameList is empty; otherwise only Sequential
			// and Batch are listed.
			if (CommonModule.m_GroupNameList.Length == 0)
			{
				this.comboBox_TaskType.Items.Add(ResourceModule.gIndividual);
			}

			UpdateTaskProcessPanel();
			//Transfer Device Setting
			this.textbox_MasterBookName.Text = "";
			this.m_sToolTipMsg.SetToolTip(this.textbox_MasterBookName, "");
			this.combobox_SheetName.Enabled = false;
			this.combobox_SheetName.Items.Clear();
			this.textbox_CellRangeStart.Text = "";
			this.textbox_CellRangeEnd.Text = "";
			this.combobox_XLDirection.SelectedIndex = 0;
			this.m_nDataAssign = 1;
			this.radiobutton_NoAssign.Checked = false;
			this.radiobutton_AssignColumn.Checked = true;
			this.radiobutton_AssignRow.Checked = false;
			this.listview_XLDevices.Items.Clear();
			this.listview_XLMesures.Items.Clear();
			this.listview_KeyMesures.Items.Clear();
			this.listview_IndiviMesures.Items.Clear();
			this.listview_XLFSW.Items.Clear();
			this.combobox_KeyEmuControlCode.SelectedIndex = 1;
			this.combobox_KeyEmuDataFormat.SelectedIndex = 0;

			//DateTime
			this.ComboBox_DateTimeType.SelectedIndex = 0;
			this.ComboBox_DateTimeType.Enabled = false;
			this.CheckBox_DateTimeEnable.Checked = false;
			this.label_DateTimeSeparator.Enabled = false;
			this.combobox_DateTimeSeparator.Enabled = false;
			this.label_DataFormatDetail.Text = "";
			this.listview_KeyEmuDevices.Items.Clear();
			this.listview_KeyEmuFSW.Items.Clear();
			this.listview_IndividualDevice.Items.Clear();
			this.listview_IndividualFSW.Items.Clear();
			this.NumericUpDown_CellOffset.Value = 1;

			// The shared lists are cleared again here, as in Load, so an added task starts with no
			// devices.
			CommonModule.m_XLDeviceInfo.Clear();
			CommonModule.m_XLFSWInfo.Clear();
			CommonModule.m_KeyEmuDeviceInfo.Clear();
			CommonModule.m_KeyEmuFSWInfo.Clear();
			CommonModule.m_IndividualDeviceInfo.Clear();
			CommonModule.m_XLDateTimeDeviceInfo.Clear();

			//Delete Button
			this.button_XLDeviceDelete.Enabled = false;
			this.button_KeyEmuDeviceDelete.Enabled = false;
			this.button_IndividualDeviceDelete.Enabled = false;
			this.button_XLDeviceFSWDelete.Enabled = false;
			this.button_KeyEmuDeviceFSWDelete.Enabled = false;

			//XL/KeyEmu Device Edit Button
			this.button_XLDeviceEdit.Enabled = false;
			this.button_KeyEmuDeviceEdit.Enabled = false;
			this.button_IndividualDeviceEdit.Enabled = false;

			//FSW Edit Button
			this.button_XLDeviceFSWEdit.Enabled = false;
			this.button_KeyEmuDeviceFSWEdit.Enabled = false;

			//Cell Range Button
			this.button_SelectCellRange.Enabled = false;
			// The WPF button and its host are both disabled.
			this.EleHostButton_SelectCellRange.Enabled = false;

			//Procedure FSW設定
			this.combobox_VFKey_Query.SelectedIndex = 0;
			this.combobox_VFKey_Cancel.SelectedIndex = 0;
			this.combobox_VFKey_Skip.SelectedIndex = 0;
			this.combobox_VFKey_Query_KeyEmu.SelectedIndex = 0;

			//各デバイス設定有無
			EnableControlNoAssignSelected(true);
		}
	}
}

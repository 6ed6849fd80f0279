/*
 * Sets up a dialog that chooses where a task's input comes from: a measuring device taken from the
 * free COM port tables, typed string input, or a date/time source built from devices already
 * placed on the worksheet. The constructor wires the WinForms and WPF button handlers and captures
 * the layout geometry. Load resets the lists and columns. Shown localizes the controls, then
 * either loads an existing setting or builds a fresh one, and passes the result to the shared
 * AddTaskHelper. InitDeviceSettingdlgControl fills the device and date/time combo boxes from
 * CommonModule state and enables only the choices that are available.
 */
using WPF = System.Windows;
using System.Management;
using System.IO.Ports;
using WPFUserControl = itpak.WPFUserControl;
using System;
using System.Collections.Generic;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Windows.Forms;

namespace itpak
{
	public partial class AssignDevicedlg : System.Windows.Forms.Form
	{
		#region Define
		/// <summary>
		/// Holds one entry per enabled, unused port, gathered from the IT, UWAVER and DP1 port
		/// arrays in that order. The device combo box shows these IDs, with duplicates removed.
		/// </summary>
		private List<CommonModule.USBIT_DATA> m_deviceInfo = new List<CommonModule.USBIT_DATA>();
		/// <summary>
		/// Holds the date/time source candidates. With m_nTaskType 0, each entry adds one combo
		/// item. Otherwise an entry whose display text is already listed is still stored here but
		/// gets no new item.
		/// </summary>
		private List<CommonModule.DATETIME_DEVICEDATA> m_dateTimeDeviceInfo = new List<CommonModule.DATETIME_DEVICEDATA>();
		/// <summary>
		/// Holds the worksheet entries that already have DeviceType 0x63. They are used to keep
		/// sources that an existing date/time assignment already references out of the candidate
		/// list.
		/// </summary>
		private List<CommonModule.DATETIME_DEVICEDATA> m_tempDateTimeDeviceInfo = new List<CommonModule.DATETIME_DEVICEDATA>();
		
		private int m_dataTimeSize = 70;
		
		#endregion
		
		
		#region Constructor
		
		public AssignDevicedlg() : base()
		{
			// Load and Shown are hooked before InitializeComponent. Control events are hooked
			// after it, because the controls exist only once it has run.
			Load += AddDeviceSettingdlg_Load;
			Shown += AddDeviceSettingdlg_Shown;
			
			InitializeComponent();

			Cancel_Button.Click += Cancel_Button_Click;
			OK_Button.Click += OK_Button_Click;
			
			// The WPF buttons take their handlers through delegate fields rather than events, so
			// the same OK and Cancel handlers serve both the WinForms and the WPF buttons.
			WpfOK_Button.g_clickDelegate = OK_Button_Click;
			WpfCancel_Button.g_clickDelegate = Cancel_Button_Click;
			WpfOK_Button.g_getFocusDelgate = GetForcus;
			WpfOK_Button.g_getLostFocusDelgate = LostForcus;
			WpfOK_Button.SetKeyName("OK");
			WpfCancel_Button.g_getFocusDelgate = GetForcus;
			WpfCancel_Button.g_getLostFocusDelgate = LostForcus;
			WpfCancel_Button.SetKeyName("CANCEL");
			
			button_CellRangeSelect.g_clickDelegate = button_CellRangeSelect_Click;
			button_CellRangeSelect.g_getFocusDelgate = GetForcus;
			button_CellRangeSelect.g_getLostFocusDelgate = LostForcus;
			
			combobox_DeviceList.SelectedIndexChanged += combobox_DeviceList_SelectedIndexChanged;
			textbox_AssignStart.TextChanged += textbox_AssignStart_TextChanged;
			textbox_AssignEnd.TextChanged += textbox_AssignEnd_TextChanged;
			comboBox_UWaveTChannelList.SelectedIndexChanged += combobox_UWAVEChannelList_SelectedIndexChanged;
			
			button_EditFSWInput.Click += button_EditFSWInput_Click;
			button_DeleteFSWInput.Click += button_DeleteFSWInput_Click;
			listview_FSWInputFunction.SelectedIndexChanged += listview_FSWInputFunction_SelectedIndexChanged;
			button_AddFSWInput.Click += button_AddFSWInput_Click;
			
			radiobutton_DateTime.Click += radiobutton_DateTime_Click;
			radiobutton_String.Click += radiobutton_String_Click;
			radiobutton_Data.Click += radiobutton_Data_Click;

			// OwnerDraw must be true, or the list view never raises the DrawColumnHeader, DrawItem
			// and DrawSubItem events wired below.
			listview_FSWInputFunction.OwnerDraw = true;
			listview_FSWInputFunction.DrawColumnHeader += Solronix.FormMainHelper.ComListview_DrawColumnHeaderEvent;
			listview_FSWInputFunction.DrawItem += Solronix.FormMainHelper.ComListview_DrawItem;
			listview_FSWInputFunction.DrawSubItem += Solronix.FormMainHelper.ComListview_DrawSubItem;

			// Captures the design-time heights and top positions while the form still has its
			// original layout, so later resizing can start from these values.
			m_height = Height;
			m_top = groupbox_ExcelCellSetting.Top;
			m_groupbox_ExcelCellSettingHeight = groupbox_ExcelCellSetting.Height;
			m_groupbox_DeviceSettingTop = groupbox_DeviceSetting.Top;
			m_groupbox_DeviceSettingHeight = groupbox_DeviceSetting.Height;
			m_groupbox_SelectedDeviceInfoTop = groupbox_SelectedDeviceInfo.Top;
			m_ok_ButtonTop = EleHostOK_Button.Top;
			m_cancel_ButtonTop = EleHostCancek_Button.Top;
			m_LineLabelTop = LineLabel.Top;
			m_PanelKikiTop = PanalItnInfo.Top;
			m_PanelLeftHeight = PanalLeft.Height;
			m_LineLabal2Top = LineLabal2.Top;
			// Registers this dialog with the shared helper instance, which Shown later fills
			// through SetAssignDevParam.
			m_addTaskHelper = Solronix.AddTaskHelper.AddTaskHelperInstance;
			m_addTaskHelper.m_assignDevicedlg = this;
		}
		
		#endregion
		
		#region Private Method
		private void AddDeviceSettingdlg_Load(System.Object eventSender, System.EventArgs eventArgs)
		{
			combobox_DeviceList.Items.Clear();
			combobox_DateTimeDevice.Items.Clear();
			
			listview_FSWInputFunction.View = View.Details;
			listview_FSWInputFunction.FullRowSelect = true;
			
			// ListView.Clear removes the columns as well as the items, so the two columns are
			// added again on every load.
			listview_FSWInputFunction.Clear();
			listview_FSWInputFunction.Columns.Add(ResourceModule.gDeviceNo, 105, HorizontalAlignment.Left);
			listview_FSWInputFunction.Columns.Add(ResourceModule.gInputText, 400, HorizontalAlignment.Center);
			
			m_deviceInfo.Clear();
			m_dateTimeDeviceInfo.Clear();
			m_tempDateTimeDeviceInfo.Clear();
			
			// Resets the drive mode and the UWaveT check flag so that values from an earlier use
			// of the dialog do not carry over.
			m_nUWaveTDriveMode = 0;
			m_bCheckUWaveT = false;
			
			SetOKCancelBtnColor(true, false);
		}
		
		private void AddDeviceSettingdlg_Shown(System.Object eventSender, System.EventArgs eventArgs)
		{
			System.ComponentModel.ComponentResourceManager w_resources = new System.ComponentModel.ComponentResourceManager(typeof(AssignDevicedlg));
			
			CommonModule.FormMain.UpdateControlCultureUI(this, w_resources);
			
			// The handler stays detached while Init or Edit set SelectedIndex in code, so filling
			// the list does not trigger the user-selection logic. It is re-attached at the end.
			combobox_DeviceList.SelectedIndexChanged -= combobox_DeviceList_SelectedIndexChanged;
			
			m_bCheckUWaveT = false;
			// In edit mode the helper receives the parameters only when m_devChange is set. A new
			// setting always passes them.
			if (m_bDataEdit)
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
			
			Activate();
			combobox_DeviceList.SelectedIndexChanged += combobox_DeviceList_SelectedIndexChanged;
		}
		
		/// <summary>
		/// Rebuilds every control from the CommonModule state for a new assignment. It clears the
		/// lists, collects the free devices, selects defaults according to m_bITNEnable and
		/// m_bFSWEnable, and, when m_nTaskProcess is 0, sets up the range boxes and the date/time
		/// candidates.
		/// </summary>
		private void InitDeviceSettingdlgControl()
		{
			
			combobox_DeviceList.Items.Clear();
			combobox_DateTimeDevice.Items.Clear();
			
			listview_FSWInputFunction.Items.Clear();
			// The module-level m_FSWInputFunctionInfo list is cleared together with the list view
			// so the two stay in step.
			CommonModule.m_FSWInputFunctionInfo.Clear();
			
			m_deviceInfo.Clear();
			m_dateTimeDeviceInfo.Clear();
			m_tempDateTimeDeviceInfo.Clear();
			
			PrepareSetInfoClear();
			
			PrepareSetInfoEnable(false);
			
			int w_i = 0;
			
			CommonModule.USBIT_DATA w_USBIT_DATA;
			string w_sDeviceID = "";
			
			object w_Index = null;
			
			// UBound returns the last index, so the loop bound is inclusive. For example, a
			// 4-element array gives 3 and the loop visits indices 0 to 3.
			int w_ITComPortArrayMax = Information.UBound(CommonModule.m_sITComPortArray, 1);
			for (w_i = 0; w_i <= w_ITComPortArrayMax; w_i++)
			{
				// Ports that are disabled or flagged Used are left out of the selectable devices.
				if (CommonModule.m_sITComPortArray[w_i].Enabled && (CommonModule.m_sITComPortArray[w_i].Used == false))
				{
					w_USBIT_DATA = new CommonModule.USBIT_DATA();
					w_USBIT_DATA.DeviceID = CommonModule.m_sITComPortArray[w_i].DeviceID;
					w_USBIT_DATA.SerialNo = CommonModule.m_sITComPortArray[w_i].SerialNo;
					w_USBIT_DATA.Type = CommonModule.m_sITComPortArray[w_i].Type;
					w_USBIT_DATA.ComPort = CommonModule.m_sITComPortArray[w_i].ComPort;
					w_USBIT_DATA.GroupID = CommonModule.m_sITComPortArray[w_i].GroupID;
					w_USBIT_DATA.Enabled = CommonModule.m_sITComPortArray[w_i].Enabled;
					m_deviceInfo.Add(w_USBIT_DATA);
				}
				
			}
			
			int w_UWAVERComPortArrayMax = Information.UBound(CommonModule.m_sUWAVERComPortArray, 1);
			for (w_i = 0; w_i <= w_UWAVERComPortArrayMax; w_i++)
			{
				if (CommonModule.m_sUWAVERComPortArray[w_i].Enabled && (CommonModule.m_sUWAVERComPortArray[w_i].Used == false))
				{
					w_USBIT_DATA = new CommonModule.USBIT_DATA();
					w_USBIT_DATA.DeviceID = CommonModule.m_sUWAVERComPortArray[w_i].DeviceID;
					w_USBIT_DATA.SerialNo = CommonModule.m_sUWAVERComPortArray[w_i].SerialNo;
					w_USBIT_DATA.Type = CommonModule.m_sUWAVERComPortArray[w_i].Type;
					w_USBIT_DATA.ComPort = CommonModule.m_sUWAVERComPortArray[w_i].ComPort;
					w_USBIT_DATA.GroupID = CommonModule.m_sUWAVERComPortArray[w_i].GroupID;
					w_USBIT_DATA.Enabled = CommonModule.m_sUWAVERComPortArray[w_i].Enabled;
					m_deviceInfo.Add(w_USBIT_DATA);
				}
			}
			
			int w_DP1ComPortArrayMax = Information.UBound(CommonModule.m_sDP1ComPortArray, 1);
			for (w_i = 0; w_i <= w_DP1ComPortArrayMax; w_i++)
			{
				if (CommonModule.m_sDP1ComPortArray[w_i].Enabled && (CommonModule.m_sDP1ComPortArray[w_i].Used == false))
				{
					w_USBIT_DATA = new CommonModule.USBIT_DATA();
					w_USBIT_DATA.DeviceID = CommonModule.m_sDP1ComPortArray[w_i].DeviceID;
					w_USBIT_DATA.SerialNo = CommonModule.m_sDP1ComPortArray[w_i].SerialNo;
					w_USBIT_DATA.Type = CommonModule.m_sDP1ComPortArray[w_i].Type;
					w_USBIT_DATA.ComPort = CommonModule.m_sDP1ComPortArray[w_i].ComPort;
					w_USBIT_DATA.GroupID = CommonModule.m_sDP1ComPortArray[w_i].GroupID;
					w_USBIT_DATA.Enabled = CommonModule.m_sDP1ComPortArray[w_i].Enabled;
					m_deviceInfo.Add(w_USBIT_DATA);
				}
				
			}
			
			// FindStringExact keeps each ID in the combo box once. If two ports share an ID,
			// m_deviceInfo holds more entries than the combo box has items.
			int w_m_deviceInfoCnt = m_deviceInfo.Count - 1;
			for (w_i = 0; w_i <= w_m_deviceInfoCnt; w_i++)
			{
				w_sDeviceID = m_deviceInfo[w_i].DeviceID;
				if (combobox_DeviceList.FindStringExact(w_sDeviceID) == - 1)
				{
					combobox_DeviceList.Items.Add(w_sDeviceID);
				}
			}
			
			// Every input choice is disabled here first. The branches below enable only the ones
			// the current flags allow.
			radiobutton_Data.Enabled = false;
			
			label_DeviceList.Enabled = false;
			combobox_DeviceList.Enabled = false;
			
			Label_Channel.Enabled = false;
			comboBox_UWaveTChannelList.Enabled = false;
			label_UWaveTDeviceID.Enabled = false;
			
			radiobutton_String.Enabled = false;
			button_AddFSWInput.Enabled = false;
			button_DeleteFSWInput.Enabled = false;
			button_EditFSWInput.Enabled = false;
			listview_FSWInputFunction.Enabled = false;
			
			string w_sComPortNumber = string.Empty;
			
			// Setting index 0 requires the channel list to already contain at least one item.
			comboBox_UWaveTChannelList.SelectedIndex = 0;
			
			label_UWaveTDeviceID.Text = "";
			
			UpdateViewResourceString();
			
			Label_Channel.Enabled = false;
			comboBox_UWaveTChannelList.Enabled = false;
			label_UWaveTDeviceID.Enabled = false;
			
			// When ITN is enabled and at least one device exists, the first device becomes the
			// default Data source.
			if (m_bITNEnable == true)
			{
				if (combobox_DeviceList.Items.Count > 0)
				{
					// The first device's ID was the first item added to the combo box, so this
					// lookup returns 0 and the same index also addresses m_deviceInfo.
					w_Index = combobox_DeviceList.FindStringExact(m_deviceInfo[0].DeviceID);
					
					combobox_DeviceList.SelectedIndex = (int) w_Index;
					
					label_SerialNo.Text = m_deviceInfo[(int) w_Index].SerialNo;
					label_Type.Text = m_deviceInfo[(int) w_Index].Type;
					label_COMPort.Text = m_deviceInfo[(int) w_Index].ComPort;
					
					SetMeasureListInfo(label_COMPort.Text, true);
					w_sComPortNumber = label_COMPort.Text;
					
					// The type string maps to the data device code: "UWR" gives 0x0A, "DP1" gives
					// 0x14 and anything else gives 0x0. Only UWR enables the channel controls.
					if ((m_deviceInfo[(int) w_Index].Type ?? "") == "UWR")
					{
						Refresh();
						
						Label_Channel.Enabled = true;
						comboBox_UWaveTChannelList.Enabled = true;
						label_UWaveTDeviceID.Enabled = true;
						
						m_nDataDeviceType = 0x0A;
					}
					else if ((m_deviceInfo[(int) w_Index].Type ?? "") == "DP1")
					{
						Refresh();
						
						Label_Channel.Enabled = false;
						comboBox_UWaveTChannelList.Enabled = false;
						label_UWaveTDeviceID.Enabled = false;
						
						m_nDataDeviceType = 0x14;
					}
					else
					{
						
						Label_Channel.Enabled = false;
						comboBox_UWaveTChannelList.Enabled = false;
						label_UWaveTDeviceID.Enabled = false;
						
						m_nDataDeviceType = 0x0;
					}
					
					radiobutton_Data.Enabled = true;
					radiobutton_Data.Checked = true;
					label_DeviceList.Enabled = true;
					combobox_DeviceList.Enabled = true;
				}
				// The String choice stays unchecked here because Data is already checked, and its
				// list view stays disabled.
				if (m_bFSWEnable == true)
				{
					radiobutton_String.Enabled = true;
					radiobutton_String.Checked = false;
					listview_FSWInputFunction.Enabled = false;
				}
				else
				{
					radiobutton_String.Enabled = false;
					radiobutton_String.Checked = false;
					button_AddFSWInput.Enabled = false;
					button_DeleteFSWInput.Enabled = false;
					button_EditFSWInput.Enabled = false;
					listview_FSWInputFunction.Enabled = false;
				}
				
			}
			else if (m_bFSWEnable == true)
			{
				label_SerialNo.Text = "";
				label_Type.Text = "";
				label_COMPort.Text = "";
				
				SetMeasureListInfo(null, false);
				
				m_nDataDeviceType = 0x01;
				
				radiobutton_Data.Enabled = false;
				radiobutton_Data.Checked = false;
				label_DeviceList.Enabled = false;
				combobox_DeviceList.Enabled = false;
				
				radiobutton_String.Enabled = true;
				radiobutton_String.Checked = true;
				button_AddFSWInput.Enabled = true;
				button_DeleteFSWInput.Enabled = false;
				button_EditFSWInput.Enabled = false;
				listview_FSWInputFunction.Enabled = true;
				
				radiobutton_DateTime.Enabled = false;
				radiobutton_DateTime.Checked = false;
				label_DateTimeDevice.Enabled = false;
				combobox_DateTimeDevice.Enabled = false;
			}
			
			// Process 0 sets up the range boxes and the date/time candidates. Process 1 only
			// resizes the dialog.
			if (CommonModule.m_nTaskProcess == 0)
			{
				// An m_nDataAssign of 0 uses the smaller ResizeDlg layout. Column or row
				// assignment uses ResizeInitDlg.
				if (m_nDataAssign == 0)
				{
					ResizeDlg();
				}
				else
				{
					ResizeInitDlg();
				}
				
				// Both range boxes are enabled and emptied first. The "none" case below disables
				// them again.
				textbox_AssignStart.Enabled = true;
				textbox_AssignEnd.Enabled = true;
				textbox_AssignStart.Text = "";
				textbox_AssignEnd.Text = "";
				
				// An m_nDataAssign of 0 shows gDataAssignNone and locks the range boxes, 1 shows
				// gDataAssignColumns, and 2 shows gDataAssignRows.
				if (m_nDataAssign == 0)
				{
					label_DataAssign.Text = ResourceModule.gDataAssignNone;
					textbox_AssignStart.Enabled = false;
					textbox_AssignEnd.Enabled = false;
				}
				else if (m_nDataAssign == 1)
				{
					label_DataAssign.Text = ResourceModule.gDataAssignColumns;
				}
				else if (m_nDataAssign == 2)
				{
					label_DataAssign.Text = ResourceModule.gDataAssignRows;
				}
				
				if (m_nDataAssign == 0)
				{
					button_CellRangeSelect.Enabled = false;
					EleHostButton_CellRangeSelect.Enabled = false;
				}
				else
				{
					// Range picking is possible only when a data assignment exists and FormMain
					// reports that Excel is available.
					button_CellRangeSelect.Enabled = CommonModule.FormMain.IsExcelEnable();
					EleHostButton_CellRangeSelect.Enabled = CommonModule.FormMain.IsExcelEnable();
				}
				
				// Without a data assignment only a single start cell applies, so the end box and
				// its label are hidden.
				if (m_nDataAssign == 0)
				{
					Label1.Visible = false;
					textbox_AssignEnd.Enabled = false;
					textbox_AssignEnd.Visible = false;
				}
				else
				{
					Label1.Visible = true;
					textbox_AssignEnd.Enabled = true;
					textbox_AssignEnd.Visible = true;
				}
				
				// Date/time sources can come only from devices already placed on the worksheet.
				// With none, the choice is disabled.
				if (CommonModule.m_XLDeviceInfo.Count > 0)
				{
					string w_sDeviceID2 = "";
					string w_UWaveTChannel = "";
					
					radiobutton_DateTime.Enabled = true;
					label_DateTimeDevice.Enabled = false;
					combobox_DateTimeDevice.Enabled = false;
					
					combobox_DateTimeDevice.Items.Clear();
					m_tempDateTimeDeviceInfo.Clear();
					int w_XLDeviceInfoCnt = CommonModule.m_XLDeviceInfo.Count - 1;
					
					// The first pass copies the existing date/time entries (DeviceType 0x63) and
					// takes their type from the first two characters of the ID: "IT", "UW" or
					// "DP".
					for (w_i = 0; w_i <= w_XLDeviceInfoCnt; w_i++)
					{
						if (CommonModule.m_XLDeviceInfo[w_i].DeviceType == 0x63)
						{
							CommonModule.DATETIME_DEVICEDATA w_DateTimeData;
							w_DateTimeData = new CommonModule.DATETIME_DEVICEDATA();
							
							w_DateTimeData.DeviceID = CommonModule.m_XLDeviceInfo[w_i].DeviceID[0];
							
							if ((CommonModule.m_XLDeviceInfo[w_i].DeviceID[0].Substring(0, 2) ?? "") == "IT")
							{
								w_DateTimeData.Type = "ITN";
							}
							else if ((CommonModule.m_XLDeviceInfo[w_i].DeviceID[0].Substring(0, 2) ?? "") == "UW")
							{
								w_DateTimeData.Type = "UWR";
							}
							else if ((CommonModule.m_XLDeviceInfo[w_i].DeviceID[0].Substring(0, 2) ?? "") == "DP")
							{
								w_DateTimeData.Type = "DP1";
							}
							w_DateTimeData.GroupID = CommonModule.m_XLDeviceInfo[w_i].UWaveGroupID[0];
							w_DateTimeData.UWaveTChannel = CommonModule.m_XLDeviceInfo[w_i].UWaveTChannel[0];
							w_DateTimeData.UWaveTDeviceID = CommonModule.m_XLDeviceInfo[w_i].UWaveTDeviceID[0];
							w_DateTimeData.UWaveTDriveMode = CommonModule.m_XLDeviceInfo[w_i].UWaveTDriveMode[0];
							
							w_DateTimeData.StartRange = CommonModule.m_XLDeviceInfo[w_i].StartRange;
							w_DateTimeData.EndRange = CommonModule.m_XLDeviceInfo[w_i].EndRange;
							w_DateTimeData.AssignDataTimeIndex = CommonModule.m_XLDeviceInfo[w_i].AssignDataTime;
							// AssignDataTime is a 1-based index into m_XLDeviceInfo. For example,
							// a value of 3 reads the range of m_XLDeviceInfo[2], the source that
							// this date/time entry points at.
							w_DateTimeData.AssignDataTimeStartRange = CommonModule.m_XLDeviceInfo[CommonModule.m_XLDeviceInfo[w_i].AssignDataTime - 1].StartRange;
							w_DateTimeData.AssignDataTimeEndRange = CommonModule.m_XLDeviceInfo[CommonModule.m_XLDeviceInfo[w_i].AssignDataTime - 1].EndRange;
							
							m_tempDateTimeDeviceInfo.Add(w_DateTimeData);
						}
					}
					
					// The candidate search is skipped when task type 1 already has a date/time
					// entry, or when task type 0 has no data assignment. In every other case it
					// runs.
					bool bDataTimeDeviceInfo = true;
					
					if (m_nTaskType == 1)
					{
						if (m_tempDateTimeDeviceInfo.Count > 0)
						{
							bDataTimeDeviceInfo = false;
						}
					}
					else if (m_nTaskType == 0)
					{
						if (m_nDataAssign == 0)
						{
							bDataTimeDeviceInfo = false;
						}
					}
					
					
					if (bDataTimeDeviceInfo)
					{
						int w_XLDeviceInfoCnt2 = CommonModule.m_XLDeviceInfo.Count - 1;
						for (w_i = 0; w_i <= w_XLDeviceInfoCnt2; w_i++)
						{
							// A candidate must not be a date/time entry (0x63), must not have
							// DeviceType 0x01 or 0x03, and must have AssignDataTime at -1 or
							// below.
							if ((CommonModule.m_XLDeviceInfo[w_i].DeviceType != 0x63) && (CommonModule.m_XLDeviceInfo[w_i].DeviceType != 0x01) && (CommonModule.m_XLDeviceInfo[w_i].DeviceType != 0x03) && (CommonModule.m_XLDeviceInfo[w_i].AssignDataTime <= -1))
							{
								// The flag is reset for each candidate, so an exclusion found for
								// one entry does not carry over to the next.
								bDataTimeDeviceInfo = true;
								if (m_tempDateTimeDeviceInfo.Count > 0)
								{
									int w_tempDateTimeDeviceInfoCnt = m_tempDateTimeDeviceInfo.Count - 1;
									for (int w_j = 0; w_j <= w_tempDateTimeDeviceInfoCnt; w_j++)
									{
										// A candidate is excluded when an existing date/time entry
										// matches its device ID, group, channel and both range
										// ends. All five values must match.
										if (((m_tempDateTimeDeviceInfo[w_j].DeviceID ?? "") == (CommonModule.m_XLDeviceInfo[w_i].DeviceID[0] ?? "")) && (m_tempDateTimeDeviceInfo[w_j].GroupID == CommonModule.m_XLDeviceInfo[w_i].UWaveGroupID[0]) && ((m_tempDateTimeDeviceInfo[w_j].UWaveTChannel ?? "") == (CommonModule.m_XLDeviceInfo[w_i].UWaveTChannel[0] ?? "")) && ((m_tempDateTimeDeviceInfo[w_j].AssignDataTimeStartRange ?? "") == (CommonModule.m_XLDeviceInfo[w_i].StartRange ?? "")) && ((m_tempDateTimeDeviceInfo[w_j].AssignDataTimeEndRange ?? "") == (CommonModule.m_XLDeviceInfo[w_i].EndRange ?? "")))
										{
											bDataTimeDeviceInfo = false;
										}
									}
								}
								
								if (bDataTimeDeviceInfo)
								{
									CommonModule.DATETIME_DEVICEDATA w_DateTimeData;
									
									w_DateTimeData = new CommonModule.DATETIME_DEVICEDATA();
									w_DateTimeData.DeviceID = CommonModule.m_XLDeviceInfo[w_i].DeviceID[0];
									
									// Maps the DeviceType code back to the type string, the
									// reverse of the mapping used for the Data choice: 0x0 gives
									// ITN, 0x0A gives UWR and 0x14 gives DP1.
									if (CommonModule.m_XLDeviceInfo[w_i].DeviceType == 0x0)
									{
										w_DateTimeData.Type = "ITN";
									}
									else if (CommonModule.m_XLDeviceInfo[w_i].DeviceType == 0x0A)
									{
										w_DateTimeData.Type = "UWR";
									}
									else if (CommonModule.m_XLDeviceInfo[w_i].DeviceType == 0x14)
									{
										w_DateTimeData.Type = "DP1";
									}
									w_DateTimeData.GroupID = CommonModule.m_XLDeviceInfo[w_i].UWaveGroupID[0];
									w_DateTimeData.UWaveTChannel = CommonModule.m_XLDeviceInfo[w_i].UWaveTChannel[0];
									w_DateTimeData.UWaveTDeviceID = CommonModule.m_XLDeviceInfo[w_i].UWaveTDeviceID[0];
									w_DateTimeData.UWaveTDriveMode = CommonModule.m_XLDeviceInfo[w_i].UWaveTDriveMode[0];
									// The stored index is 1-based (w_i + 1), matching the
									// AssignDataTime convention read earlier.
									w_DateTimeData.AssignDataTimeIndex = w_i + 1;
									w_DateTimeData.StartRange = CommonModule.m_XLDeviceInfo[w_i].StartRange;
									w_DateTimeData.EndRange = CommonModule.m_XLDeviceInfo[w_i].EndRange;
									
									m_dateTimeDeviceInfo.Add(w_DateTimeData);
									
									// Builds the display text. ITN and DP1 use the bare ID, while
									// UWR adds the channel in parentheses. For example, ID "A" on
									// channel "2" with range A1 to A10 becomes "A(2)[A1:A10]".
									if ((CommonModule.m_XLDeviceInfo[w_i].DeviceType == 0x0) || (CommonModule.m_XLDeviceInfo[w_i].DeviceType == 0x14))
									{
										w_sDeviceID2 = CommonModule.m_XLDeviceInfo[w_i].DeviceID[0];
									}
									else if (CommonModule.m_XLDeviceInfo[w_i].DeviceType == 0x0A)
									{
										w_sDeviceID = CommonModule.m_XLDeviceInfo[w_i].DeviceID[0];
										w_sDeviceID2 = w_sDeviceID;
										w_UWaveTChannel = CommonModule.m_XLDeviceInfo[w_i].UWaveTChannel[0];
										w_sDeviceID2 = w_sDeviceID2 + "(" + w_UWaveTChannel + ")";
									}
									w_sDeviceID2 = w_sDeviceID2 + "[" + CommonModule.m_XLDeviceInfo[w_i].StartRange + ":" + CommonModule.m_XLDeviceInfo[w_i].EndRange + "]";
									// Task type 0 lists every candidate. Other task types skip
									// text that is already in the list.
									if (m_nTaskType == 0)
									{
										combobox_DateTimeDevice.Items.Add(w_sDeviceID2);
									}
									else if (combobox_DateTimeDevice.FindStringExact(w_sDeviceID2) == - 1)
									{
										combobox_DateTimeDevice.Items.Add(w_sDeviceID2);
									}
								}
								
							}
						}
					}
					
					// The first candidate is preselected. The date/time choice becomes the active
					// one only when no data device is available to take precedence.
					if (combobox_DateTimeDevice.Items.Count > 0)
					{
						combobox_DateTimeDevice.SelectedIndex = 0;
						
						if (combobox_DeviceList.Items.Count == 0)
						{
							m_nDataDeviceType = 0x63;
							
							radiobutton_DateTime.Checked = true;
							label_DateTimeDevice.Enabled = true;
							combobox_DateTimeDevice.Enabled = true;
						}
					}
					else
					{
						radiobutton_DateTime.Enabled = false;
						label_DateTimeDevice.Enabled = false;
						combobox_DateTimeDevice.Enabled = false;
					}
				}
				else
				{
					radiobutton_DateTime.Enabled = false;
					label_DateTimeDevice.Enabled = false;
					combobox_DateTimeDevice.Enabled = false;
				}
			}
			else if (CommonModule.m_nTaskProcess == 1)
			{
				ResizeDlg();
			}
			
			// Passes the selected device's COM port, which stays empty when no device was chosen.
			SetPrepareEnable(w_sComPortNumber);
		}
		
		#endregion
	}
}

using System;



using Microsoft.VisualBasic;

using Microsoft.VisualBasic.CompilerServices;

using System.Windows.Forms;
using System.Collections.Generic;
namespace itpak
{
	public partial class AssignDevicedlg : System.Windows.Forms.Form
	{


		/// <summary>
		/// Rebuilds every list and control state of the dialog for the entry at m_nDataEditIndex.
		/// Lists are cleared first so repeated calls do not stack entries, and the shared
		/// CommonModule.m_FSWInputFunctionInfo is cleared as well.
		/// </summary>
		private void EditDeviceSettingdlgControl()
		{
			this.combobox_DeviceList.Items.Clear();
			this.combobox_DateTimeDevice.Items.Clear();
			this.listview_FSWInputFunction.Items.Clear();

			CommonModule.m_FSWInputFunctionInfo.Clear();
			this.m_deviceInfo.Clear();
			this.m_dateTimeDeviceInfo.Clear();
			this.m_tempDateTimeDeviceInfo.Clear();

			this.PrepareSetInfoClear();


			int i;
			// Information.UBound gives the last valid index, hence <=. The three port arrays are
			// read in this order, which sets the order of m_deviceInfo and of the device combo.
			for (i = 0; i <= Information.UBound(CommonModule.m_sITComPortArray, 1); i++)
			{

				// Only ports that are enabled and not marked used are offered.
				if ((CommonModule.m_sITComPortArray[i].Enabled) && (!CommonModule.m_sITComPortArray[i].Used))
				{
					var udtUSBITData = new CommonModule.USBIT_DATA();
					udtUSBITData.DeviceID = CommonModule.m_sITComPortArray[i].DeviceID;
					udtUSBITData.SerialNo = CommonModule.m_sITComPortArray[i].SerialNo;
					udtUSBITData.Type = CommonModule.m_sITComPortArray[i].Type;
					udtUSBITData.ComPort = CommonModule.m_sITComPortArray[i].ComPort;
					udtUSBITData.GroupID = CommonModule.m_sITComPortArray[i].GroupID;
					udtUSBITData.Enabled = CommonModule.m_sITComPortArray[i].Enabled;
					this.m_deviceInfo.Add(udtUSBITData);
				}
			}
			for (i = 0; (i <= Information.UBound(CommonModule.m_sUWAVERComPortArray, 1)); i++)
			{
				if ((CommonModule.m_sUWAVERComPortArray[i].Enabled) && (!CommonModule.m_sUWAVERComPortArray[i].Used))
				{
					var udtUSBITData = new CommonModule.USBIT_DATA();
					udtUSBITData.DeviceID = CommonModule.m_sUWAVERComPortArray[i].DeviceID;
					udtUSBITData.SerialNo = CommonModule.m_sUWAVERComPortArray[i].SerialNo;
					udtUSBITData.Type = CommonModule.m_sUWAVERComPortArray[i].Type;
					udtUSBITData.ComPort = CommonModule.m_sUWAVERComPortArray[i].ComPort;
					udtUSBITData.GroupID = CommonModule.m_sUWAVERComPortArray[i].GroupID;
					udtUSBITData.Enabled = CommonModule.m_sUWAVERComPortArray[i].Enabled;
					this.m_deviceInfo.Add(udtUSBITData);
				}
			}
			for (i = 0; (i <= Information.UBound(CommonModule.m_sDP1ComPortArray, 1)); i++)
			{
				if ((CommonModule.m_sDP1ComPortArray[i].Enabled) && (!CommonModule.m_sDP1ComPortArray[i].Used))
				{
					var udtUSBITData = new CommonModule.USBIT_DATA();
					udtUSBITData.DeviceID = CommonModule.m_sDP1ComPortArray[i].DeviceID;
					udtUSBITData.SerialNo = CommonModule.m_sDP1ComPortArray[i].SerialNo;
					udtUSBITData.Type = CommonModule.m_sDP1ComPortArray[i].Type;
					udtUSBITData.ComPort = CommonModule.m_sDP1ComPortArray[i].ComPort;
					udtUSBITData.GroupID = CommonModule.m_sDP1ComPortArray[i].GroupID;
					udtUSBITData.Enabled = CommonModule.m_sDP1ComPortArray[i].Enabled;
					this.m_deviceInfo.Add(udtUSBITData);
				}
			}

			int j;
			string DeviceId;
			for (j = 0; j <= this.m_deviceInfo.Count - 1; j++)
			{
				DeviceId = this.m_deviceInfo[j].DeviceID;
				if (this.combobox_DeviceList.FindStringExact(DeviceId) == -1)
				{
					this.combobox_DeviceList.Items.Add(DeviceId);
				}
				else
				{
					// A repeated device ID leaves m_deviceInfo as well, so every combo position is
					// also the position of that device in m_deviceInfo.
					this.m_deviceInfo.RemoveAt(j);
					// RemoveAt shifts the next entry into slot j, so j steps back to check that
					// entry on the next pass. The loop bound rereads Count each time for the same
					// reason.
					j--;
				}
			}

			this.radiobutton_Data.Enabled = false;
			this.label_DeviceList.Enabled = false;
			this.combobox_DeviceList.Enabled = false;

			this.Label_Channel.Enabled = false;
			this.comboBox_UWaveTChannelList.Enabled = false;
			this.label_UWaveTDeviceID.Enabled = false;

			this.radiobutton_String.Enabled = false;
			this.button_AddFSWInput.Enabled = false;
			this.button_DeleteFSWInput.Enabled = false;
			this.button_EditFSWInput.Enabled = false;
			this.listview_FSWInputFunction.Enabled = false;

			if (this.m_bITNEnable == true)
			{
				if (this.combobox_DeviceList.Items.Count > 0)
				{
					// j indexes m_deviceInfo as well as the combo, which holds only while both
					// keep the order built above.
					j = combobox_DeviceList.FindStringExact(this.m_deviceInfo[0].DeviceID);
					combobox_DeviceList.SelectedIndex = j;

					this.label_SerialNo.Text = this.m_deviceInfo[j].SerialNo;
					this.label_Type.Text = this.m_deviceInfo[j].Type;
					this.label_COMPort.Text = this.m_deviceInfo[j].ComPort;

					if (this.m_deviceInfo[j].Type == "UWR")
					{
						this.Refresh();
						this.Label_Channel.Enabled = true;
						this.comboBox_UWaveTChannelList.Enabled = true;
						this.label_UWaveTDeviceID.Enabled = true;
						// When m_nTaskProcess is 0 or 1, this value is replaced below by the
						// stored entry's DeviceType.
						this.m_nDataDeviceType = 10;
					}
					else if (this.m_deviceInfo[j].Type == "DP1")
					{
						this.Label_Channel.Enabled = false;
						this.comboBox_UWaveTChannelList.Enabled = false;
						this.label_UWaveTDeviceID.Enabled = false;
						this.m_nDataDeviceType = 20;
					}
					else
					{
						this.Label_Channel.Enabled = false;
						this.comboBox_UWaveTChannelList.Enabled = false;
						this.label_UWaveTDeviceID.Enabled = false;
						this.m_nDataDeviceType = 0;
					}
					this.radiobutton_Data.Enabled = true;
					this.radiobutton_Data.Checked = true;
					this.label_DeviceList.Enabled = true;
					this.combobox_DeviceList.Enabled = true;

				}

				if (this.m_bFSWEnable == true)
				{
					this.radiobutton_String.Enabled = true;
					this.radiobutton_String.Checked = false;
					this.listview_FSWInputFunction.Enabled = false;
				}
				else
				{
					this.radiobutton_String.Enabled = false;
					this.radiobutton_String.Checked = false;
					this.button_AddFSWInput.Enabled = false;
					this.button_DeleteFSWInput.Enabled = false;
					this.button_EditFSWInput.Enabled = false;
					this.listview_FSWInputFunction.Enabled = false;
				}
			}
			else
			{
				if (this.m_bFSWEnable == true)
				{
					this.label_SerialNo.Text = "";
					this.label_Type.Text = "";
					this.label_COMPort.Text = "";
					this.m_nDataDeviceType = 1;

					this.radiobutton_Data.Enabled = false;
					this.radiobutton_Data.Checked = false;
					this.label_DeviceList.Enabled = false;
					this.combobox_DeviceList.Enabled = false;

					this.Label_Channel.Enabled = false;
					this.comboBox_UWaveTChannelList.Enabled = false;
					this.label_UWaveTDeviceID.Enabled = false;

					this.radiobutton_String.Enabled = true;
					this.radiobutton_String.Checked = true;
					this.button_AddFSWInput.Enabled = true;
					this.button_DeleteFSWInput.Enabled = false;
					this.button_EditFSWInput.Enabled = false;
					this.listview_FSWInputFunction.Enabled = true;
				}
			}

			int k;

			// Stays -1 unless the edited row is matched to a wait-date-time entry below.
			k = -1;
			// Throws ArgumentOutOfRangeException if the channel list holds no items, so the list
			// must be filled before this runs.
			this.comboBox_UWaveTChannelList.SelectedIndex = 0;
			this.label_UWaveTDeviceID.Text = "";

			this.UpdateViewResourceString();

			if (CommonModule.m_nTaskProcess == 0)
			{

				if (this.m_nDataAssign == CommonModule.DATA_ASSIGN_NONE)
				{
					this.ResizeDlg();
				}
				else
				{
					this.ResizeInitDlg();

					this.textbox_AssignStart.Enabled = true;
					this.textbox_AssignEnd.Enabled = true;
					this.textbox_AssignStart.Text = "";
					this.textbox_AssignEnd.Text = "";
					if (this.m_nDataAssign == CommonModule.DATA_ASSIGN_NONE)
					{
						this.label_DataAssign.Text = ResourceModule.gDataAssignNone;
						this.textbox_AssignStart.Enabled = false;
						this.textbox_AssignEnd.Enabled = false;
					}
					else if (this.m_nDataAssign == CommonModule.DATA_ASSIGN_COLUMN)
					{
						this.label_DataAssign.Text = ResourceModule.gDataAssignColumns;
					}
					else if (this.m_nDataAssign == CommonModule.DATA_ASSIGN_ROW)
					{
						this.label_DataAssign.Text = ResourceModule.gDataAssignRows;
					}

					// m_nDataEditIndex must be a valid index into m_XLDeviceInfo here.
					this.textbox_AssignStart.Text = CommonModule.m_XLDeviceInfo[this.m_nDataEditIndex].StartRange;
					this.textbox_AssignEnd.Text = CommonModule.m_XLDeviceInfo[this.m_nDataEditIndex].EndRange;
					if (CommonModule.m_XLDeviceInfo[this.m_nDataEditIndex].DeviceType == CommonModule.ITCOMMAND_WAITDATETIME)
					{
						Label1.Visible = false;
						textbox_AssignEnd.Enabled = false;
						textbox_AssignEnd.Visible = false;
					}
					else if (this.m_nDataAssign != CommonModule.DATA_ASSIGN_NONE)
					{
						Label1.Visible = true;
						textbox_AssignEnd.Enabled = true;
						textbox_AssignEnd.Visible = true;
					}
					if (this.m_nDataAssign == CommonModule.DATA_ASSIGN_NONE)
					{
						this.button_CellRangeSelect.Enabled = false;
						this.EleHostButton_CellRangeSelect.Enabled = false;
					}
					else
					{
						// Cell-range selection is offered only while Excel is available.
						this.button_CellRangeSelect.Enabled = CommonModule.FormMain.IsExcelEnable();
						this.EleHostButton_CellRangeSelect.Enabled = CommonModule.FormMain.IsExcelEnable();
					}

					if (CommonModule.m_XLDeviceInfo.Count > 0)
					{

						string sParameterBuffer, sParameterString;
						sParameterBuffer = "";
						sParameterString = "";
						this.radiobutton_DateTime.Enabled = true;

						this.label_DateTimeDevice.Enabled = false;
						this.combobox_DateTimeDevice.Enabled = false;
						this.combobox_DateTimeDevice.Items.Clear();
						this.m_tempDateTimeDeviceInfo.Clear();

						for (i = 0; (i <= CommonModule.m_XLDeviceInfo.Count - 1); i++)
						{
							if ((CommonModule.m_XLDeviceInfo[i].DeviceType == CommonModule.ITCOMMAND_WAITDATETIME))
							{
								var udtDateTimeDeviceData = new CommonModule.DATETIME_DEVICEDATA();
								udtDateTimeDeviceData.DeviceID = CommonModule.m_XLDeviceInfo[i].DeviceID[0];

								// Substring(0, 2) throws for a device ID shorter than two
								// characters. IDs with any other prefix leave Type unset, and such
								// entries get no device part in their label later.
								if ((CommonModule.m_XLDeviceInfo[i].DeviceID[0].Substring(0, 2) == "IT"))
								{
									udtDateTimeDeviceData.Type = "ITN";
								}
								else if ((CommonModule.m_XLDeviceInfo[i].DeviceID[0].Substring(0, 2) == "UW"))
								{
									udtDateTimeDeviceData.Type = "UWR";
								}
								else if ((CommonModule.m_XLDeviceInfo[i].DeviceID[0].Substring(0, 2) == "DP"))
								{
									udtDateTimeDeviceData.Type = "DP1";
								}
								udtDateTimeDeviceData.GroupID = CommonModule.m_XLDeviceInfo[i].UWaveGroupID[0];
								udtDateTimeDeviceData.UWaveTChannel = CommonModule.m_XLDeviceInfo[i].UWaveTChannel[0];
								udtDateTimeDeviceData.UWaveTDeviceID = CommonModule.m_XLDeviceInfo[i].UWaveTDeviceID[0];
								udtDateTimeDeviceData.UWaveTDriveMode = CommonModule.m_XLDeviceInfo[i].UWaveTDriveMode[0];
								udtDateTimeDeviceData.StartRange = CommonModule.m_XLDeviceInfo[i].StartRange;
								udtDateTimeDeviceData.EndRange = CommonModule.m_XLDeviceInfo[i].EndRange;
								udtDateTimeDeviceData.AssignDataTimeIndex = CommonModule.m_XLDeviceInfo[i].AssignDataTime;
								// AssignDataTime is one-based, so a value of 3 reads the ranges of
								// m_XLDeviceInfo[2]. A wait entry whose AssignDataTime is 0 or
								// below gives a negative index and throws.
								udtDateTimeDeviceData.AssignDataTimeStartRange = CommonModule.m_XLDeviceInfo[CommonModule.m_XLDeviceInfo[i].AssignDataTime - 1].StartRange;
								udtDateTimeDeviceData.AssignDataTimeEndRange = CommonModule.m_XLDeviceInfo[CommonModule.m_XLDeviceInfo[i].AssignDataTime - 1].EndRange;
								this.m_tempDateTimeDeviceInfo.Add(udtDateTimeDeviceData);
							}
						}

						// Because & binds tighter than |, the AssignDataTime == -1 test limits
						// only the three read-data types. Write-text, read-text and wait-date-time
						// entries pass whatever their AssignDataTime.
						if ((CommonModule.m_XLDeviceInfo[this.m_nDataEditIndex].DeviceType == CommonModule.ITCOMMAND_READDATA 
							| CommonModule.m_XLDeviceInfo[this.m_nDataEditIndex].DeviceType == CommonModule.UWCOMMAND_READDATA 
							| CommonModule.m_XLDeviceInfo[this.m_nDataEditIndex].DeviceType == CommonModule.DP_READDIGITALDATA) 
							& (CommonModule.m_XLDeviceInfo[this.m_nDataEditIndex].AssignDataTime == -1) 
							| CommonModule.m_XLDeviceInfo[this.m_nDataEditIndex].DeviceType == CommonModule.ITCOMMAND_WRITETEXT 
							| CommonModule.m_XLDeviceInfo[this.m_nDataEditIndex].DeviceType == CommonModule.ITCOMMAND_READTEXT 
							| CommonModule.m_XLDeviceInfo[this.m_nDataEditIndex].DeviceType == CommonModule.ITCOMMAND_WAITDATETIME)
						{

							bool bDateTimeMeasure;

							for (i = 0; i <= CommonModule.m_XLDeviceInfo.Count - 1; i++)
							{

								// Text entries never become date-time sources.
								if (CommonModule.m_XLDeviceInfo[i].DeviceType != CommonModule.ITCOMMAND_WRITETEXT & CommonModule.m_XLDeviceInfo[i].DeviceType != CommonModule.ITCOMMAND_READTEXT)
								{

									bDateTimeMeasure = true;

									int dd;
									if (this.m_tempDateTimeDeviceInfo.Count > 0)
									{
										if (i == this.m_nDataEditIndex)
										{
											for (dd = 0; dd <= this.m_tempDateTimeDeviceInfo.Count - 1; dd++)
											{

												// Compares the AssignDataTime of the row this wait
												// entry points at with the zero-based edit index.
												// The first hit fixes k and keeps the edited row as
												// a candidate.
												if (this.m_nDataEditIndex == CommonModule.m_XLDeviceInfo[m_tempDateTimeDeviceInfo[dd].AssignDataTimeIndex - 1].AssignDataTime)
												{
													k = dd;
													bDateTimeMeasure = true;
													break;
												}
												else
												{
													if (CommonModule.m_XLDeviceInfo[i].AssignDataTime > -1)
													{
														bDateTimeMeasure = false;
													}
												}
											}
										}
										else
										{
											// Apart from the edited row, any row already tied to a
											// time (AssignDataTime above -1) is left out while
											// wait entries exist.
											if (CommonModule.m_XLDeviceInfo[i].AssignDataTime > -1)
											{
												bDateTimeMeasure = false;
											}
										}
									}
									if (CommonModule.m_XLDeviceInfo[i].DeviceType == CommonModule.ITCOMMAND_READDATA | CommonModule.m_XLDeviceInfo[i].DeviceType == CommonModule.UWCOMMAND_READDATA | CommonModule.m_XLDeviceInfo[i].DeviceType == CommonModule.DP_READDIGITALDATA)
									{
										// The edited row matches itself on every field here, so a
										// read-data row is never offered as its own time source.
										// Null and empty strings compare as equal through ?? "".
										if ((CommonModule.m_XLDeviceInfo[this.m_nDataEditIndex].DeviceID[0] ?? "") == (CommonModule.m_XLDeviceInfo[i].DeviceID[0] ?? "") & (CommonModule.m_XLDeviceInfo[this.m_nDataEditIndex].UWaveTChannel[0] ?? "") == (CommonModule.m_XLDeviceInfo[i].UWaveTChannel[0] ?? "") & (CommonModule.m_XLDeviceInfo[this.m_nDataEditIndex].StartRange ?? "") == (CommonModule.m_XLDeviceInfo[i].StartRange ?? "") & (CommonModule.m_XLDeviceInfo[this.m_nDataEditIndex].EndRange ?? "") == (CommonModule.m_XLDeviceInfo[i].EndRange ?? ""))
										{
											bDateTimeMeasure = false;
										}
									}
									if (bDateTimeMeasure == true)
									{
										var udtDateTimeDeviceData = new CommonModule.DATETIME_DEVICEDATA();
										udtDateTimeDeviceData.DeviceID = CommonModule.m_XLDeviceInfo[i].DeviceID[0];

										if (CommonModule.m_XLDeviceInfo[i].DeviceID[0].Substring(0, 2) == "IT")
										{
											udtDateTimeDeviceData.Type = "ITN";
										}
										else if (CommonModule.m_XLDeviceInfo[i].DeviceID[0].Substring(0, 2) == "UW")
										{
											udtDateTimeDeviceData.Type = "UWR";
										}
										else if (CommonModule.m_XLDeviceInfo[i].DeviceID[0].Substring(0, 2) == "DP")
										{
											udtDateTimeDeviceData.Type = "DP1";
										}
										udtDateTimeDeviceData.GroupID = CommonModule.m_XLDeviceInfo[i].UWaveGroupID[0];
										udtDateTimeDeviceData.UWaveTChannel = CommonModule.m_XLDeviceInfo[i].UWaveTChannel[0];
										udtDateTimeDeviceData.UWaveTDeviceID = CommonModule.m_XLDeviceInfo[i].UWaveTDeviceID[0];
										udtDateTimeDeviceData.UWaveTDriveMode = CommonModule.m_XLDeviceInfo[i].UWaveTDriveMode[0];
										udtDateTimeDeviceData.DeviceType = CommonModule.m_XLDeviceInfo[i].DeviceType;
										if (CommonModule.m_XLDeviceInfo[i].DeviceType == CommonModule.ITCOMMAND_WAITDATETIME)
										{

											// Wait entries copy their ranges from the temp entry
											// matched at k, so k must already hold that match from
											// the edited-row pass. While k is still -1 this
											// indexing throws.
											udtDateTimeDeviceData.StartRange = this.m_tempDateTimeDeviceInfo[k].StartRange;
											udtDateTimeDeviceData.EndRange = this.m_tempDateTimeDeviceInfo[k].EndRange;
											udtDateTimeDeviceData.AssignDataTimeIndex = this.m_tempDateTimeDeviceInfo[k].AssignDataTimeIndex;
											udtDateTimeDeviceData.AssignDataTimeStartRange = this.m_tempDateTimeDeviceInfo[k].AssignDataTimeStartRange;
											udtDateTimeDeviceData.AssignDataTimeEndRange = this.m_tempDateTimeDeviceInfo[k].AssignDataTimeEndRange;
										}
										else
										{
											udtDateTimeDeviceData.StartRange = CommonModule.m_XLDeviceInfo[i].StartRange;
											udtDateTimeDeviceData.EndRange = CommonModule.m_XLDeviceInfo[i].EndRange;
											// Stored one-based to match AssignDataTime: row 0
											// becomes 1, and the label step subtracts 1 again.
											udtDateTimeDeviceData.AssignDataTimeIndex = i + 1;
											udtDateTimeDeviceData.AssignDataTimeStartRange = "";
											udtDateTimeDeviceData.AssignDataTimeEndRange = "";
										}

										this.m_dateTimeDeviceInfo.Add(udtDateTimeDeviceData);
									}
								}
							}

							for (i = 0; i <= this.m_dateTimeDeviceInfo.Count - 1; i++)
							{

								sParameterBuffer = "";

								if (this.m_dateTimeDeviceInfo[i].Type == "ITN")
								{
									sParameterBuffer = this.m_dateTimeDeviceInfo[i].DeviceID;
								}
								else if (this.m_dateTimeDeviceInfo[i].Type == "UWR")
								{
									sParameterString = this.m_dateTimeDeviceInfo[i].DeviceID;
									sParameterBuffer = sParameterString;
									sParameterString = this.m_dateTimeDeviceInfo[i].UWaveTChannel;
									sParameterBuffer = sParameterBuffer + "(" + sParameterString + ")";
								}
								else if (this.m_dateTimeDeviceInfo[i].Type == "DP1")
								{
									sParameterBuffer = this.m_dateTimeDeviceInfo[i].DeviceID;
								}

								// Converts the one-based index back to a row, so 4 reads
								// m_XLDeviceInfo[3]. For UWR the label takes the form
								// DeviceID(channel)[start:end], and ITN and DP1 leave out the
								// channel part.
								j = this.m_dateTimeDeviceInfo[i].AssignDataTimeIndex - 1;
								sParameterBuffer = sParameterBuffer + "[" + CommonModule.m_XLDeviceInfo[j].StartRange + ":" + CommonModule.m_XLDeviceInfo[j].EndRange + "]";

								// With m_nTaskType 0 every label is added, duplicates included.
								// Otherwise an identical label is added only once, so combo
								// positions no longer follow m_dateTimeDeviceInfo positions.
								if (this.m_nTaskType == 0)
								{
									this.combobox_DateTimeDevice.Items.Add(sParameterBuffer);
								}
								else
								{
									if (this.combobox_DateTimeDevice.FindStringExact(sParameterBuffer) == -1)
									{
										this.combobox_DateTimeDevice.Items.Add(sParameterBuffer);
									}
								}
							}
						}

						if (this.combobox_DateTimeDevice.Items.Count > 0)
						{
							this.combobox_DateTimeDevice.SelectedIndex = 0;
							this.radiobutton_DateTime.Enabled = true;
						}
						else
						{
							this.radiobutton_DateTime.Enabled = false;
							this.label_DateTimeDevice.Enabled = false;
							this.combobox_DateTimeDevice.Enabled = false;
						}
					}
					else
					{
						this.radiobutton_DateTime.Enabled = false;
						this.label_DateTimeDevice.Enabled = false;
						this.combobox_DateTimeDevice.Enabled = false;
					}

				}
				this.PrepareSetInfoEnable(false);

				// Prepare分設定情報
				this.m_nDataDeviceType = CommonModule.m_XLDeviceInfo[this.m_nDataEditIndex].DeviceType;
				if ((this.m_nDataDeviceType == CommonModule.ITCOMMAND_READDATA) | (this.m_nDataDeviceType == 2) | (this.m_nDataDeviceType == CommonModule.DP_READDIGITALDATA) | (this.m_nDataDeviceType == 22) | (this.m_nDataDeviceType == CommonModule.UWCOMMAND_READDATA) | (this.m_nDataDeviceType == 12))
				{
					this.radiobutton_Data.Checked = true;
					this.label_DeviceList.Enabled = true;
					this.combobox_DeviceList.Enabled = true;
					if (this.combobox_DeviceList.Items.Count > 0)
					{
						j = this.combobox_DeviceList.FindStringExact(CommonModule.m_XLDeviceInfo[this.m_nDataEditIndex].DeviceID[0]);
						// Cleared before SelectedIndex changes below, so anything reading
						// m_devChange during that selection sees false.
						m_devChange = false;
						// A stored device that is not listed (not enabled, marked used or absent)
						// falls back to the first listed device.
						if (j == -1)
						{
							j = 0;
						}

						this.label_SerialNo.Text = this.m_deviceInfo[j].SerialNo;
						this.label_Type.Text = this.m_deviceInfo[j].Type;
						this.label_COMPort.Text = this.m_deviceInfo[j].ComPort;
						this.SetMeasureListInfo(this.label_COMPort.Text, false);
						this.SetPrepareEnable(this.label_COMPort.Text);
						this.combobox_DeviceList.SelectedIndex = j;
						// The stored settings are applied after the selection is made, so they
						// follow any effect of changing SelectedIndex.
						this.SetPrepareSetInfo(CommonModule.m_XLDeviceInfo[this.m_nDataEditIndex]);

						if ((this.m_nDataDeviceType == CommonModule.UWCOMMAND_READDATA | this.m_nDataDeviceType == 12))
						{
							this.Refresh();
							this.Label_Channel.Enabled = true;
							this.comboBox_UWaveTChannelList.Enabled = true;
							j = this.comboBox_UWaveTChannelList.FindStringExact(CommonModule.m_XLDeviceInfo[this.m_nDataEditIndex].UWaveTChannel[0]);
							// FindStringExact returns -1 for a channel not in the list, and
							// SelectedIndex -1 leaves the combo with no selection.
							this.comboBox_UWaveTChannelList.SelectedIndex = j;
							this.label_UWaveTDeviceID.Enabled = true;
						}
						else
						{
							this.Label_Channel.Enabled = false;
							this.comboBox_UWaveTChannelList.Enabled = false;
							this.label_UWaveTDeviceID.Enabled = false;
						}
					}

					this.radiobutton_String.Checked = false;
					this.button_AddFSWInput.Enabled = false;
					this.button_DeleteFSWInput.Enabled = false;
					this.button_EditFSWInput.Enabled = false;
					this.listview_FSWInputFunction.Enabled = false;

					this.radiobutton_DateTime.Checked = false;
					this.label_DateTimeDevice.Enabled = false;
					this.combobox_DateTimeDevice.Enabled = false;
				}
				else if ((this.m_nDataDeviceType == CommonModule.ITCOMMAND_WRITETEXT) | (this.m_nDataDeviceType == CommonModule.ITCOMMAND_READTEXT))
				{
					// With m_nTaskType 1 only the string option is disabled; the other controls
					// keep the state set earlier.
					if (this.m_nTaskType == 1)
					{
						this.radiobutton_String.Enabled = false;
					}
					else
					{
						this.radiobutton_String.Enabled = true;
						this.radiobutton_Data.Checked = false;
						this.label_DeviceList.Enabled = false;
						this.combobox_DeviceList.Enabled = false;

						this.Label_Channel.Enabled = false;
						this.comboBox_UWaveTChannelList.Enabled = false;
						this.label_UWaveTDeviceID.Enabled = false;

						this.radiobutton_String.Checked = true;
						this.button_AddFSWInput.Enabled = true;
						this.button_DeleteFSWInput.Enabled = false;
						this.button_EditFSWInput.Enabled = false;
						this.listview_FSWInputFunction.Enabled = true;

						this.radiobutton_DateTime.Checked = false;
						this.label_DateTimeDevice.Enabled = false;
						this.combobox_DateTimeDevice.Enabled = false;

						string strDeviceID;
						// DeviceID[i] and TextData[i] pair by position. An ID with no matching FSW
						// port is skipped, so the rebuilt list can be shorter than DeviceIDCount,
						// and only the first matching port is used.
						for (i = 0; i <= CommonModule.m_XLDeviceInfo[this.m_nDataEditIndex].DeviceIDCount - 1; i++)
						{
							strDeviceID = CommonModule.m_XLDeviceInfo[this.m_nDataEditIndex].DeviceID[i];
							for (j = 0; j <= Information.UBound(CommonModule.m_sFSWComPortArray, 1); j++)
							{
								if ((CommonModule.m_sFSWComPortArray[j].DeviceID ?? "") == (strDeviceID ?? ""))
								{
									var udtFSWTextFunction = new CommonModule.FSWTEXTFUNCTION_LIST();
									udtFSWTextFunction.FSWID = strDeviceID;
									udtFSWTextFunction.FSWTextData = CommonModule.m_XLDeviceInfo[this.m_nDataEditIndex].TextData[i];
									udtFSWTextFunction.SerialNo = CommonModule.m_sFSWComPortArray[j].SerialNo;
									udtFSWTextFunction.Type = CommonModule.m_sFSWComPortArray[j].Type;
									udtFSWTextFunction.ComPort = CommonModule.m_sFSWComPortArray[j].ComPort;

									CommonModule.m_FSWInputFunctionInfo.Add(udtFSWTextFunction);
									break;
								}
							}
						}

						this.UpdateViewFSWInputFunctionInfo(0);
					}
				}
				else if (this.m_nDataDeviceType == CommonModule.ITCOMMAND_WAITDATETIME)
				{
					string dev_name = "", strbuf = "";
					if (this.combobox_DateTimeDevice.Items.Count > 0)
					{
						for (i = 0; i <= this.m_dateTimeDeviceInfo.Count - 1; i++)
						{
							// Only wait-date-time entries, or entries without a positive index,
							// are looked up, and the first label found in the combo wins.
							if ((this.m_dateTimeDeviceInfo[i].AssignDataTimeIndex <= 0) || (CommonModule.ITCOMMAND_WAITDATETIME == this.m_dateTimeDeviceInfo[i].DeviceType))
							{
								dev_name = "";
								if (this.m_dateTimeDeviceInfo[i].Type == "ITN")
								{
									dev_name = this.m_dateTimeDeviceInfo[i].DeviceID;
								}
								else if (this.m_dateTimeDeviceInfo[i].Type == "UWR")
								{
									strbuf = this.m_dateTimeDeviceInfo[i].DeviceID;
									dev_name = strbuf;
									strbuf = this.m_dateTimeDeviceInfo[i].UWaveTChannel;
									dev_name = dev_name + "(" + strbuf + ")";
								}
								else if (this.m_dateTimeDeviceInfo[i].Type == "DP1")
								{
									dev_name = this.m_dateTimeDeviceInfo[i].DeviceID;
								}
								j = this.m_dateTimeDeviceInfo[i].AssignDataTimeIndex - 1;
								// This label has to be built exactly like the combo entries above,
								// or FindStringExact returns -1 and nothing is selected.
								dev_name = dev_name + "[" + CommonModule.m_XLDeviceInfo[j].StartRange + ":" + CommonModule.m_XLDeviceInfo[j].EndRange + "]";

								k = this.combobox_DateTimeDevice.FindStringExact(dev_name);
								if (k != -1)
								{
									this.combobox_DateTimeDevice.SelectedIndex = k;
									this.label_SerialNo.Text = "";
									this.label_Type.Text = "";
									this.label_COMPort.Text = "";
									this.SetMeasureListInfo(null, false);
									this.Label_Channel.Enabled = false;
									this.comboBox_UWaveTChannelList.Enabled = false;
									this.label_UWaveTDeviceID.Enabled = false;

									break;
								}
							}
						}
					}
					else
					{
						this.radiobutton_DateTime.Enabled = false;
						this.label_DateTimeDevice.Enabled = false;
						this.combobox_DateTimeDevice.Enabled = false;
					}

					this.radiobutton_Data.Checked = false;
					this.label_DeviceList.Enabled = false;
					this.combobox_DeviceList.Enabled = false;

					this.radiobutton_String.Checked = false;
					this.button_AddFSWInput.Enabled = false;
					this.button_DeleteFSWInput.Enabled = false;
					this.button_EditFSWInput.Enabled = false;
					this.listview_FSWInputFunction.Enabled = false;

					this.radiobutton_DateTime.Checked = true;
					this.label_DateTimeDevice.Enabled = true;
					this.combobox_DateTimeDevice.Enabled = true;
				}
			}
			else if (CommonModule.m_nTaskProcess == 1)
			{

				this.ResizeDlg();
				this.PrepareSetInfoEnable(false);

				// Key-emulation entries come from m_KeyEmuDeviceInfo. This path offers no
				// date-time option and does not accept the literal codes 2, 22 and 12 as read-data
				// types.
				this.m_nDataDeviceType = CommonModule.m_KeyEmuDeviceInfo[this.m_nDataEditIndex].DeviceType;
				if ((this.m_nDataDeviceType == CommonModule.ITCOMMAND_READDATA) | (this.m_nDataDeviceType == CommonModule.UWCOMMAND_READDATA) | (this.m_nDataDeviceType == CommonModule.DP_READDIGITALDATA))
				{
					// With ITN disabled, a read-data entry leaves the controls as set earlier.
					if (this.m_bITNEnable == true)
					{
						this.radiobutton_Data.Checked = true;
						this.label_DeviceList.Enabled = true;
						this.combobox_DeviceList.Enabled = true;
						if (this.combobox_DeviceList.Items.Count > 0)
						{
							j = this.combobox_DeviceList.FindStringExact(CommonModule.m_KeyEmuDeviceInfo[this.m_nDataEditIndex].DeviceID[0]);
							this.m_devChange = false;
							if (j == -1)
							{
								j = 0;
							}

							this.label_SerialNo.Text = this.m_deviceInfo[j].SerialNo;
							this.label_Type.Text = this.m_deviceInfo[j].Type;
							this.label_COMPort.Text = this.m_deviceInfo[j].ComPort;
							this.SetMeasureListInfo(this.label_COMPort.Text, false);
							this.SetPrepareEnable(this.label_COMPort.Text);
							this.combobox_DeviceList.SelectedIndex = j;
							this.SetPrepareSetInfo(CommonModule.m_KeyEmuDeviceInfo[this.m_nDataEditIndex]);

							if ((this.m_nDataDeviceType == CommonModule.UWCOMMAND_READDATA))
							{
								this.Refresh();
								this.Label_Channel.Enabled = true;
								this.comboBox_UWaveTChannelList.Enabled = true;
								j = this.comboBox_UWaveTChannelList.FindStringExact(CommonModule.m_KeyEmuDeviceInfo[this.m_nDataEditIndex].UWaveTChannel[0]);
								this.comboBox_UWaveTChannelList.SelectedIndex = j;
								this.label_UWaveTDeviceID.Enabled = true;
							}
							else
							{
								this.Label_Channel.Enabled = false;
								this.comboBox_UWaveTChannelList.Enabled = false;
								this.label_UWaveTDeviceID.Enabled = false;
							}
						}

						this.radiobutton_String.Checked = false;
						this.button_AddFSWInput.Enabled = false;
						this.button_DeleteFSWInput.Enabled = false;
						this.button_EditFSWInput.Enabled = false;
						this.listview_FSWInputFunction.Enabled = false;
					}
				}
				else
				{
					this.radiobutton_String.Enabled = true;
					this.radiobutton_Data.Checked = false;
					this.label_DeviceList.Enabled = false;
					this.combobox_DeviceList.Enabled = false;

					this.Label_Channel.Enabled = false;
					this.comboBox_UWaveTChannelList.Enabled = false;
					this.label_UWaveTDeviceID.Enabled = false;

					this.radiobutton_String.Checked = true;
					this.button_AddFSWInput.Enabled = true;
					this.button_DeleteFSWInput.Enabled = false;
					this.button_EditFSWInput.Enabled = false;
					this.listview_FSWInputFunction.Enabled = true;

					// The first device is preselected even though the string option is active.
					if (this.combobox_DeviceList.Items.Count > 0)
					{
						this.combobox_DeviceList.SelectedIndex = 0;
					}

					string strDeviceID;
					for (i = 0; i <= CommonModule.m_KeyEmuDeviceInfo[this.m_nDataEditIndex].DeviceIDCount - 1; i++)
					{
						strDeviceID = CommonModule.m_KeyEmuDeviceInfo[this.m_nDataEditIndex].DeviceID[i];
						for (j = 0; j <= Information.UBound(CommonModule.m_sFSWComPortArray, 1); j++)
						{
							if ((CommonModule.m_sFSWComPortArray[j].DeviceID ?? "") == (strDeviceID ?? ""))
							{
								var udtFSWTextFunction = new CommonModule.FSWTEXTFUNCTION_LIST();
								udtFSWTextFunction.FSWID = strDeviceID;
								udtFSWTextFunction.FSWTextData = CommonModule.m_KeyEmuDeviceInfo[this.m_nDataEditIndex].TextData[i];
								udtFSWTextFunction.SerialNo = CommonModule.m_sFSWComPortArray[j].SerialNo;
								udtFSWTextFunction.Type = CommonModule.m_sFSWComPortArray[j].Type;
								udtFSWTextFunction.ComPort = CommonModule.m_sFSWComPortArray[j].ComPort;

								CommonModule.m_FSWInputFunctionInfo.Add(udtFSWTextFunction);
								break;
							}
						}
					}
					this.UpdateViewFSWInputFunctionInfo(0);
				}

			}

		}
		#region Default Instance

		/// <summary>
		/// Read by EditDeviceSettingdlgControl, so set these before it runs.
		/// </summary>
		public void SetDeviceSettingEnabled(bool bITNEnable, bool bFSWEnable)
		{
			this.m_bITNEnable = bITNEnable;
			this.m_bFSWEnable = bFSWEnable;
		}

		/// <summary>
		/// nIndex must index m_XLDeviceInfo or m_KeyEmuDeviceInfo, whichever m_nTaskProcess
		/// selects.
		/// </summary>
		public void SetAssignDeviceEditMode(bool bEdit, int nIndex)
		{
			this.m_bDataEdit = bEdit;
			this.m_nDataEditIndex = nIndex;
		}
		public void SetExcelInfo(string sBookName, string sSheetName)
		{
			this.m_strCurBookName = sBookName;
			this.m_strCurkSheetName = sSheetName;
		}

		#endregion
	}
}

/*
 * Builds one new task group record from the dialog's controls and from device lists held in
 * CommonModule, then appends it to the module's parallel lists of group names and group data.
 * CommonModule.m_nTaskProcess picks the branch. With 0, the record gets Excel book, sheet and cell
 * settings, per-device IDs and texts, FSW assignments and three function-key options. With 1, it
 * gets key-emulation settings, devices and one FSW set. Within process 0, task type 2 takes
 * everything per entry of m_IndividualDeviceInfo, while other types use one Excel target from the
 * dialog plus m_XLDeviceInfo and m_XLFSWInfo.
 */
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Windows.Forms;

namespace itpak
{
	public partial class AddTaskDlg : Form
	{
		/// <summary>
		/// The record is built inside a one-element array so that Array.Copy can place it into the
		/// shared list at the end. The method returns nothing; its only output is the grown
		/// CommonModule lists. If m_nTaskProcess is neither 0 nor 1, the appended record carries
		/// only State, Name and TaskType.
		/// </summary>
		public void AddTaskInfo()
		{
			// Number of FSW sets in the record. It stays 1 unless task type 2 later raises it to
			// one set per device.
			int fswGroupCount = 1;
			CommonModule.GROUP_DATA[] array = new CommonModule.GROUP_DATA[1]
			{
				default(CommonModule.GROUP_DATA)
			};
			array[0].State = true;
			array[0].Name = textbox_TaskName.Text;
			array[0].TaskType = m_nTaskType;
			// Process 0 builds an Excel-targeted task.
			if (CommonModule.m_nTaskProcess == 0)
			{
				int excelCount;
				// Task type 2 gives each individual device its own Excel target. For example,
				// three entries in m_IndividualDeviceInfo give ExcelCount 3, and all six Excel
				// arrays below get length 3. Any other type uses a single target read from the
				// dialog.
				if (m_nTaskType == 2)
				{
					excelCount = CommonModule.m_IndividualDeviceInfo.Count;
				}
				else
				{
					excelCount = 1;
				}
				array[0].ExcelCount = excelCount;
				array[0].ExcelBookName = new string[excelCount];
				array[0].ExcelSheetName = new string[excelCount];
				array[0].CellRangeStart = new string[excelCount];
				array[0].CellRangeEnd = new string[excelCount];
				array[0].CellDirection = new int[excelCount];
				array[0].CellOffset = new int[excelCount];
				// Inclusive upper bound. With a count of 0 it is -1, so the loop body never runs
				// and the arrays stay empty.
				int lastExcelIndex = excelCount - 1;
				for (int i = 0; i <= lastExcelIndex; i++)
				{
					if (m_nTaskType == 2)
					{
						array[0].ExcelBookName[i] = CommonModule.m_IndividualDeviceInfo[i].ExcelBookName;
						array[0].ExcelSheetName[i] = CommonModule.m_IndividualDeviceInfo[i].ExcelSheetName;
						array[0].CellRangeStart[i] = CommonModule.m_IndividualDeviceInfo[i].CellRangeStart;
						array[0].CellRangeEnd[i] = CommonModule.m_IndividualDeviceInfo[i].CellRangeEnd;
						array[0].CellDirection[i] = CommonModule.m_IndividualDeviceInfo[i].CellDirection;
						array[0].CellOffset[i] = CommonModule.m_IndividualDeviceInfo[i].CellOffset;
					}
					else
					{
						array[0].ExcelBookName[i] = textbox_MasterBookName.Text;
						// SelectedItem is an object, so it goes through Conversions.ToString to
						// become the sheet name.
						array[0].ExcelSheetName[i] = Conversions.ToString(combobox_SheetName.SelectedItem);
						array[0].CellRangeStart[i] = textbox_CellRangeStart.Text;
						array[0].CellRangeEnd[i] = textbox_CellRangeEnd.Text;
						array[0].CellDirection[i] = m_nXLDirection;
						array[0].CellOffset[i] = Conversions.ToInteger(NumericUpDown_CellOffset.Value);
					}
				}
				array[0].DeviceAssign = m_nDataAssign;
				// In type 2 the device count comes from the same list as the Excel count, so
				// device j and Excel entry j describe the same individual device.
				int deviceCount;
				if (m_nTaskType == 2)
				{
					deviceCount = CommonModule.m_IndividualDeviceInfo.Count;
				}
				else
				{
					deviceCount = CommonModule.m_XLDeviceInfo.Count;
				}
				array[0].DeviceCount = deviceCount;
				// The loop below indexes AssignDateTimeDevice, DeviceType, DeviceIDCount,
				// DeviceID, TextData, the UWave arrays and CellAssignStart/End at j up to
				// deviceCount - 1. Those arrays must already be that long once this call has run.
				CrearteGroupDataTask(ref array[0], deviceCount);
				int lastDeviceIndex = deviceCount - 1;
				for (int j = 0; j <= lastDeviceIndex; j++)
				{
					if (m_nTaskType == 2)
					{
						// Individual devices always get 0 here. Only the XL path copies a
						// per-device AssignDataTime.
						array[0].AssignDateTimeDevice[j] = 0;
						array[0].DeviceType[j] = CommonModule.m_IndividualDeviceInfo[j].DeviceType;
						array[0].DeviceIDCount[j] = CommonModule.m_IndividualDeviceInfo[j].DeviceIDCount;
						int individualValue;
						// Types 0, 10 and 20 carry exactly one ID and one text. The | operator is
						// a non-short-circuit OR, so all three comparisons are evaluated.
						if (CommonModule.m_IndividualDeviceInfo[j].DeviceType == 0 | CommonModule.m_IndividualDeviceInfo[j].DeviceType == 10 | CommonModule.m_IndividualDeviceInfo[j].DeviceType == 20)
						{
							Array.Resize(ref array[0].DeviceID[j], 1);
							Array.Resize(ref array[0].TextData[j], 1);
							array[0].DeviceID[j][0] = CommonModule.m_IndividualDeviceInfo[j].DeviceID[0];
							array[0].TextData[j][0] = CommonModule.m_IndividualDeviceInfo[j].TextData[0];
							Array.Resize(ref array[0].UWaveGroupID[j], 1);
							Array.Resize(ref array[0].UWaveTChannel[j], 1);
							Array.Resize(ref array[0].UWaveTDeviceID[j], 1);
							Array.Resize(ref array[0].UWaveTDriveMode[j], 1);
							// Only type 10 copies its UWave values from the source. Types 0 and 20
							// get the placeholders 0, "00", "" and 0, so their one-slot arrays
							// hold no null strings.
							if (CommonModule.m_IndividualDeviceInfo[j].DeviceType == 10)
							{
								array[0].UWaveGroupID[j][0] = CommonModule.m_IndividualDeviceInfo[j].UWaveGroupID[0];
								array[0].UWaveTChannel[j][0] = CommonModule.m_IndividualDeviceInfo[j].UWaveTChannel[0];
								array[0].UWaveTDeviceID[j][0] = CommonModule.m_IndividualDeviceInfo[j].UWaveTDeviceID[0];
								array[0].UWaveTDriveMode[j][0] = CommonModule.m_IndividualDeviceInfo[j].UWaveTDriveMode[0];
							}
							else
							{
								array[0].UWaveGroupID[j][0] = 0;
								array[0].UWaveTChannel[j][0] = "00";
								array[0].UWaveTDeviceID[j][0] = "";
								array[0].UWaveTDriveMode[j][0] = 0;
							}
						}
						else if (CommonModule.m_IndividualDeviceInfo[j].DeviceType == 1)
						{
							individualValue = CommonModule.m_IndividualDeviceInfo[j].DeviceIDCount;
							Array.Resize(ref array[0].DeviceID[j], individualValue);
							Array.Resize(ref array[0].TextData[j], individualValue);
							int lastIdIndex = individualValue - 1;
							for (int k = 0; k <= lastIdIndex; k++)
							{
								array[0].DeviceID[j][k] = CommonModule.m_IndividualDeviceInfo[j].DeviceID[k];
								array[0].TextData[j][k] = CommonModule.m_IndividualDeviceInfo[j].TextData[k];
							}
						}
						// In the individual path, a device's assignment range is that device's own
						// Excel cell range.
						array[0].CellAssignStart[j] = CommonModule.m_IndividualDeviceInfo[j].CellRangeStart;
						array[0].CellAssignEnd[j] = CommonModule.m_IndividualDeviceInfo[j].CellRangeEnd;
						// individualValue is reused to hold the device type for the
						// prepare-measure check.
						individualValue = CommonModule.m_IndividualDeviceInfo[j].DeviceType;
						if (individualValue == 0 | individualValue == 10 | individualValue == 20)
						{
							// In the individual path, only the single-ID types 0, 10 and 20 get
							// prepare-measure data.
							SetPrepareMeasureInfoToGroupDataI(ref array[0], j, CommonModule.m_IndividualDeviceInfo[j]);
						}
					}
					else
					{
						// The XL path also carries a per-device AssignDataTime value.
						array[0].AssignDateTimeDevice[j] = CommonModule.m_XLDeviceInfo[j].AssignDataTime;
						array[0].DeviceType[j] = CommonModule.m_XLDeviceInfo[j].DeviceType;
						array[0].DeviceIDCount[j] = CommonModule.m_XLDeviceInfo[j].DeviceIDCount;
						int xlValue;
						if (CommonModule.m_XLDeviceInfo[j].DeviceType == 0 | CommonModule.m_XLDeviceInfo[j].DeviceType == 10 | CommonModule.m_XLDeviceInfo[j].DeviceType == 20)
						{
							Array.Resize(ref array[0].DeviceID[j], 1);
							Array.Resize(ref array[0].TextData[j], 1);
							array[0].DeviceID[j][0] = CommonModule.m_XLDeviceInfo[j].DeviceID[0];
							array[0].TextData[j][0] = CommonModule.m_XLDeviceInfo[j].TextData[0];
							Array.Resize(ref array[0].UWaveGroupID[j], 1);
							Array.Resize(ref array[0].UWaveTChannel[j], 1);
							Array.Resize(ref array[0].UWaveTDeviceID[j], 1);
							Array.Resize(ref array[0].UWaveTDriveMode[j], 1);
							if (CommonModule.m_XLDeviceInfo[j].DeviceType == 10)
							{
								array[0].UWaveGroupID[j][0] = CommonModule.m_XLDeviceInfo[j].UWaveGroupID[0];
								array[0].UWaveTChannel[j][0] = CommonModule.m_XLDeviceInfo[j].UWaveTChannel[0];
								array[0].UWaveTDeviceID[j][0] = CommonModule.m_XLDeviceInfo[j].UWaveTDeviceID[0];
								array[0].UWaveTDriveMode[j][0] = CommonModule.m_XLDeviceInfo[j].UWaveTDriveMode[0];
							}
							else
							{
								array[0].UWaveGroupID[j][0] = 0;
								array[0].UWaveTChannel[j][0] = "00";
								array[0].UWaveTDeviceID[j][0] = "";
								array[0].UWaveTDriveMode[j][0] = 0;
							}
						}
						else if (CommonModule.m_XLDeviceInfo[j].DeviceType == 1)
						{
							xlValue = CommonModule.m_XLDeviceInfo[j].DeviceIDCount;
							Array.Resize(ref array[0].DeviceID[j], xlValue);
							Array.Resize(ref array[0].TextData[j], xlValue);
							int lastIdIndex = xlValue - 1;
							for (int l = 0; l <= lastIdIndex; l++)
							{
								array[0].DeviceID[j][l] = CommonModule.m_XLDeviceInfo[j].DeviceID[l];
								array[0].TextData[j][l] = CommonModule.m_XLDeviceInfo[j].TextData[l];
							}
						}
						else if (CommonModule.m_XLDeviceInfo[j].DeviceType == 2 | CommonModule.m_XLDeviceInfo[j].DeviceType == 3 | CommonModule.m_XLDeviceInfo[j].DeviceType == 12 | CommonModule.m_XLDeviceInfo[j].DeviceType == 22)
						{
							xlValue = CommonModule.m_XLDeviceInfo[j].DeviceIDCount;
							Array.Resize(ref array[0].DeviceID[j], xlValue);
							Array.Resize(ref array[0].TextData[j], xlValue);
							Array.Resize(ref array[0].UWaveGroupID[j], xlValue);
							Array.Resize(ref array[0].UWaveTChannel[j], xlValue);
							Array.Resize(ref array[0].UWaveTDeviceID[j], xlValue);
							Array.Resize(ref array[0].UWaveTDriveMode[j], xlValue);
							int lastIdIndex = xlValue - 1;
							for (int m = 0; m <= lastIdIndex; m++)
							{
								array[0].DeviceID[j][m] = CommonModule.m_XLDeviceInfo[j].DeviceID[m];
								array[0].TextData[j][m] = CommonModule.m_XLDeviceInfo[j].TextData[m];
								// Only type 12 takes its UWave values from the source, index by
								// index. The other multi-ID types get the same placeholders as the
								// single-ID case.
								if (CommonModule.m_XLDeviceInfo[j].DeviceType == 12)
								{
									array[0].UWaveGroupID[j][m] = CommonModule.m_XLDeviceInfo[j].UWaveGroupID[m];
									array[0].UWaveTChannel[j][m] = CommonModule.m_XLDeviceInfo[j].UWaveTChannel[m];
									array[0].UWaveTDeviceID[j][m] = CommonModule.m_XLDeviceInfo[j].UWaveTDeviceID[m];
									array[0].UWaveTDriveMode[j][m] = CommonModule.m_XLDeviceInfo[j].UWaveTDriveMode[m];
								}
								else
								{
									array[0].UWaveGroupID[j][m] = 0;
									array[0].UWaveTChannel[j][m] = "00";
									array[0].UWaveTDeviceID[j][m] = "";
									array[0].UWaveTDriveMode[j][m] = 0;
								}
							}
						}
						else if (CommonModule.m_XLDeviceInfo[j].DeviceType == 99)
						{
							Array.Resize(ref array[0].DeviceID[j], 1);
							Array.Resize(ref array[0].TextData[j], 1);
							array[0].DeviceID[j][0] = CommonModule.m_XLDeviceInfo[j].DeviceID[0];
							array[0].TextData[j][0] = CommonModule.m_XLDeviceInfo[j].TextData[0];
							Array.Resize(ref array[0].UWaveGroupID[j], 1);
							Array.Resize(ref array[0].UWaveTChannel[j], 1);
							Array.Resize(ref array[0].UWaveTDeviceID[j], 1);
							Array.Resize(ref array[0].UWaveTDriveMode[j], 1);
							array[0].UWaveGroupID[j][0] = CommonModule.m_XLDeviceInfo[j].UWaveGroupID[0];
							array[0].UWaveTChannel[j][0] = CommonModule.m_XLDeviceInfo[j].UWaveTChannel[0];
							array[0].UWaveTDeviceID[j][0] = CommonModule.m_XLDeviceInfo[j].UWaveTDeviceID[0];
							array[0].UWaveTDriveMode[j][0] = CommonModule.m_XLDeviceInfo[j].UWaveTDriveMode[0];
						}
						// XL devices store their ranges as StartRange/EndRange, and these map onto
						// the same CellAssignStart/End fields as the individual path.
						array[0].CellAssignStart[j] = CommonModule.m_XLDeviceInfo[j].StartRange;
						array[0].CellAssignEnd[j] = CommonModule.m_XLDeviceInfo[j].EndRange;
						xlValue = CommonModule.m_XLDeviceInfo[j].DeviceType;
						// The XL path prepares measure data for 2, 12 and 22 as well as 0, 10 and
						// 20. Types 1, 3 and 99 are skipped.
						if (xlValue == 0 | xlValue == 10 | xlValue == 20 | xlValue == 2 | xlValue == 12 | xlValue == 22)
						{
							SetPrepareMeasureInfoToGroupDataX(ref array[0], j, CommonModule.m_XLDeviceInfo[j]);
						}
					}
				}
				// For type 2 there is one FSW set per device, matching the per-device Excel
				// targets. For example, 3 devices give 3 sets.
				if (m_nTaskType == 2)
				{
					fswGroupCount = deviceCount;
				}
				array[0].FSWCount = new int[fswGroupCount];
				array[0].FSWID = new string[fswGroupCount][];
				array[0].FSWFunction = new int[fswGroupCount][];
				int lastGroupIndex = fswGroupCount - 1;
				// For type 2, set n copies device n's own FSW list. Otherwise the single set
				// copies the whole of m_XLFSWInfo.
				for (int n = 0; n <= lastGroupIndex; n++)
				{
					int fswCount;
					if (m_nTaskType == 2)
					{
						fswCount = CommonModule.m_IndividualDeviceInfo[n].FSWCount;
					}
					else
					{
						fswCount = CommonModule.m_XLFSWInfo.Count;
					}
					array[0].FSWCount[n] = fswCount;
					// FSWID[n] and FSWFunction[n] start as null after the jagged allocation, and
					// Array.Resize on a null array creates a new one of the given length.
					Array.Resize(ref array[0].FSWID[n], fswCount);
					Array.Resize(ref array[0].FSWFunction[n], fswCount);
					int lastFswIndex = fswCount - 1;
					for (int fswIndex = 0; fswIndex <= lastFswIndex; fswIndex++)
					{
						if (m_nTaskType == 2)
						{
							array[0].FSWID[n][fswIndex] = CommonModule.m_IndividualDeviceInfo[n].FSWInfo[fswIndex].FSWID;
							array[0].FSWFunction[n][fswIndex] = CommonModule.m_IndividualDeviceInfo[n].FSWInfo[fswIndex].FSWFunction;
						}
						else
						{
							array[0].FSWID[n][fswIndex] = CommonModule.m_XLFSWInfo[fswIndex].FSWID;
							array[0].FSWFunction[n][fswIndex] = CommonModule.m_XLFSWInfo[fswIndex].FSWFunction;
						}
					}
				}
				// Three slots, indices 0 to 2, hold the selected indices of the query, cancel and
				// skip combo boxes, in that order.
				array[0].FunctionKeyOption = new int[2 + 1];
				array[0].FunctionKeyOption[0] = combobox_VFKey_Query.SelectedIndex;
				array[0].FunctionKeyOption[1] = combobox_VFKey_Cancel.SelectedIndex;
				array[0].FunctionKeyOption[2] = combobox_VFKey_Skip.SelectedIndex;
			}
			else if (CommonModule.m_nTaskProcess == 1)
			{
				// Process 1 stores the key-emulation options as combo-box selected indices. Each
				// is -1 when nothing is selected.
				array[0].ControlCode = combobox_KeyEmuControlCode.SelectedIndex;
				array[0].DataFormat = combobox_KeyEmuDataFormat.SelectedIndex;
				// The checkbox is stored as the integer 1 or 0, not as a bool.
				if (CheckBox_DateTimeEnable.Checked)
				{
					array[0].DateTimeEnable = 1;
				}
				else
				{
					array[0].DateTimeEnable = 0;
				}
				array[0].DateTimeType = ComboBox_DateTimeType.SelectedIndex;
				array[0].DataTimeSeparator = combobox_DateTimeSeparator.SelectedIndex;
				array[0].DeviceCount = CommonModule.m_KeyEmuDeviceInfo.Count;
				// As in process 0, the loop writes per-device arrays at deviceIndex up to Count -
				// 1 after this call.
				CrearteGroupDataTask(ref array[0], CommonModule.m_KeyEmuDeviceInfo.Count);
				int lastKeyEmuIndex = CommonModule.m_KeyEmuDeviceInfo.Count - 1;
				for (int deviceIndex = 0; deviceIndex <= lastKeyEmuIndex; deviceIndex++)
				{
					// Key-emulation devices always get 0, as the individual path does.
					array[0].AssignDateTimeDevice[deviceIndex] = 0;
					array[0].DeviceType[deviceIndex] = CommonModule.m_KeyEmuDeviceInfo[deviceIndex].DeviceType;
					array[0].DeviceIDCount[deviceIndex] = CommonModule.m_KeyEmuDeviceInfo[deviceIndex].DeviceIDCount;
					// The single-ID handling matches the other paths. Only type 10 copies its
					// UWave values, and types 0 and 20 get placeholders. There is no multi-ID
					// branch here besides type 1.
					if (CommonModule.m_KeyEmuDeviceInfo[deviceIndex].DeviceType == 0 | CommonModule.m_KeyEmuDeviceInfo[deviceIndex].DeviceType == 10 | CommonModule.m_KeyEmuDeviceInfo[deviceIndex].DeviceType == 20)
					{
						Array.Resize(ref array[0].DeviceID[deviceIndex], 1);
						Array.Resize(ref array[0].TextData[deviceIndex], 1);
						array[0].DeviceID[deviceIndex][0] = CommonModule.m_KeyEmuDeviceInfo[deviceIndex].DeviceID[0];
						array[0].TextData[deviceIndex][0] = CommonModule.m_KeyEmuDeviceInfo[deviceIndex].TextData[0];
						Array.Resize(ref array[0].UWaveGroupID[deviceIndex], 1);
						Array.Resize(ref array[0].UWaveTChannel[deviceIndex], 1);
						Array.Resize(ref array[0].UWaveTDeviceID[deviceIndex], 1);
						Array.Resize(ref array[0].UWaveTDriveMode[deviceIndex], 1);
						if (CommonModule.m_KeyEmuDeviceInfo[deviceIndex].DeviceType == 10)
						{
							array[0].UWaveGroupID[deviceIndex][0] = CommonModule.m_KeyEmuDeviceInfo[deviceIndex].UWaveGroupID[0];
							array[0].UWaveTChannel[deviceIndex][0] = CommonModule.m_KeyEmuDeviceInfo[deviceIndex].UWaveTChannel[0];
							array[0].UWaveTDeviceID[deviceIndex][0] = CommonModule.m_KeyEmuDeviceInfo[deviceIndex].UWaveTDeviceID[0];
							array[0].UWaveTDriveMode[deviceIndex][0] = CommonModule.m_KeyEmuDeviceInfo[deviceIndex].UWaveTDriveMode[0];
						}
						else
						{
							array[0].UWaveGroupID[deviceIndex][0] = 0;
							array[0].UWaveTChannel[deviceIndex][0] = "00";
							array[0].UWaveTDeviceID[deviceIndex][0] = "";
							array[0].UWaveTDriveMode[deviceIndex][0] = 0;
						}
					}
					else if (CommonModule.m_KeyEmuDeviceInfo[deviceIndex].DeviceType == 1)
					{
						// Type 1 copies DeviceIDCount IDs and texts and does not resize its UWave
						// arrays here.
						int idCount = CommonModule.m_KeyEmuDeviceInfo[deviceIndex].DeviceIDCount;
						Array.Resize(ref array[0].DeviceID[deviceIndex], idCount);
						Array.Resize(ref array[0].TextData[deviceIndex], idCount);
						int lastIdIndex = idCount - 1;
						for (int idIndex = 0; idIndex <= lastIdIndex; idIndex++)
						{
							array[0].DeviceID[deviceIndex][idIndex] = CommonModule.m_KeyEmuDeviceInfo[deviceIndex].DeviceID[idIndex];
							array[0].TextData[deviceIndex][idIndex] = CommonModule.m_KeyEmuDeviceInfo[deviceIndex].TextData[idIndex];
						}
					}
					int keyEmuType = CommonModule.m_KeyEmuDeviceInfo[deviceIndex].DeviceType;
					// Only types 0, 10 and 20 get prepare-measure data in the key-emulation path.
					if (keyEmuType == 0 | keyEmuType == 10 | keyEmuType == 20)
					{
						SetPrepareMeasureInfoToGroupDataK(ref array[0], deviceIndex, CommonModule.m_KeyEmuDeviceInfo[deviceIndex]);
					}
				}
				// Key emulation always has exactly one FSW set, filled from m_KeyEmuFSWInfo,
				// whatever the device count.
				array[0].FSWCount = new int[1];
				array[0].FSWID = new string[1][];
				array[0].FSWFunction = new int[1][];
				int keyEmuFswCount = CommonModule.m_KeyEmuFSWInfo.Count;
				array[0].FSWCount[0] = keyEmuFswCount;
				Array.Resize(ref array[0].FSWID[0], keyEmuFswCount);
				Array.Resize(ref array[0].FSWFunction[0], keyEmuFswCount);
				int lastKeyEmuFswIndex = keyEmuFswCount - 1;
				for (int fswIndex = 0; fswIndex <= lastKeyEmuFswIndex; fswIndex++)
				{
					array[0].FSWID[0][fswIndex] = CommonModule.m_KeyEmuFSWInfo[fswIndex].FSWID;
					array[0].FSWFunction[0][fswIndex] = CommonModule.m_KeyEmuFSWInfo[fswIndex].FSWFunction;
				}
				// Key emulation keeps one function-key option, so index 0 is the only slot.
				array[0].FunctionKeyOption = new int[1];
				array[0].FunctionKeyOption[0] = combobox_VFKey_Query_KeyEmu.SelectedIndex;
			}
			int newIndex;
			// If the flag is set, the new record goes after the existing ones. For example, 5
			// groups give newIndex 5 and both lists grow to length 6. This branch reads
			// m_editGroupDataList.Length, so the flag must not be set while that list is null.
			if (CommonModule.m_bGroupListExist)
			{
				newIndex = CommonModule.m_editGroupDataList.Length;
				Array.Resize(ref CommonModule.m_editGroupNameList, newIndex + 1);
				Array.Resize(ref CommonModule.m_editGroupDataList, newIndex + 1);
			}
			else
			{
				// For a first group, both lists are replaced with fresh one-element arrays, and
				// whatever they held before is dropped.
				newIndex = 0;
				CommonModule.m_editGroupNameList = new string[checked(newIndex + 1)];
				CommonModule.m_editGroupDataList = new CommonModule.GROUP_DATA[checked(newIndex + 1)];
			}
			// The name and data lists stay parallel: slot newIndex in each refers to the same
			// group.
			CommonModule.m_editGroupNameList[newIndex] = array[0].Name;
			Array.Copy(array, 0, CommonModule.m_editGroupDataList, newIndex, 1);
		}
	}
}

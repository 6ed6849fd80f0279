/*
 * Maintains the task dialog's device lists: the XL device view, the key-emulation device list with
 * add, edit, delete and Alt+arrow reordering, and the individual device list with add and delete.
 * All device data lives in shared lists on CommonModule (m_XLDeviceInfo, m_KeyEmuDeviceInfo,
 * m_IndividualDeviceInfo). Each device list view has a parallel measures list view whose rows sit
 * at the same indices, and the delete, selection and reorder code relies on that alignment. Add
 * and edit hide this form, copy m_sFSWComPortArray into m_sTempFSWComPortArray, configure a shared
 * dialog from FormFactory and show it modally. On OK the views are rebuilt from the shared lists.
 * The m_bReplaceDeviceListEnable flag makes the selection handlers skip their work while a reorder
 * moves list items.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using FormFactory = itpak.My_Project.FormFactory;

namespace itpak
{
	public partial class AddTaskDlg : Form
	{
		/// <summary>
		/// Clears both XL views and adds one device row and one measures row per m_XLDeviceInfo
		/// entry, so row i in each view always matches entry i. The first column text and the port
		/// column depend on DeviceType. Multi-ID types join their values with " / ", so IDs A and B
		/// give "A / B", and their ports are joined the same way. Indices found in UnitErrList are
		/// drawn in red and flagged to the measures row.
		/// </summary>
		private void UpdateViewXLDeviceInfo(List<int> UnitErrList)
		{
			string text = "";
			string device = "";
			string text2 = "";
			string text3 = "";
			string text4 = "";
			listview_XLDevices.Items.Clear();
			listview_XLMesures.Items.Clear();
			// num is the last index. An empty list gives -1, so the loop returns at once and
			// leaves both views empty.
			int num = CommonModule.m_XLDeviceInfo.Count - 1;
			int index = 0;
			while (true)
			{
				if (index > num)
				{
					return;
				}
				ListViewItem listViewItem = new ListViewItem();
				// With no data assignment the range column shows gDataAssignNone. Otherwise it
				// shows "StartRange:EndRange", so start 2 and end 5 give "2:5".
				if (m_nDataAssign == 0)
				{
					device = ResourceModule.gDataAssignNone;
				}
				else
				{
					device =
						CommonModule.m_XLDeviceInfo[index].StartRange +
						":" +
						CommonModule.m_XLDeviceInfo[index].EndRange;
				}
				// text2 is reset for every row because it is later passed to
				// AddListview_MesuresItem as the port text. The type 99 branch never sets it, so
				// that measures row gets an empty string.
				text2 = string.Empty;
				// Types 0 and 20 have a single ID, and only element 0 is shown and looked up.
				if (CommonModule.m_XLDeviceInfo[index].DeviceType == 0 ||
				    CommonModule.m_XLDeviceInfo[index].DeviceType == 20)
				{
					listViewItem.Text = CommonModule.m_XLDeviceInfo[index].DeviceID[0].ToString();
					text = CommonModule.m_XLDeviceInfo[index].DeviceID[0];
					text2 = CommonModule.GetITComPortFromDeviceID(text, CommonModule.m_XLDeviceInfo[index].DeviceType);
					listViewItem.SubItems.Add(device);
					listViewItem.SubItems.Add(text2);
				}
				else if (CommonModule.m_XLDeviceInfo[index].DeviceType == 1)
				{
					// For type 1 the port lookup always passes 1 as the type, while the branch
					// below passes the entry's own type.
					text = CommonModule.m_XLDeviceInfo[index].DeviceID[0];
					text4 = text;
					text2 = CommonModule.GetITComPortFromDeviceID(text, 1);
					// The join runs over DeviceIDCount, not the array length. A count of 1 skips
					// the loop and leaves only the first ID.
					int num2 = CommonModule.m_XLDeviceInfo[index].DeviceIDCount - 1;
					for (int j = 1; j <= num2; j++)
					{
						text = CommonModule.m_XLDeviceInfo[index].DeviceID[j];
						text4 = text4 + " / " + text;
						text2 = text2 + " / " + CommonModule.GetITComPortFromDeviceID(text, 1);
					}
					listViewItem.Text = text4;
					listViewItem.SubItems.Add(device);
					listViewItem.SubItems.Add(text2);
				}
				else if (CommonModule.m_XLDeviceInfo[index].DeviceType == 2 ||
				         CommonModule.m_XLDeviceInfo[index].DeviceType == 3 ||
				         CommonModule.m_XLDeviceInfo[index].DeviceType == 22)
				{
					// Types 2, 3 and 22 are joined like type 1, but the entry's own DeviceType is
					// passed to each port lookup.
					text = CommonModule.m_XLDeviceInfo[index].DeviceID[0];
					text4 = text;
					text2 = CommonModule.GetITComPortFromDeviceID(text, CommonModule.m_XLDeviceInfo[index].DeviceType);
					int num2 = CommonModule.m_XLDeviceInfo[index].DeviceIDCount - 1;
					for (int j = 1; j <= num2; j++)
					{
						text = CommonModule.m_XLDeviceInfo[index].DeviceID[j];
						text4 = text4 + " / " + text;
						text2 = text2 + " / " + CommonModule.GetITComPortFromDeviceID(text, CommonModule.m_XLDeviceInfo[index].DeviceType);
					}
					listViewItem.Text = text4;
					listViewItem.SubItems.Add(device);
					listViewItem.SubItems.Add(text2);
				}
				else if (CommonModule.m_XLDeviceInfo[index].DeviceType == 10)
				{
					// Type 10 shows only element 0, as "ID(channel)". The port is looked up from
					// the bare ID[0], not from the combined text.
					text = CommonModule.m_XLDeviceInfo[index].DeviceID[0];
					text4 = text;
					text = CommonModule.m_XLDeviceInfo[index].UWaveTChannel[0];
					text4 = text4 + "(" + text + ")";
					listViewItem.Text = text4;
					text2 = CommonModule.GetITComPortFromDeviceID(CommonModule.m_XLDeviceInfo[index].DeviceID[0], 10);
					listViewItem.SubItems.Add(device);
					listViewItem.SubItems.Add(text2);
				}
				else if (CommonModule.m_XLDeviceInfo[index].DeviceType == 12)
				{
					// Type 12 pairs each ID with the channel at the same index. IDs X and Y with
					// channels 1 and 2 give "X(1) / Y(2)".
					text = CommonModule.m_XLDeviceInfo[index].UWaveTChannel[0];
					text4 = CommonModule.m_XLDeviceInfo[index].DeviceID[0] + "(" + text + ")";
					text2 = CommonModule.GetITComPortFromDeviceID(CommonModule.m_XLDeviceInfo[index].DeviceID[0], CommonModule.m_XLDeviceInfo[index].DeviceType);
					int num2 = CommonModule.m_XLDeviceInfo[index].DeviceIDCount - 1;
					for (int j = 1; j <= num2; j++)
					{
						text = CommonModule.m_XLDeviceInfo[index].UWaveTChannel[j];
						text3 = CommonModule.m_XLDeviceInfo[index].DeviceID[j] + "(" + text + ")";
						text4 = text4 + " / " + text3;
						text2 = text2 + " / " + CommonModule.GetITComPortFromDeviceID(CommonModule.m_XLDeviceInfo[index].DeviceID[j], CommonModule.m_XLDeviceInfo[index].DeviceType);
					}
					listViewItem.Text = text4;
					listViewItem.SubItems.Add(device);
					listViewItem.SubItems.Add(text2);
				}
				else if (CommonModule.m_XLDeviceInfo[index].DeviceType == 99)
				{
					// A type 99 row refers to another entry through AssignDataTime, a 1-based
					// position, so AssignDataTime 1 means entry 0. The referenced entry's type
					// picks the label: type 0 or 20 shows ID[0], and type 10 shows "ID(channel)".
					if (CommonModule.m_XLDeviceInfo[CommonModule.m_XLDeviceInfo[index].AssignDataTime - 1].DeviceType == 0)
					{
						text4 = CommonModule.m_XLDeviceInfo[index].DeviceID[0];
					}
					else if (CommonModule.m_XLDeviceInfo[CommonModule.m_XLDeviceInfo[index].AssignDataTime - 1].DeviceType == 10)
					{
						text = CommonModule.m_XLDeviceInfo[index].UWaveTChannel[0];
						text4 = CommonModule.m_XLDeviceInfo[index].DeviceID[0] + "(" + text + ")";
					}
					else if (CommonModule.m_XLDeviceInfo[CommonModule.m_XLDeviceInfo[index].AssignDataTime - 1].DeviceType == 20)
					{
						text4 = CommonModule.m_XLDeviceInfo[index].DeviceID[0];
					}
					listViewItem.Text = text4;
					listViewItem.SubItems.Add(device);
					// The third column shows gDateTime followed by the referenced entry's range. A
					// referenced range of 2 to 5 gives gDateTime + "[2:5]".
					int num3 = CommonModule.m_XLDeviceInfo[index].AssignDataTime - 1;
					listViewItem.SubItems.Add(ResourceModule.gDateTime + "[" + CommonModule.m_XLDeviceInfo[num3].StartRange +
					                          ":" + CommonModule.m_XLDeviceInfo[num3].EndRange + "]");
				}
				listview_XLDevices.Items.Add(listViewItem);
				// flag marks this row as erroneous so the measures row can be drawn to match. The
				// scan stops at the first match, and a null list leaves every row unflagged.
				bool flag = false;
				if (UnitErrList != null)
				{
					foreach (int item in UnitErrList)
					{
						if (item == index)
						{
							listViewItem.ForeColor = Color.Red;
							flag = true;
							break;
						}
					}
				}
				// The measures row is appended in the same pass and in the same order, which keeps
				// its index equal to the device row's index.
				AddListview_MesuresItem(listview_XLMesures.Items, CommonModule.m_XLDeviceInfo[index], text2, flag);
				index++;
			}
		}

		/// <summary>
		/// Adds a key-emulation device through the shared assign-device dialog, opened in add mode.
		/// The dongle check comes first, then a cap of 400 entries: a count of 399 may still add,
		/// and 400 is rejected. The dialog opens only if an IT device or an FSW can still be added.
		/// </summary>
		private void button_KeyEmuDeviceAdd_Click(object sender, EventArgs e)
		{
			if (!CommonModule.CheckUSBDongle(this))
				return;
			if (CommonModule.m_KeyEmuDeviceInfo.Count > 399)
			{
				CommonModule.DisplayError(this, ResourceModule.gMessage44, ResourceModule.gCaption1);
				return;
			}

			bool isEnableAddITDevice = false;
			bool isEnableAddFSW = false;
			if (CommonModule.IsEnableAddITDevice())
				isEnableAddITDevice = true;

			// Task type 1 never offers FSW devices, so for it only IT device availability decides
			// whether the dialog opens.
			if (m_nTaskType != 1)
			{
				if (CommonModule.IsEnableAddFSW())
					isEnableAddFSW = true;
				
			}

			if ((isEnableAddITDevice || isEnableAddFSW))
			{
				Hide();
				
				// The temp array is first reset to empty, then replaced by a shallow Clone when
				// FSW ports exist. The dialog therefore works on a separate array object from
				// m_sFSWComPortArray.
				int tempFSWComPortCount = CommonModule.m_sFSWComPortArray.Length;
				CommonModule.m_sTempFSWComPortArray = new CommonModule.USBIT_DATA[0] { };
				
				if (tempFSWComPortCount > 0)
				{
					CommonModule.m_sTempFSWComPortArray = new CommonModule.USBIT_DATA[tempFSWComPortCount + 1];
					CommonModule.m_sTempFSWComPortArray = (CommonModule.USBIT_DATA[])CommonModule.m_sFSWComPortArray.Clone();
				}
				
				// The dialog is configured in this order before ShowDialog: the allowed device
				// kinds, then add mode with index 0, then the task type and data assignment with
				// an empty third argument.
				FormFactory.AssignDevicedlg.SetDeviceSettingEnabled(isEnableAddITDevice, isEnableAddFSW);
				FormFactory.AssignDevicedlg.SetAssignDeviceEditMode(false, 0);
				FormFactory.AssignDevicedlg.SetDataAssignInfo(m_nTaskType, m_nDataAssign, "");
			
				// The views and the procedure settings are refreshed only on OK. After Cancel the
				// list view is left as it was.
				if (FormFactory.AssignDevicedlg.ShowDialog(this) == DialogResult.OK)
				{
					UpdateViewKeyEmuDeviceInfo(null);
					EnableProcedureConfig();
				}
			
				// Setting TopMost around Show brings this form back to the front without leaving
				// it topmost.
				TopMost = true;
				Show();
				TopMost = false;
			}
			else
			{
				// Neither kind can be added, so both messages are joined into one error.
				string strMessage = ResourceModule.gMessage4 + "\r\n" + ResourceModule.gMessage77;
				CommonModule.DisplayError(this, strMessage, ResourceModule.gCaption1);
			}
		}

		/// <summary>
		/// Deletes the selected key-emulation entry after the user confirms. A DisplayQuestion
		/// result of 1 means proceed. Before removal, the device's used flag is cleared according
		/// to its type, so the device can be assigned again.
		/// </summary>
		private void button_KeyEmuDeviceDelete_Click(object sender, EventArgs e)
		{
			if (!CommonModule.CheckUSBDongle(this))
				return;
			if ((listview_KeyEmuDevices.SelectedItems.Count < 1))
				return;

			int index = listview_KeyEmuDevices.SelectedItems[0].Index;
			if (index > -1)
			{
				string strDeviceNo = listview_KeyEmuDevices.SelectedItems[0].SubItems[0].Text;
				string strMessage = "";
				strMessage = ResourceModule.gMessage6 + "\r\n[ " + strDeviceNo + " ]";
			
				if (CommonModule.DisplayQuestion(this, strMessage, ResourceModule.gCaption2, 0) == 1)
				{
					if (CommonModule.m_KeyEmuDeviceInfo[index].DeviceType == 0)
					{
						CommonModule.SetITDeviceUsed(CommonModule.m_KeyEmuDeviceInfo[index].DeviceID[0], false);
					}
					else if (CommonModule.m_KeyEmuDeviceInfo[index].DeviceType == 1)
					{
						// UBound with dimension 1 is the last array index, so a 3-element DeviceID
						// array gives 2. The loop covers every element whatever DeviceIDCount
						// says.
						int num = Information.UBound(CommonModule.m_KeyEmuDeviceInfo[index].DeviceID, 1);
						for (int i = 0; i <= num; i++)
						{
							CommonModule.SetFSWDeviceUsed(CommonModule.m_KeyEmuDeviceInfo[index].DeviceID[i], false);
						}
					}
					else if (CommonModule.m_KeyEmuDeviceInfo[index].DeviceType == 10)
					{
						// U-Wave devices are released by group ID and channel number. int.Parse
						// throws a FormatException if the channel text is not an integer.
						CommonModule.SetUWaveTDeviceUsed(CommonModule.m_KeyEmuDeviceInfo[index].UWaveGroupID[0],
							int.Parse(CommonModule.m_KeyEmuDeviceInfo[index].UWaveTChannel[0]), false);
					}
					else if (CommonModule.m_KeyEmuDeviceInfo[index].DeviceType == 20)
					{
						CommonModule.SetDP1DeviceUsed(CommonModule.m_KeyEmuDeviceInfo[index].DeviceID[0], false);
					}

					// The same index is removed from the device view, the data list and the
					// measures view, which keeps all three aligned. The buttons are disabled
					// because the selection is gone.
					listview_KeyEmuDevices.Items.RemoveAt(index);
					CommonModule.m_KeyEmuDeviceInfo.RemoveAt(index);
					
					button_KeyEmuDeviceDelete.Enabled = false;
					button_KeyEmuDeviceEdit.Enabled = false;
					
					listview_KeyMesures.Items.RemoveAt(index);
					EnableProcedureConfig();
				}
			}
		}

		/// <summary>
		/// Edits the selected key-emulation entry in the assign-device dialog, opened in edit mode.
		/// The current device is marked unused first so the dialog can offer it again. On Cancel
		/// the used flags are set again by type and task type. On OK the view is rebuilt.
		/// </summary>
		private void button_KeyEmuDeviceEdit_Click(object sender, EventArgs e)
		{
			if (!CommonModule.CheckUSBDongle(this))
				return;
			if ((listview_KeyEmuDevices.SelectedItems.Count < 1))
				return;
			
			bool IsEnableDeviceArea = false;
			int index = listview_KeyEmuDevices.SelectedItems[0].Index;
			// Checks whether the current device is still available. If the check fails, gMessage57
			// and gMessage72 are shown and the method then carries on to open the dialog.
			if (CommonModule.m_KeyEmuDeviceInfo[index].DeviceType == 0)
			{
				IsEnableDeviceArea = CommonModule.IsEnableITDevice(CommonModule.m_KeyEmuDeviceInfo[index].DeviceID[0]);
			}
			else if (CommonModule.m_KeyEmuDeviceInfo[index].DeviceType == 1)
			{
				IsEnableDeviceArea = CommonModule.IsEnableFSW(CommonModule.m_KeyEmuDeviceInfo[index].DeviceID[0]);
			}
			else if (CommonModule.m_KeyEmuDeviceInfo[index].DeviceType == 10)
			{
				IsEnableDeviceArea = CommonModule.IsEnableUWaveRDevice(CommonModule.m_KeyEmuDeviceInfo[index].DeviceID[0]);
			}
			else if (CommonModule.m_KeyEmuDeviceInfo[index].DeviceType == 20)
			{
				IsEnableDeviceArea = CommonModule.IsEnableDPDevice(CommonModule.m_KeyEmuDeviceInfo[index].DeviceID[0]);
			}

			if ((!IsEnableDeviceArea))
			{
				string strMessage = ResourceModule.gMessage57 + "\r\n" + ResourceModule.gMessage72;
				CommonModule.DisplayError(this, strMessage, ResourceModule.gCaption1);
			}

			// The used flag is released for types 0, 10 and 20 only. Type 1 FSW devices are left
			// as they are before the dialog opens.
			if (CommonModule.m_KeyEmuDeviceInfo[index].DeviceType == 0)
			{
				CommonModule.SetITDeviceUsed(CommonModule.m_KeyEmuDeviceInfo[index].DeviceID[0], false);
			}
			else if (CommonModule.m_KeyEmuDeviceInfo[index].DeviceType == 10)
			{
				CommonModule.SetUWaveTDeviceUsed(CommonModule.m_KeyEmuDeviceInfo[index].UWaveGroupID[0],
					int.Parse(CommonModule.m_KeyEmuDeviceInfo[index].UWaveTChannel[0]), false);
			}
			else if (CommonModule.m_KeyEmuDeviceInfo[index].DeviceType == 20)
			{
				CommonModule.SetDP1DeviceUsed(CommonModule.m_KeyEmuDeviceInfo[index].DeviceID[0], false);
			}

			bool isEnableAddITDevice = false;
			bool isEnableAddFSW = false;
			
			if (CommonModule.IsEnableAddITDevice())
				isEnableAddITDevice = true;
			
			
			if (m_nTaskType != 1)
			{
				if (CommonModule.IsEnableAddFSW())
					isEnableAddFSW = true;
				
			}

			Hide();
			int tempFSWComPortCount = CommonModule.m_sFSWComPortArray.Length;
			CommonModule.m_sTempFSWComPortArray = new CommonModule.USBIT_DATA[0] { };
			
			if (tempFSWComPortCount > 0)
			{
				CommonModule.m_sTempFSWComPortArray = new CommonModule.USBIT_DATA[tempFSWComPortCount + 1];
				CommonModule.m_sTempFSWComPortArray = (CommonModule.USBIT_DATA[])CommonModule.m_sFSWComPortArray.Clone();
			}

			FormFactory.AssignDevicedlg.SetDeviceSettingEnabled(isEnableAddITDevice, isEnableAddFSW);
			// Edit mode with the selected index tells the dialog which m_KeyEmuDeviceInfo entry to
			// work on.
			FormFactory.AssignDevicedlg.SetAssignDeviceEditMode(true, index);
			FormFactory.AssignDevicedlg.SetDataAssignInfo(m_nTaskType, m_nDataAssign, "");
			
			if (FormFactory.AssignDevicedlg.ShowDialog(this) == DialogResult.OK)
			{
				// Rebuilding the view clears the selection, so the Delete and Edit buttons are
				// disabled to match.
				button_KeyEmuDeviceDelete.Enabled = false;
				button_KeyEmuDeviceEdit.Enabled = false;
				UpdateViewKeyEmuDeviceInfo(null);
			}
			else
			{
				// On Cancel, types 0, 10 and 20 are marked unused when m_nTaskType is 0 and used
				// otherwise. Type 1 FSW IDs are always marked used.
				if (CommonModule.m_KeyEmuDeviceInfo[index].DeviceType == 0)
				{
					if (m_nTaskType == 0)
					{
						CommonModule.SetITDeviceUsed(CommonModule.m_KeyEmuDeviceInfo[index].DeviceID[0], false);
					}
					else
					{
						CommonModule.SetITDeviceUsed(CommonModule.m_KeyEmuDeviceInfo[index].DeviceID[0], true);
					}
				}
				else if (CommonModule.m_KeyEmuDeviceInfo[index].DeviceType == 1)
				{
					int num = Information.UBound(CommonModule.m_KeyEmuDeviceInfo[index].DeviceID, 1);
					for (int i = 0; i <= num; i++)
					{
						CommonModule.SetFSWDeviceUsed(CommonModule.m_KeyEmuDeviceInfo[index].DeviceID[i], true);
					}
				}
				else if (CommonModule.m_KeyEmuDeviceInfo[index].DeviceType == 10)
				{
					if (m_nTaskType == 0)
					{
						CommonModule.SetUWaveTDeviceUsed(CommonModule.m_KeyEmuDeviceInfo[index].UWaveGroupID[0],
							int.Parse(CommonModule.m_KeyEmuDeviceInfo[index].UWaveTChannel[0]), false);
					}
					else
					{
						CommonModule.SetUWaveTDeviceUsed(CommonModule.m_KeyEmuDeviceInfo[index].UWaveGroupID[0],
							int.Parse(CommonModule.m_KeyEmuDeviceInfo[index].UWaveTChannel[0]), true);
					}
				}
				else if (CommonModule.m_KeyEmuDeviceInfo[index].DeviceType == 20)
				{
					if (m_nTaskType == 0)
					{
						CommonModule.SetDP1DeviceUsed(CommonModule.m_KeyEmuDeviceInfo[index].DeviceID[0], false);
					}
					else
					{
						CommonModule.SetDP1DeviceUsed(CommonModule.m_KeyEmuDeviceInfo[index].DeviceID[0], true);
					}
				}
			}
			
			TopMost = true;
			Show();
			TopMost = false;
		}

		/// <summary>
		/// Selecting a device row also selects the measures row at the same index, and the button
		/// state follows whether anything is selected. The handler returns early while a reorder is
		/// moving items.
		/// </summary>
		private void listview_KeyEmuDevices_SelectedIndexChanged(object sender, EventArgs e)
		{
			var listview = listview_KeyEmuDevices;
			
			
			if (m_bReplaceDeviceListEnable)
				return;
			
			if (listview.SelectedItems.Count > 0)
			{
				button_KeyEmuDeviceDelete.Enabled = true;
				button_KeyEmuDeviceEdit.Enabled = true;
				listview_KeyMesures.Items[listview.SelectedItems[0].Index].Selected = true;
			}
			else
			{
				button_KeyEmuDeviceDelete.Enabled = false;
				button_KeyEmuDeviceEdit.Enabled = false;
			}
		}

		/// <summary>
		/// Mirror of the device-list handler: selecting a measures row selects the device row at
		/// the same index.
		/// </summary>
		private void listview_KeyEmuMesures_SelectedIndexChanged(object sender, EventArgs e)
		{
			var listview = listview_KeyMesures;
			
			if (m_bReplaceDeviceListEnable)
				return;

			if (listview.SelectedItems.Count > 0)
			{
				button_KeyEmuDeviceDelete.Enabled = true;
				button_KeyEmuDeviceEdit.Enabled = true;
				listview_KeyEmuDevices.Items[listview.SelectedItems[0].Index].Selected = true;
			}
			else
			{
				button_KeyEmuDeviceDelete.Enabled = false;
				button_KeyEmuDeviceEdit.Enabled = false;
			}
		}

		/// <summary>
		/// Alt+Down and Alt+Up move the selected key-emulation row one place down or up. The flag
		/// is set while the item is removed and reinserted so the selection handlers skip.
		/// ReplaceListView_KeyEmuDevices then moves the data entry and rebuilds both views.
		/// Example: Alt+Up on row 2 gives nReplaceIndex 1.
		/// </summary>
		private void listview_KeyEmuDevices_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			var listview = (ListView)sender;
			
			if (listview.SelectedItems.Count < 1 || m_bReplaceDeviceListEnable)
				return;

			var item = new ListViewItem();
			int nIndex = 0;
			int nReplaceIndex = 0;
			nIndex = listview.SelectedItems[0].Index;
			
			if (e.KeyCode == Keys.Down && e.Alt)
			{
				// The last row cannot move down, so the method returns before anything is changed
				// or reselected.
				if (nIndex == listview_KeyEmuDevices.Items.Count - 1)
					return;
				
				m_bReplaceDeviceListEnable = true;
				nReplaceIndex = nIndex + 1;
				item = listview_KeyEmuDevices.SelectedItems[0];
				listview_KeyEmuDevices.SelectedItems[0].Remove();
				listview_KeyEmuDevices.Items.Insert(nReplaceIndex, item);
				m_bReplaceDeviceListEnable = false;
				
				ReplaceListView_KeyEmuDevices(nIndex, 1);
			}
			else if (e.KeyCode == Keys.Up && e.Alt)
			{
				// The first row cannot move up.
				if (nIndex == 0)
					return;
				
				m_bReplaceDeviceListEnable = true;
				nReplaceIndex = nIndex - 1;
				item = listview_KeyEmuDevices.SelectedItems[0];
				listview_KeyEmuDevices.SelectedItems[0].Remove();
				listview_KeyEmuDevices.Items.Insert(nReplaceIndex, item);
				m_bReplaceDeviceListEnable = false;
				
				ReplaceListView_KeyEmuDevices(nIndex, 0);
			}
			else
			{
				// Any other key reselects the current row at its own index.
				m_bReplaceDeviceListEnable = false;
				nReplaceIndex = nIndex;
			}
			
			// The rebuild has replaced every item, so the moved row is selected and focused again
			// by its new index.
			listview.Items[nReplaceIndex].Focused = true;
			listview.Items[nReplaceIndex].Selected = true;
			listview.Select();
		}
		
		/// <summary>
		/// Moves entry nIndex of m_KeyEmuDeviceInfo one place by removing it and reinserting a
		/// copy. Direction 0 inserts at nIndex-1 and any other value at nIndex+1. With A,B,C,
		/// moving A down removes it to give B,C, and inserting at 1 gives B,A,C. The method then
		/// rebuilds the key-emulation views.
		/// </summary>
		private void ReplaceListView_KeyEmuDevices(int nIndex, int nDirection)
		{
			if (nIndex < 0)
				return;

			if (nIndex > -1)
			{
				var sKeyEmuDeviceInfo = new CommonModule.KEYEMUDEVICEINFO_LIST();
				sKeyEmuDeviceInfo.DeviceType = CommonModule.m_KeyEmuDeviceInfo[nIndex].DeviceType;
				sKeyEmuDeviceInfo.DeviceIDCount = CommonModule.m_KeyEmuDeviceInfo[nIndex].DeviceIDCount;
				// The device ID and text arrays are copied whole; only element 0 of the U-Wave
				// arrays is copied.
				sKeyEmuDeviceInfo.DeviceID = (string[])CommonModule.m_KeyEmuDeviceInfo[nIndex].DeviceID.Clone();
				sKeyEmuDeviceInfo.TextData = (string[])CommonModule.m_KeyEmuDeviceInfo[nIndex].TextData.Clone();
				// Further fields of the copy are filled from the original entry through the ref
				// parameter before the entry is removed.
				SetPrepareMeasureInfoToKeyEmuDeviceK(ref sKeyEmuDeviceInfo, CommonModule.m_KeyEmuDeviceInfo[nIndex]);
				sKeyEmuDeviceInfo.UWaveGroupID = new int[1];
				sKeyEmuDeviceInfo.UWaveTChannel = new string[1];
				sKeyEmuDeviceInfo.UWaveTDeviceID = new string[1];
				sKeyEmuDeviceInfo.UWaveTDriveMode = new int[1];
				sKeyEmuDeviceInfo.UWaveGroupID[0] = CommonModule.m_KeyEmuDeviceInfo[nIndex].UWaveGroupID[0];
				sKeyEmuDeviceInfo.UWaveTChannel[0] = CommonModule.m_KeyEmuDeviceInfo[nIndex].UWaveTChannel[0];
				sKeyEmuDeviceInfo.UWaveTDeviceID[0] = CommonModule.m_KeyEmuDeviceInfo[nIndex].UWaveTDeviceID[0];
				sKeyEmuDeviceInfo.UWaveTDriveMode[0] = CommonModule.m_KeyEmuDeviceInfo[nIndex].UWaveTDriveMode[0];
				
				CommonModule.m_KeyEmuDeviceInfo.RemoveAt(nIndex);

				if (nDirection == 0)
				{
					CommonModule.m_KeyEmuDeviceInfo.Insert(nIndex - 1, sKeyEmuDeviceInfo);
				}
				else
				{
					CommonModule.m_KeyEmuDeviceInfo.Insert(nIndex + 1, sKeyEmuDeviceInfo);
				}
			}

			UpdateViewKeyEmuDeviceInfo(null);
		}
		/// <summary>
		/// Clears both key-emulation views and adds aligned device and measures rows for each
		/// entry. Only types 0, 1, 10 and 20 get text. Indices in UnitErrList turn red and are
		/// flagged to AddListview_MesuresItem.
		/// </summary>
		private void UpdateViewKeyEmuDeviceInfo(List<int> UnitErrList)
		{
			string device = "";
			string firstDeviceID;
			string deviceSrting = "";
			
			listview_KeyEmuDevices.Items.Clear();
			listview_KeyMesures.Items.Clear();
			int num = CommonModule.m_KeyEmuDeviceInfo.Count - 1;
			int index = 0;
			while (true)
			{
				if (index > num)
				{
					return;
				}
				
				var listViewItem = new ListViewItem();
				// device holds the port text passed to the measures row. It is reset each pass, so
				// any other type adds an empty row and an empty port.
				device = string.Empty;
				if (CommonModule.m_KeyEmuDeviceInfo[index].DeviceType == 0)
				{
					firstDeviceID = CommonModule.m_KeyEmuDeviceInfo[index].DeviceID[0];
					listViewItem.Text = firstDeviceID.ToString();
					device = CommonModule.GetITComPortFromDeviceID(firstDeviceID, 0);
					listViewItem.SubItems.Add(device);
				}
				else if (CommonModule.m_KeyEmuDeviceInfo[index].DeviceType == 1)
				{
					// For type 1 the IDs and their ports are joined with " / " over DeviceIDCount
					// entries, so a count of 1 shows only the first ID.
					firstDeviceID = CommonModule.m_KeyEmuDeviceInfo[index].DeviceID[0];
					deviceSrting = firstDeviceID;
					device = CommonModule.GetITComPortFromDeviceID(firstDeviceID, 1);
					int num2 = CommonModule.m_KeyEmuDeviceInfo[index].DeviceIDCount - 1;
					for (int j = 1; j <= num2; j++)
					{
						firstDeviceID = CommonModule.m_KeyEmuDeviceInfo[index].DeviceID[j];
						deviceSrting = deviceSrting + " / " + firstDeviceID;
						device = device + " / " + CommonModule.GetITComPortFromDeviceID(firstDeviceID, 1);
					}
					listViewItem.Text = deviceSrting;
					listViewItem.SubItems.Add(device);
				}
				else if (CommonModule.m_KeyEmuDeviceInfo[index].DeviceType == 10)
				{
					// Type 10 shows "ID(channel)" from element 0, and its port is looked up from
					// the bare ID.
					firstDeviceID = CommonModule.m_KeyEmuDeviceInfo[index].DeviceID[0];
					deviceSrting = firstDeviceID;
					firstDeviceID = CommonModule.m_KeyEmuDeviceInfo[index].UWaveTChannel[0];
					deviceSrting = deviceSrting + "(" + firstDeviceID + ")";
					listViewItem.Text = deviceSrting;
					device = CommonModule.GetITComPortFromDeviceID(CommonModule.m_KeyEmuDeviceInfo[index].DeviceID[0], 10);
					listViewItem.SubItems.Add(device);
				}
				else if (CommonModule.m_KeyEmuDeviceInfo[index].DeviceType == 20)
				{
					firstDeviceID = CommonModule.m_KeyEmuDeviceInfo[index].DeviceID[0];
					listViewItem.Text = firstDeviceID.ToString();
					device = CommonModule.GetITComPortFromDeviceID(firstDeviceID, 20);
					listViewItem.SubItems.Add(device);
				}

				listview_KeyEmuDevices.Items.Add(listViewItem);
				
				bool boolErrItem = false;
				if (UnitErrList != null)
				{
					foreach (int itErr in UnitErrList)
					{
						if (itErr == index)
						{
							listViewItem.ForeColor = Color.Red;
							boolErrItem = true;
							break;
						}
					}
				}
				
				AddListview_MesuresItem(listview_KeyMesures.Items, CommonModule.m_KeyEmuDeviceInfo[index], device, boolErrItem);

				index++;
			}
		}

		/// <summary>
		/// Adds an individual device through SetIndividualDevicedlg, opened in add mode. It has the
		/// same dongle check, 400-entry cap and hide/show handling as the key-emulation add. Here
		/// FSW availability is checked whatever the task type, and no data assignment info is
		/// passed.
		/// </summary>
		private void button_IndividualDeviceAdd_Click(object sender, EventArgs e)
		{
			if (!CommonModule.CheckUSBDongle(this))
				return;
			if (CommonModule.m_IndividualDeviceInfo.Count > 399)
			{
				CommonModule.DisplayError(this, ResourceModule.gMessage44, ResourceModule.gCaption1);
				return;
			}

			bool isEnableAddITDevice = false;
			bool IsEnableAddFSW = false;

			if (CommonModule.IsEnableAddITDevice())
				isEnableAddITDevice = true;
			
			if (CommonModule.IsEnableAddFSW())
				IsEnableAddFSW = true;

			if ((isEnableAddITDevice || IsEnableAddFSW))
			{
				Hide();
				
				int tempFSWComPortCount = CommonModule.m_sFSWComPortArray.Length;
				CommonModule.m_sTempFSWComPortArray = new CommonModule.USBIT_DATA[0] { };
				
				if ((tempFSWComPortCount > 0))
				{
					CommonModule.m_sTempFSWComPortArray = new CommonModule.USBIT_DATA[tempFSWComPortCount + 1];
					CommonModule.m_sTempFSWComPortArray = (CommonModule.USBIT_DATA[])CommonModule.m_sFSWComPortArray.Clone();
				}
				
				FormFactory.SetIndividualDevicedlg.SetDeviceSettingEnabled(isEnableAddITDevice, IsEnableAddFSW);
				FormFactory.SetIndividualDevicedlg.SetIndividualDeviceEditMode(false, 0);
			
				if (FormFactory.SetIndividualDevicedlg.ShowDialog(this) == DialogResult.OK)
				{
					UpdateViewIndividualDeviceInfo(null);
					EnableProcedureConfig();
				}

				TopMost = true;
				Show();
				TopMost = false;
			}
			else
			{
				string strMessage = ResourceModule.gMessage4 + "\r\n" + ResourceModule.gMessage77;
				CommonModule.DisplayError(this, strMessage, ResourceModule.gCaption1);
			}
		}

		/// <summary>
		/// Deletes the selected individual device after confirmation. Its used flags are released
		/// by type: IT and DP1 entries also release each of their FSWCount attached FSWs. The Excel
		/// workbook is closed only if no remaining entry names the same book.
		/// </summary>
		private void button_IndividualDeviceDelete_Click(object sender, EventArgs e)
		{
			if (!CommonModule.CheckUSBDongle(this))
				return;
			if ((listview_IndividualDevice.SelectedItems.Count < 1))
				return;

			int index = listview_IndividualDevice.SelectedItems[0].Index;
			
			string strFirstDevice;
			string excelBookName = "";
			string excelSheetName = "";
			
			if (index > -1)
			{
				strFirstDevice = listview_IndividualDevice.SelectedItems[0].SubItems[0].Text;
				string strMessage = "";
				strMessage = ResourceModule.gMessage6 + "\r\n[ " + strFirstDevice + " ]";
			
				if (CommonModule.DisplayQuestion(this, strMessage, ResourceModule.gCaption2, 0) == 1)
				{
					if (CommonModule.m_IndividualDeviceInfo[index].DeviceType == 0)
					{
						CommonModule.SetITDeviceUsed(CommonModule.m_IndividualDeviceInfo[index].DeviceID[0], false);
						
						// FSWCount bounds the loop, so a count of 0 releases no FSWs.
						int num = CommonModule.m_IndividualDeviceInfo[index].FSWCount - 1;
						for (int i = 0; i <= num; i++)
						{
							CommonModule.SetFSWDeviceUsed(CommonModule.m_IndividualDeviceInfo[index].FSWInfo[i].FSWID,false);
						}
					}
					else if (CommonModule.m_IndividualDeviceInfo[index].DeviceType == 1)
					{
						int num = Information.UBound(CommonModule.m_IndividualDeviceInfo[index].DeviceID, 1);
						for (int i = 0; i <= num; i++)
						{
							CommonModule.SetFSWDeviceUsed(CommonModule.m_IndividualDeviceInfo[index].DeviceID[i], false);
						}
					}
					else if (CommonModule.m_IndividualDeviceInfo[index].DeviceType == 10)
					{
						CommonModule.SetUWaveTDeviceUsed(CommonModule.m_IndividualDeviceInfo[index].UWaveGroupID[0],
							int.Parse(CommonModule.m_IndividualDeviceInfo[index].UWaveTChannel[0]), false);
					}
					else if (CommonModule.m_IndividualDeviceInfo[index].DeviceType == 20)
					{
						CommonModule.SetDP1DeviceUsed(CommonModule.m_IndividualDeviceInfo[index].DeviceID[0], false);
						
						int num = CommonModule.m_IndividualDeviceInfo[index].FSWCount - 1;
						for (int i = 0; i <= num; i++)
						{
							CommonModule.SetFSWDeviceUsed(CommonModule.m_IndividualDeviceInfo[index].FSWInfo[i].FSWID,false);
						}
					}

					// The book and sheet names are read before RemoveAt, because the entry no
					// longer exists after it.
					excelBookName = CommonModule.m_IndividualDeviceInfo[index].ExcelBookName;
					excelSheetName = CommonModule.m_IndividualDeviceInfo[index].ExcelSheetName;
					
					// All three collections are shortened at the same index, which keeps the
					// device view, the measures view and the data list aligned.
					listview_IndividualDevice.Items.RemoveAt(index);
					listview_IndiviMesures.Items.RemoveAt(index);
					CommonModule.m_IndividualDeviceInfo.RemoveAt(index);
					
					bool boolDoubled = false;
					
					// The book-name comparison ignores case, so "Book1" and "book1" count as the
					// same workbook and keep it open. Example: two entries share a book, and
					// deleting one of them leaves the book open.
					if (CommonModule.m_IndividualDeviceInfo.Count > 0)
					{
						int num2 = CommonModule.m_IndividualDeviceInfo.Count - 1;
						for (int i = 0; i <= num2; i++)
						{
							if (string.Compare(CommonModule.m_IndividualDeviceInfo[i].ExcelBookName, excelBookName, true) == 0)
							{
								boolDoubled = true;
								break;
							}
						}
					}
					if (!boolDoubled)
					{
						CommonModule.FormMain.CloseSpecifiedExcelWorkBook(excelBookName, excelSheetName);
					}
					
					// Only the Delete button is disabled here. The views are then rebuilt from the
					// remaining entries.
					button_IndividualDeviceDelete.Enabled = false;

					UpdateViewIndividualDeviceInfo(null);
					EnableProcedureConfig();
				}
			}
		}
	}
}

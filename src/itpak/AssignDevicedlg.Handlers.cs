/*
 * Runs the event handlers of the device-assignment dialog, where a cell range, a data kind
 * (measured data, string entries or date-time) and a device are picked. Device choice, the radio
 * buttons and the string-entry list all end in SetDeviceTypeView or similar label updates, and
 * these pass the dialog to m_addTaskHelper.SetAssignDevParam. The string-entry list view and
 * CommonModule.m_FSWInputFunctionInfo are kept aligned by index, and every add, edit and delete
 * changes both. SetDataAssignInfo must run before the range filters and task-type checks, since
 * they read m_nTaskType and m_nDataAssign.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace itpak
{
	public partial class AssignDevicedlg : Form
	{
		private void Cancel_Button_Click(object eventSender, EventArgs eventArgs)
		{
			// Setting DialogResult before Close lets the caller of ShowDialog see Cancel.
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// Stores the task type, assignment mode and range that later handlers branch on;
		/// m_nDataAssign chooses which characters the start and end boxes keep.
		/// </summary>
		public void SetDataAssignInfo(int nTaskType, int nDataAssign, string sCellRange)
		{
			m_nTaskType = nTaskType;
			m_nDataAssign = nDataAssign;
			m_sCellRange = sCellRange;
		}

		/// <summary>
		/// m_deviceInfo is indexed by the combo box position, so both must list devices in the same
		/// order.
		/// </summary>
		private void combobox_DeviceList_SelectedIndexChanged(object eventSender, EventArgs eventArgs)
		{
			int nIndex = combobox_DeviceList.SelectedIndex;

			label_SerialNo.Text = m_deviceInfo[nIndex].SerialNo;
			label_Type.Text = m_deviceInfo[nIndex].Type;
			label_COMPort.Text = m_deviceInfo[nIndex].ComPort;

			SetMeasureListInfo(label_COMPort.Text, true);
			SetPrepareEnable(label_COMPort.Text);
			// Resetting the channel to index 0 raises the channel handler, which clears the shown
			// device ID for the new device.
			comboBox_UWaveTChannelList.SelectedIndex = 0;

			// The device's Type string selects the data device type: "UWR" also unlocks the
			// channel controls, "DP1" and all other types lock them.
			if (m_deviceInfo[nIndex].Type == "UWR")
			{
				this.Refresh();
				Label_Channel.Enabled = true;
				comboBox_UWaveTChannelList.Enabled = true;
				label_UWaveTDeviceID.Enabled = true;
				m_nDataDeviceType = CommonModule.DEVTYPE_UWAVET_BIT;
			}
			else if (m_deviceInfo[nIndex].Type == "DP1")
			{
				Label_Channel.Enabled = false;
				comboBox_UWaveTChannelList.Enabled = false;
				label_UWaveTDeviceID.Enabled = false;
				m_nDataDeviceType = CommonModule.DEVTYPE_DP1;
			}
			else
			{
				Label_Channel.Enabled = false;
				comboBox_UWaveTChannelList.Enabled = false;
				label_UWaveTDeviceID.Enabled = false;
				m_nDataDeviceType = CommonModule.DEVTYPE_BIT;
			}

			// Runs last so the helper sees the labels and device type set above.
			m_addTaskHelper.SetAssignDevParam(this);
		}

		private void button_CellRangeSelect_Click(object eventSender, EventArgs eventArgs)
		{
			string sRange = "";
			string[] sTokens;

			// Leaves at once if the workbook sheet cannot be selected, so the boxes keep their old
			// text.
			if (!CommonModule.FormMain.SelectWorkSheet(m_strCurBookName, m_strCurkSheetName))
			{
				return;
			}

			bool bSelected = CommonModule.FormMain.GetSelectionCellRange(ref sRange);
			this.TopMost = true;

			if (bSelected && !string.IsNullOrEmpty(sRange))
			{
				// A range such as "A1:B5" splits into start "A1" and end "B5"; a single cell "C3"
				// gives one token, so start and end are both "C3". Setting the boxes fires their
				// filters, so in row mode "A1:B5" ends as "A" and "B".
				sTokens = sRange.Split(':');
				if (Microsoft.VisualBasic.Information.UBound(sTokens, 1) == 0)
				{
					textbox_AssignStart.Text = sTokens[0];
					textbox_AssignEnd.Text = sTokens[0];
				}
				else
				{
					textbox_AssignStart.Text = sTokens[0];
					textbox_AssignEnd.Text = sTokens[1];
				}
			}

			this.TopMost = false;
		}

		private void textbox_AssignStart_TextChanged(object eventSender, EventArgs eventArgs)
		{
			// Filters the start box in place: in row mode only letters stay, in column mode only
			// digits stay, without leading zeros. In any other mode the buffer stays empty, so all
			// text is removed.
			StringBuilder sBuffer = new StringBuilder(this.Text.Length);
			string sWkBuffer;
			int i;

			if (m_nDataAssign == CommonModule.DATA_ASSIGN_ROW)		//行指定
			{
				sWkBuffer = textbox_AssignStart.Text;
				for (i = 0; i < sWkBuffer.Length; i++)
				{
					char c = sWkBuffer[i];
					if (char.IsLetter(c))
					{
						sBuffer.Append(c);
					}
				}
			}
			else if (m_nDataAssign == CommonModule.DATA_ASSIGN_COLUMN)	//列指定
			{
				sWkBuffer = textbox_AssignStart.Text;
				for (i = 0; i < sWkBuffer.Length; i++)
				{
					char c = sWkBuffer[i];
					if (char.IsDigit(c))
					{
						sBuffer.Append(c);
						// Checked after each append, so leading zeros never stay: "007" becomes
						// "", "", then "7", while "10" stays "10" because only position 0 is
						// tested.
						if (sBuffer[0].ToString() == "0")
						{
							sBuffer.Remove(0, 1);
						}
					}
				}
			}

			//文字列が変更された場合に更新する
			if (textbox_AssignStart.TextLength != sBuffer.Length)
			{
				int nSelectionStart = textbox_AssignStart.SelectionStart;
				int nSelectionLength = textbox_AssignStart.SelectionLength;
				textbox_AssignStart.Text = sBuffer.ToString();
				if ((nSelectionStart >= 0) & (nSelectionLength >= 0))
				{
					textbox_AssignStart.SelectionStart = nSelectionStart;
					textbox_AssignStart.SelectionLength = nSelectionLength;
				}
			}
		}

		private void textbox_AssignEnd_TextChanged(object eventSender, EventArgs eventArgs)
		{
			// Same filter as the start box, applied to the end box: letters in row mode, digits
			// without leading zeros in column mode.
			StringBuilder sBuffer = new StringBuilder(this.Text.Length);
			string sWkBuffer;
			int i;

			if (m_nDataAssign == CommonModule.DATA_ASSIGN_ROW)		//行指定
			{
				sWkBuffer = textbox_AssignEnd.Text;
				for (i = 0; i < sWkBuffer.Length; i++)
				{
					char c = sWkBuffer[i];
					if (char.IsLetter(c))
					{
						sBuffer.Append(c);
					}
				}
			}
			else if (m_nDataAssign == CommonModule.DATA_ASSIGN_COLUMN)	//列指定
			{
				sWkBuffer = textbox_AssignEnd.Text;
				for (i = 0; i < sWkBuffer.Length; i++)
				{
					char c = sWkBuffer[i];
					if (char.IsDigit(c))
					{
						sBuffer.Append(c);
						// "0" then "4" gives "4": the zero is removed before the next digit is
						// appended.
						if (sBuffer[0].ToString() == "0")
						{
							sBuffer.Remove(0, 1);
						}
					}
				}
			}

			//文字列が変更された場合に更新する
			if (textbox_AssignEnd.TextLength != sBuffer.Length)
			{
				int nSelectionStart = textbox_AssignEnd.SelectionStart;
				int nSelectionLength = textbox_AssignEnd.SelectionLength;
				textbox_AssignEnd.Text = sBuffer.ToString();
				if ((nSelectionStart >= 0) & (nSelectionLength >= 0))
				{
					textbox_AssignEnd.SelectionStart = nSelectionStart;
					textbox_AssignEnd.SelectionLength = nSelectionLength;
				}
			}
		}

		private void radiobutton_Data_Click(object eventSender, EventArgs eventArgs)
		{
			string sMessage;
			int nRet;

			// Switching to measured data discards string entries, so the user is asked first when
			// any exist.
			if (CommonModule.m_FSWInputFunctionInfo.Count > 0)
			{
				sMessage = ResourceModule.gMessage59 + "\r\n" + ResourceModule.gMessage60;
				nRet = CommonModule.DisplayQuestion(this, sMessage, ResourceModule.gCaption2, 0);
				// Answer 1 frees each entry's device, then clears the view and the shared list
				// together. Answer 2 reselects the String option and leaves the type unchanged;
				// other answers keep the entries and go on.
				if (nRet == 1)
				{
					int i;
					for (i = 0; i <= CommonModule.m_FSWInputFunctionInfo.Count - 1; i++)
					{
						CommonModule.SetTempFSWDeviceUsed(CommonModule.m_FSWInputFunctionInfo[i].FSWID, false);
					}
					listview_FSWInputFunction.Items.Clear();
					CommonModule.m_FSWInputFunctionInfo.Clear();
				}
				else if (nRet == 2)
				{
					radiobutton_String.Checked = true;
					return;
				}
			}

			// The data type again follows the selected device's Type, as in the device list
			// handler.
			int nIndex = combobox_DeviceList.SelectedIndex;
			if (m_deviceInfo[nIndex].Type == "UWR")
			{
				m_nDataDeviceType = CommonModule.DEVTYPE_UWAVET_BIT;
			}
			else if (m_deviceInfo[nIndex].Type == "DP1")
			{
				m_nDataDeviceType = CommonModule.DEVTYPE_DP1;
			}
			else
			{
				m_nDataDeviceType = CommonModule.DEVTYPE_BIT;
			}

			SetDeviceTypeView();
		}

		private void radiobutton_String_Click(object eventSender, EventArgs eventArgs)
		{
			// Selecting strings needs no prompt; SetDeviceTypeView then shows the string-entry
			// list.
			m_nDataDeviceType = CommonModule.DEVTYPE_STRING;
			SetDeviceTypeView();
		}

		private void radiobutton_DateTime_Click(object eventSender, EventArgs eventArgs)
		{
			// Date-time needs at least one entry in m_XLDeviceInfo; without one an error is shown
			// and the view falls back to the type derived from the selected device.
			if (CommonModule.m_XLDeviceInfo.Count == 0)
			{
				CommonModule.DisplayError(this, ResourceModule.gMessage83, ResourceModule.gCaption1);
				int nIndex = combobox_DeviceList.SelectedIndex;
				if (m_deviceInfo[nIndex].Type == "UWR")
				{
					m_nDataDeviceType = CommonModule.DEVTYPE_UWAVET_BIT;
				}
				else if (m_deviceInfo[nIndex].Type == "DP1")
				{
					m_nDataDeviceType = CommonModule.DEVTYPE_DP1;
				}
				else
				{
					m_nDataDeviceType = CommonModule.DEVTYPE_BIT;
				}
				SetDeviceTypeView();
				return;
			}

			// Same discard prompt as for measured data; answer 2 reselects the String option
			// rather than date-time.
			if (CommonModule.m_FSWInputFunctionInfo.Count > 0)
			{
				string sMessage;
				int nRet;
				sMessage = ResourceModule.gMessage59 + "\r\n" + ResourceModule.gMessage60;
				nRet = CommonModule.DisplayQuestion(this, sMessage, ResourceModule.gCaption2, 0);
				if (nRet == 1)
				{
					int i;
					for (i = 0; i <= CommonModule.m_FSWInputFunctionInfo.Count - 1; i++)
					{
						CommonModule.SetTempFSWDeviceUsed(CommonModule.m_FSWInputFunctionInfo[i].FSWID, false);
					}
					listview_FSWInputFunction.Items.Clear();
					CommonModule.m_FSWInputFunctionInfo.Clear();
				}
				else if (nRet == 2)
				{
					radiobutton_String.Checked = true;
					return;
				}
			}

			m_nDataDeviceType = CommonModule.DEVTYPE_DATETIME;
			SetDeviceTypeView();
		}

		private void SetDeviceTypeView()
		{
			// Disables all preset and tolerance inputs first; only the measured-data branch turns
			// some back on, through SetPrepareEnable.
			PrepareSetInfoEnable(false);

			//データ区分による表示設定
			if ((m_nDataDeviceType == CommonModule.DEVTYPE_BIT) | (m_nDataDeviceType == CommonModule.DEVTYPE_KEYENCE)
				| (m_nDataDeviceType == CommonModule.DEVTYPE_DP1) | (m_nDataDeviceType == CommonModule.DEVTYPE_LKDRIVE) | (m_nDataDeviceType == CommonModule.DEVTYPE_UWAVET_BIT)
				| (m_nDataDeviceType == CommonModule.DEVTYPE_LKDRIVEEX))
			{
				// The end box is only shown for user-task processing with a row or column
				// assignment; it is never hidden here, only in the date-time branch.
				if (CommonModule.m_nTaskProcess == CommonModule.TASK_USER & m_nDataAssign != CommonModule.DATA_ASSIGN_NONE)
				{
					Label1.Visible = true;
					textbox_AssignEnd.Enabled = true;
					textbox_AssignEnd.Visible = true;
				}
				radiobutton_Data.Checked = true;
				radiobutton_String.Checked = false;

				label_DeviceList.Enabled = true;
				combobox_DeviceList.Enabled = true;

				button_AddFSWInput.Enabled = false;
				button_DeleteFSWInput.Enabled = false;
				button_EditFSWInput.Enabled = false;
				listview_FSWInputFunction.Enabled = false;
				// String and date-time are both unchecked before SetPrepareEnable runs, since it
				// returns early when either is checked.
				radiobutton_DateTime.Checked = false;
				label_DateTimeDevice.Enabled = false;
				combobox_DateTimeDevice.Enabled = false;

				label_SerialNo.Text = m_deviceInfo[combobox_DeviceList.SelectedIndex].SerialNo;
				label_Type.Text = m_deviceInfo[combobox_DeviceList.SelectedIndex].Type;
				label_COMPort.Text = m_deviceInfo[combobox_DeviceList.SelectedIndex].ComPort;
				SetMeasureListInfo(label_COMPort.Text, true);
				SetPrepareEnable(label_COMPort.Text);

				if (m_deviceInfo[combobox_DeviceList.SelectedIndex].Type == "UWR")
				{
					this.Refresh();
					Label_Channel.Enabled = true;
					comboBox_UWaveTChannelList.Enabled = true;
					label_UWaveTDeviceID.Enabled = true;
				}
				else
				{
					Label_Channel.Enabled = false;
					comboBox_UWaveTChannelList.Enabled = false;
					label_UWaveTDeviceID.Enabled = false;
				}
			}
			else if ((m_nDataDeviceType == CommonModule.DEVTYPE_STRING) | (m_nDataDeviceType == CommonModule.DEVTYPE_FSW))
			{
				// String and FSW data share this view: device selection is locked and the entry
				// list and add button are opened.
				if (CommonModule.m_nTaskProcess == CommonModule.TASK_USER & m_nDataAssign != CommonModule.DATA_ASSIGN_NONE)
				{
					Label1.Visible = true;
					textbox_AssignEnd.Enabled = true;
					textbox_AssignEnd.Visible = true;
				}

				radiobutton_Data.Checked = false;
				radiobutton_String.Checked = true;

				label_DeviceList.Enabled = false;
				combobox_DeviceList.Enabled = false;
				Label_Channel.Enabled = false;
				comboBox_UWaveTChannelList.Enabled = false;
				label_UWaveTDeviceID.Enabled = false;

				button_AddFSWInput.Enabled = true;
				button_DeleteFSWInput.Enabled = false;
				button_EditFSWInput.Enabled = false;
				listview_FSWInputFunction.Enabled = true;
				radiobutton_DateTime.Checked = false;
				label_DateTimeDevice.Enabled = false;
				combobox_DateTimeDevice.Enabled = false;

				// With entries present, the first one is selected and its device details fill the
				// labels; with none, labels and measure info are blanked.
				if (CommonModule.m_FSWInputFunctionInfo.Count > 0)
				{
					//選択アイテムを先頭行にするため、Itemsで選択
					listview_FSWInputFunction.Items[0].Selected = true;
					label_SerialNo.Text = CommonModule.m_FSWInputFunctionInfo[0].SerialNo;
					label_Type.Text = CommonModule.m_FSWInputFunctionInfo[0].Type;
					label_COMPort.Text = CommonModule.m_FSWInputFunctionInfo[0].ComPort;
					SetMeasureListInfo(label_COMPort.Text, false);
				}
				else
				{
					label_SerialNo.Text = "";
					label_Type.Text = "";
					label_COMPort.Text = "";
					SetMeasureListInfo(null, false);
				}
			}
			else if (m_nDataDeviceType == CommonModule.DEVTYPE_DATETIME)
			{
				// Date-time uses a single cell, so the end box and its label are hidden and only
				// the date-time device list stays active.
				Label1.Visible = false;
				textbox_AssignEnd.Enabled = false;
				textbox_AssignEnd.Visible = false;

				radiobutton_Data.Checked = false;
				radiobutton_String.Checked = false;
				label_DeviceList.Enabled = false;
				combobox_DeviceList.Enabled = false;
				Label_Channel.Enabled = false;
				comboBox_UWaveTChannelList.Enabled = false;
				label_UWaveTDeviceID.Enabled = false;

				button_AddFSWInput.Enabled = false;
				button_DeleteFSWInput.Enabled = false;
				button_EditFSWInput.Enabled = false;
				listview_FSWInputFunction.Enabled = false;
				radiobutton_DateTime.Checked = true;
				label_DateTimeDevice.Enabled = true;
				combobox_DateTimeDevice.Enabled = true;

				label_SerialNo.Text = "";
				label_Type.Text = "";
				label_COMPort.Text = "";
				SetMeasureListInfo(null, false);
			}

			m_addTaskHelper.SetAssignDevParam(this);
		}

		private void button_AddFSWInput_Click(object eventSender, EventArgs eventArgs)
		{
			string sBuffer;

			// When no more entries may be added, an error is shown and the editor is not opened.
			if (CommonModule.IsEnableAddTempFSW())
			{
				// Edit mode false opens the editor for a new entry; on OK the view is rebuilt and
				// the labels show the last entry of the list.
				itpak.My_Project.FormFactory.SetFSWInputdlg.SetFSWInputEditMode(false, 0);
				if (itpak.My_Project.FormFactory.SetFSWInputdlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
				{
					//無線の追加
					int nIndex = CommonModule.m_FSWInputFunctionInfo.Count - 1;
					UpdateViewFSWInputFunctionInfo(nIndex);
				}
			}
			else
			{
				sBuffer = ResourceModule.gMessage5 + "\r\n" + ResourceModule.gMessage74;
				CommonModule.DisplayError(this, sBuffer, ResourceModule.gCaption1);
			}
		}

		private void button_DeleteFSWInput_Click(object eventSender, EventArgs eventArgs)
		{
			if (listview_FSWInputFunction.SelectedItems.Count < 1)
			{
				return;
			}

			// Removing at the same index from the view and the shared list keeps them aligned; the
			// entry's device is freed first, while its FSWID is still readable.
			int nIndex = listview_FSWInputFunction.SelectedItems[0].Index;

			if (nIndex > -1)
			{
				//削除確認メッセージ表示
				string sDeviceID = listview_FSWInputFunction.SelectedItems[0].SubItems[0].Text;
				string sMessage = "";
				sMessage = ResourceModule.gMessage6 + "\r\n" + "[ " + sDeviceID + " ]";
				if (CommonModule.DisplayQuestion(this, sMessage, ResourceModule.gCaption2, 0) == 1)
				{
					CommonModule.SetTempFSWDeviceUsed(CommonModule.m_FSWInputFunctionInfo[nIndex].FSWID, false);
					listview_FSWInputFunction.Items.RemoveAt(nIndex);
					CommonModule.m_FSWInputFunctionInfo.RemoveAt(nIndex);
					// Refreshes labels to the first remaining entry, then turns off delete and
					// edit because the selection is gone.
					SetDeviceTypeView();
					button_DeleteFSWInput.Enabled = false;
					button_EditFSWInput.Enabled = false;
				}
			}
		}

		private void button_EditFSWInput_Click(object eventSender, EventArgs eventArgs)
		{
			if (listview_FSWInputFunction.SelectedItems.Count < 1)
			{
				return;
			}

			int nIndex = listview_FSWInputFunction.SelectedItems[0].Index;

			// The entry's device is marked unused during editing so the editor can offer it again;
			// on cancel it is marked used once more.
			CommonModule.SetTempFSWDeviceUsed(CommonModule.m_FSWInputFunctionInfo[nIndex].FSWID, false);
			// The dialog is hidden while the editor runs and shown again afterwards, with TopMost
			// toggled to bring it to the front.
			this.Hide();
			itpak.My_Project.FormFactory.SetFSWInputdlg.SetFSWInputEditMode(true, nIndex);
			if (itpak.My_Project.FormFactory.SetFSWInputdlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
			{
				//変更しOKボタンをおしてきた
				UpdateViewFSWInputFunctionInfo(nIndex);
			}
			else
			{
				//変更せずにキャンセルボタンをおしてきたとき、使用状態を戻す
				CommonModule.SetTempFSWDeviceUsed(CommonModule.m_FSWInputFunctionInfo[nIndex].FSWID, true);
			}
			button_DeleteFSWInput.Enabled = false;
			button_EditFSWInput.Enabled = false;
			this.TopMost = true;
			this.Show();
			this.TopMost = false;
		}

		/// <summary>
		/// Rebuilds the list view from the shared list in the same order, so view and list indexes
		/// match: columns are FSWID, text data and the com port looked up from the ID. index must
		/// be valid whenever the list is not empty.
		/// </summary>
		public void UpdateViewFSWInputFunctionInfo(int index)
		{
			string sBuffer = "";

			listview_FSWInputFunction.Items.Clear();

			int i;
			for (i = 0; i <= CommonModule.m_FSWInputFunctionInfo.Count - 1; i++)
			{
				ListViewItem item = new ListViewItem();
				item.Text = CommonModule.m_FSWInputFunctionInfo[i].FSWID;
				item.SubItems.Add(CommonModule.m_FSWInputFunctionInfo[i].FSWTextData);
				sBuffer = CommonModule.GetITComPortFromDeviceID(CommonModule.m_FSWInputFunctionInfo[i].FSWID, 1);
				item.SubItems.Add(sBuffer);
				listview_FSWInputFunction.Items.Add(item);
			}

			if (CommonModule.m_FSWInputFunctionInfo.Count > 0)
			{
				label_SerialNo.Text = CommonModule.m_FSWInputFunctionInfo[index].SerialNo;
				label_Type.Text = CommonModule.m_FSWInputFunctionInfo[index].Type;
				label_COMPort.Text = CommonModule.m_FSWInputFunctionInfo[index].ComPort;
				SetMeasureListInfo(label_COMPort.Text, false);
			}
			else
			{
				label_SerialNo.Text = "";
				label_Type.Text = "";
				label_COMPort.Text = "";
				SetMeasureListInfo(null, false);
			}
		}

		private void listview_FSWInputFunction_SelectedIndexChanged(object eventSender, EventArgs eventArgs)
		{
			// Delete and edit are only enabled while an item is selected; the selected row's index
			// reads the matching shared entry.
			if (listview_FSWInputFunction.SelectedItems.Count > 0)
			{
				button_DeleteFSWInput.Enabled = true;
				button_EditFSWInput.Enabled = true;

				int nIndex = listview_FSWInputFunction.SelectedItems[0].Index;

				label_SerialNo.Text = CommonModule.m_FSWInputFunctionInfo[nIndex].SerialNo;
				label_Type.Text = CommonModule.m_FSWInputFunctionInfo[nIndex].Type;
				label_COMPort.Text = CommonModule.m_FSWInputFunctionInfo[nIndex].ComPort;

				SetMeasureListInfo(label_COMPort.Text, false);
			}
			else
			{
				button_DeleteFSWInput.Enabled = false;
				button_EditFSWInput.Enabled = false;
			}
		}

		/// <summary>
		/// Checks the chosen U-WAVE-T channel of the selected "UWR" device. Setting SelectedIndex
		/// inside the handler raises it again, so m_bCheckUWaveT blocks re-entry and every return
		/// path must clear it.
		/// </summary>
		private void combobox_UWAVEChannelList_SelectedIndexChanged(object eventSender, EventArgs eventArgs)
		{
			int nIndex = combobox_DeviceList.SelectedIndex;
			string sGroupID = "";
			string sChannel = "";
			string sDeviceID = "";
			int nDriveMode = CommonModule.MODE_BUTTON;
			int nRet = -1;

			//重複呼出防止-ここから
			if (m_bCheckUWaveT) return;
			if (nIndex == -1) return;
			m_bCheckUWaveT = true;
			//重複呼出防止-ここまで

			if (m_deviceInfo[nIndex].Type == "UWR")
			{
				// Channel index 0 means no channel, so only the device ID label is cleared.
				if (comboBox_UWaveTChannelList.SelectedIndex == 0)
				{
					OK_Button.Focus();
					label_UWaveTDeviceID.Text = "";
				}
				else
				{
					// GroupID is padded to two digits, for example 3 becomes "03", and parsed back
					// to an int for the usage check.
					sGroupID = string.Format("{0:d2}", m_deviceInfo[nIndex].GroupID);
					sChannel = System.Convert.ToString(comboBox_UWaveTChannelList.SelectedItem);

					if (CommonModule.FormMain.IsValidCommPort(m_deviceInfo[nIndex].ComPort))
					{
						// The query is repeated for as long as it returns -1; any other nonzero
						// value rejects the channel.
						while (nRet == -1)
						{
							nRet = CommonModule.GetSpecifiedUWTDeviceInfo(m_deviceInfo[nIndex].ComPort, sGroupID, sChannel, ref sDeviceID, ref nDriveMode);
						}
						if (nRet != 0)
						{
							OK_Button.Focus();
							comboBox_UWaveTChannelList.SelectedIndex = 0;
							label_UWaveTDeviceID.Text = "";
						}
						else
						{
							m_nUWaveTDriveMode = nDriveMode;
							bool nWkUWaveTDrivMode = false;
							// Whether to check for a channel already in use depends on the process
							// and task type: user tasks with type 0 and no assignment or type 1,
							// individual tasks with type 1 or 2.
							if (CommonModule.m_nTaskProcess == CommonModule.TASK_USER)
							{
								if ((m_nTaskType == 0 & m_nDataAssign == CommonModule.DATA_ASSIGN_NONE)
									| (m_nTaskType == 1))
								{
									nWkUWaveTDrivMode = CommonModule.IsUsedUWaveTDevice(int.Parse(sGroupID), int.Parse(sChannel));
								}
							}
							else if (CommonModule.m_nTaskProcess == CommonModule.TASK_INDIVIDUAL)
							{
								if (m_nTaskType == 1 | m_nTaskType == 2)
								{
									nWkUWaveTDrivMode = CommonModule.IsUsedUWaveTDevice(int.Parse(sGroupID), int.Parse(sChannel));
								}
							}

							if (nWkUWaveTDrivMode)
							{
								OK_Button.Focus();
								CommonModule.DisplayError(this, ResourceModule.gMessage28, ResourceModule.gCaption1);
								comboBox_UWaveTChannelList.SelectedIndex = 0;
								label_UWaveTDeviceID.Text = "";
								//重複呼出防止-ここから
								m_bCheckUWaveT = false;
								//重複呼出防止-ここまで
								return;
							}

							OK_Button.Focus();
							label_UWaveTDeviceID.Text = sDeviceID;

							//選択中ユーザ設定者タスクによるチェック
							if ((m_nTaskType == 1) & nDriveMode == CommonModule.MODE_BUTTON)
							{
								OK_Button.Focus();
								nRet = CommonModule.DisplayQuestion(this, "U-WAVE-T " + ResourceModule.gUWaveTMeasMode + " = " + ResourceModule.gUWaveTButtonDriven, ResourceModule.gCaption2, 11);

								if (nRet == 7)
								{
									comboBox_UWaveTChannelList.SelectedIndex = 0;
									label_UWaveTDeviceID.Text = "";
									m_nUWaveTDriveMode = CommonModule.MODE_BUTTON;
									//重複呼出防止-ここから
									m_bCheckUWaveT = false;
									//重複呼出防止-ここまで
									return;
								}
							}

							//選択中ユーザ設定者タスクによるチェック
							if (CommonModule.m_nTaskProcess == CommonModule.TASK_USER)
							{
								// Switch-driven devices prompt in user tasks of type 0 without
								// assignment, and in individual tasks of type 2; answer 7 resets
								// as above.
								if (m_nTaskType == 0 & m_nDataAssign == CommonModule.DATA_ASSIGN_NONE & nDriveMode == CommonModule.MODE_SWITCH)
								{
									OK_Button.Focus();
									nRet = CommonModule.DisplayQuestion(this, "U-WAVE-T " + ResourceModule.gUWaveTMeasMode + " = " + ResourceModule.gUWaveTEventDriven, ResourceModule.gCaption2, 11);

									if (nRet == 7)
									{
										comboBox_UWaveTChannelList.SelectedIndex = 0;
										label_UWaveTDeviceID.Text = "";
										m_nUWaveTDriveMode = CommonModule.MODE_BUTTON;
										//重複呼出防止-ここから
										m_bCheckUWaveT = false;
										//重複呼出防止-ここまで
										return;
									}
								}
							}
							else if (CommonModule.m_nTaskProcess == CommonModule.TASK_INDIVIDUAL)
							{
								if ((m_nTaskType == 2) & nDriveMode == CommonModule.MODE_SWITCH)
								{
									nRet = CommonModule.DisplayQuestion(this, "U-WAVE-T " + ResourceModule.gUWaveTMeasMode + " = " + ResourceModule.gUWaveTEventDriven, ResourceModule.gCaption2, 11);
									OK_Button.Focus();

									if (nRet == 7)
									{
										comboBox_UWaveTChannelList.SelectedIndex = 0;
										label_UWaveTDeviceID.Text = "";
										m_nUWaveTDriveMode = CommonModule.MODE_BUTTON;
										//重複呼出防止-ここから
										m_bCheckUWaveT = false;
										//重複呼出防止-ここまで
										return;
									}
								}
							}
						}
					}
					else
					{
						OK_Button.Focus();
						CommonModule.DisplayError(this, ResourceModule.gMessage12, ResourceModule.gCaption1);
						comboBox_UWaveTChannelList.SelectedIndex = 0;
						label_UWaveTDeviceID.Text = "";
						//重複呼出防止-ここから
						m_bCheckUWaveT = false;
						//重複呼出防止-ここまで
						return;
					}
				}
			}
			else
			{
				// Any device other than "UWR" has no channels, so the list is forced back to index
				// 0.
				OK_Button.Focus();
				comboBox_UWaveTChannelList.SelectedIndex = 0;
				label_UWaveTDeviceID.Text = "";
			}

			//重複呼出防止-ここから
			m_bCheckUWaveT = false;
			//重複呼出防止-ここまで
		}

		/// <summary>
		/// Clears the measure labels and preset texts, then fills them from the USB data read for
		/// comPort. A null or empty port, or data without a serial number, leaves them blank. With
		/// getFlg true the port is added to the helper's port list, but only after valid data is
		/// found.
		/// </summary>
		private void SetMeasureListInfo(string comPort, bool getFlg)
		{
			label_Model.Text = string.Empty;
			label_CodeNo.Text = string.Empty;
			label_KikiSerialNo.Text = string.Empty;
			m_userMngNo = string.Empty;
			textBox_preset.Text = string.Empty;
			textBox_kousaUp.Text = string.Empty;
			textBox_kousaDn.Text = string.Empty;
			label_unit.Text = string.Empty;
			label_unit2.Text = string.Empty;
			label_unit3.Text = string.Empty;

			if (string.IsNullOrEmpty(comPort))
			{
				return;
			}

			itpak.Solronix.USB_ST_DATA stData = null;
			stData = itpak.Solronix.CommonModuleHelper.GetUsbSTData(comPort);
			if (stData == null || string.IsNullOrEmpty(stData.SerialNo))
			{
				return;
			}

			if (getFlg)
			{
				m_addTaskHelper.m_getPortList.Add(comPort);
			}

			label_Model.Text = stData.Model;
			label_CodeNo.Text = stData.ProductCode;
			label_KikiSerialNo.Text = stData.SerialNo;
			label_unit.Text = stData.Unit;
			// All three unit labels show the same unit.
			label_unit2.Text = stData.Unit;
			label_unit3.Text = stData.Unit;
			m_userMngNo = stData.UserMngNo;
		}

		/// <summary>
		/// Disables all preset and tolerance inputs, then enables by rules: nothing for string or
		/// date-time, tolerance boxes for task types other than 0, the preset box only on a two-way
		/// port, and the set checkbox and radios only on a two-way port with task type 1.
		/// </summary>
		public void SetPrepareEnable(string comPort)
		{
			checkbox_EnableSet.Enabled = false;
			radio_zeroset.Enabled = false;
			radio_preset.Enabled = false;
			radio_peekreset.Enabled = false;
			textBox_preset.Enabled = false;
			textBox_kousaUp.Enabled = false;
			textBox_kousaDn.Enabled = false;

			if (radiobutton_String.Checked || radiobutton_DateTime.Checked)
			{
				return;
			}

			if (m_nTaskType != 0)
			{
				textBox_kousaUp.Enabled = true;
				textBox_kousaDn.Enabled = true;
			}

			if (!itpak.Solronix.CommonModuleHelper.IsTwoWayComPort(comPort))
			{
				return;
			}

			textBox_preset.Enabled = true;
			if (m_nTaskType == 1)
			{
				checkbox_EnableSet.Enabled = true;
				radio_zeroset.Enabled = true;
				radio_preset.Enabled = true;
				radio_peekreset.Enabled = true;
			}
		}

		/// <summary>
		/// Sets every preset and tolerance input to the same enabled state; SetDeviceTypeView calls
		/// it with false before deciding which to enable again.
		/// </summary>
		public void PrepareSetInfoEnable(bool flg)
		{
			textBox_kousaUp.Enabled = flg;
			textBox_kousaDn.Enabled = flg;
			checkbox_EnableSet.Enabled = flg;
			radio_zeroset.Enabled = flg;
			radio_preset.Enabled = flg;
			radio_peekreset.Enabled = flg;
			textBox_preset.Enabled = flg;
		}

		/// <summary>
		/// Unlike SetMeasureListInfo, this also unchecks the set options and keeps the model, code
		/// and serial labels.
		/// </summary>
		private void PrepareSetInfoClear()
		{
			checkbox_EnableSet.Checked = false;
			radio_zeroset.Checked = false;
			radio_preset.Checked = false;
			radio_peekreset.Checked = false;
			textBox_preset.Text = string.Empty;
			textBox_kousaUp.Text = string.Empty;
			textBox_kousaDn.Text = string.Empty;
			label_unit.Text = string.Empty;
			label_unit2.Text = string.Empty;
			label_unit3.Text = string.Empty;
		}
	}
}

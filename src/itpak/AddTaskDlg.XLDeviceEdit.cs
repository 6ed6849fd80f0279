using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
namespace itpak
{
	public partial class AddTaskDlg : System.Windows.Forms.Form
	{
		/// <summary>
		/// Edits the selected XL device entry. Book, cell and range must validate first, and the
		/// entry's device is released while the dialog is open.
		/// </summary>
		private void button_XLDeviceEdit_Click(object sender, System.EventArgs e)
		{
			// 編集可能かどうかチェック===============================================
            if (!CommonModule.CheckUSBDongle(this))
                return;
                
			if (this.listview_XLDevices.SelectedItems.Count < 1)
				return;

			// シートが不正な場合は返す
			if (string.IsNullOrEmpty(this.textbox_MasterBookName.Text))
			{
				this.textbox_MasterBookName.Focus();
				CommonModule.DisplayError(this, ResourceModule.gMessage45, ResourceModule.gCaption1);
				return;
			}
			if (string.IsNullOrEmpty(this.textbox_CellRangeStart.Text))
			{
				this.textbox_CellRangeStart.Focus();
				CommonModule.DisplayError(this, ResourceModule.gMessage46, ResourceModule.gCaption1);
				return;
			}
			if (string.IsNullOrEmpty(this.textbox_CellRangeEnd.Text))
			{
				this.textbox_CellRangeEnd.Focus();
				CommonModule.DisplayError(this, ResourceModule.gMessage46, ResourceModule.gCaption1);
				return;
			}

			string XLSheetName = Conversions.ToString(this.combobox_SheetName.SelectedItem);
			// A result of 1 marks the cell as invalid and focuses its field. -1 reports the book
			// and sheet, and any other value passes.
			int res1 = CommonModule.FormMain.IsEnableWorkSheetWithCell(this.textbox_MasterBookName.Text, XLSheetName, this.textbox_CellRangeStart.Text);
			if (res1 == 1)
			{
				this.textbox_CellRangeStart.Focus();
				string message = ResourceModule.gMessage51 + "\r\n" + ResourceModule.gMessage54;
				CommonModule.DisplayError(this, message, ResourceModule.gCaption1);
				return;
			}
			else if (res1 == -1)
			{
				string message = ResourceModule.gMessage36 + "\r\n" + ResourceModule.gMessage37 + "\r\n" + ResourceModule.gBookName + " = " + this.textbox_MasterBookName.Text + "\r\n" + ResourceModule.gSheetname + " = " + XLSheetName;
				CommonModule.DisplayError(this, message, ResourceModule.gCaption1);
				return;
			}
			int res2 = CommonModule.FormMain.IsEnableWorkSheetWithCell(this.textbox_MasterBookName.Text, XLSheetName, this.textbox_CellRangeEnd.Text);
			if (res2 == 1)
			{
				this.textbox_CellRangeEnd.Focus();
				string message = ResourceModule.gMessage52 + "\r\n" + ResourceModule.gMessage54;
				CommonModule.DisplayError(this, message, ResourceModule.gCaption1);
				return;
			}
			else if (res2 == -1)
			{
				string message = ResourceModule.gMessage36 + "\r\n" + ResourceModule.gMessage37 + "\r\n" + ResourceModule.gBookName + " = " + this.textbox_MasterBookName.Text + "\r\n" + ResourceModule.gSheetname + " = " + XLSheetName;
				CommonModule.DisplayError(this, message, ResourceModule.gCaption1);
				return;
			}
			string XLRangeName = this.textbox_CellRangeStart.Text + ":" + this.textbox_CellRangeEnd.Text;
			// The range is checked only after both ends pass on their own, so this message always
			// concerns the combination.
			int res3 = CommonModule.FormMain.IsEnableWorkSheetWithCell(this.textbox_MasterBookName.Text, XLSheetName, XLRangeName);
			if (res3 == 1)
			{
				this.textbox_CellRangeStart.Focus();
				string message = ResourceModule.gMessage53 + "\r\n" + ResourceModule.gMessage54;
				CommonModule.DisplayError(this, message, ResourceModule.gCaption1);
				return;
			}
			else if (res3 == -1)
			{
				string message = ResourceModule.gMessage36 + "\r\n" + ResourceModule.gMessage37 + "\r\n" + ResourceModule.gBookName + " = " + this.textbox_MasterBookName.Text + "\r\n" + ResourceModule.gSheetname + " = " + XLSheetName;
				CommonModule.DisplayError(this, message, ResourceModule.gCaption1);
				return;
			}

			// 割り当て可能なデバイスをチェックする。
			bool EnableFlg = false;
			// Types are checked in pairs (0/2, 1/3, 10/12, 20/22), and 99 always passes. Any other
			// type leaves the flag false.
			int DeviceIndex = this.listview_XLDevices.SelectedItems[0].Index;
            if (CommonModule.m_XLDeviceInfo[DeviceIndex].DeviceType == 0 | CommonModule.m_XLDeviceInfo[DeviceIndex].DeviceType == 2)
            {
                EnableFlg = CommonModule.IsEnableITDevice(CommonModule.m_XLDeviceInfo[DeviceIndex].DeviceID[0]);
            }
            else if (CommonModule.m_XLDeviceInfo[DeviceIndex].DeviceType == 1 | CommonModule.m_XLDeviceInfo[DeviceIndex].DeviceType == 3)
            {
                EnableFlg = CommonModule.IsEnableFSW(CommonModule.m_XLDeviceInfo[DeviceIndex].DeviceID[0]);
            }
            else if (CommonModule.m_XLDeviceInfo[DeviceIndex].DeviceType == 10 | CommonModule.m_XLDeviceInfo[DeviceIndex].DeviceType == 12)
            {
                EnableFlg = CommonModule.IsEnableUWaveRDevice(CommonModule.m_XLDeviceInfo[DeviceIndex].DeviceID[0]);
            }
            else if (CommonModule.m_XLDeviceInfo[DeviceIndex].DeviceType == 99)
            {
                EnableFlg = true;
            }
            else if (CommonModule.m_XLDeviceInfo[DeviceIndex].DeviceType == 20 | CommonModule.m_XLDeviceInfo[DeviceIndex].DeviceType == 22)
            {
                EnableFlg = CommonModule.IsEnableDPDevice(CommonModule.m_XLDeviceInfo[DeviceIndex].DeviceID[0]);
            }

			if (EnableFlg == false)
			{
				string message = ResourceModule.gMessage57 + "\r\n" + ResourceModule.gMessage72;
				CommonModule.DisplayError(this, message, ResourceModule.gCaption1);
			}

			// Foot switch types 1/3 are not released here. The cancel branch marks them used in
			// every case.
			if (CommonModule.m_XLDeviceInfo[DeviceIndex].DeviceType == 0 | CommonModule.m_XLDeviceInfo[DeviceIndex].DeviceType == 2)
			{
                CommonModule.SetITDeviceUsed(CommonModule.m_XLDeviceInfo[DeviceIndex].DeviceID[0], false);
			}
            else if (CommonModule.m_XLDeviceInfo[DeviceIndex].DeviceType == 10 | CommonModule.m_XLDeviceInfo[DeviceIndex].DeviceType == 12)
            {
                CommonModule.SetUWaveTDeviceUsed(CommonModule.m_XLDeviceInfo[DeviceIndex].UWaveGroupID[0], int.Parse(CommonModule.m_XLDeviceInfo[DeviceIndex].UWaveTChannel[0]), false);
            }
            else if (CommonModule.m_XLDeviceInfo[DeviceIndex].DeviceType == 20 | CommonModule.m_XLDeviceInfo[DeviceIndex].DeviceType == 22)
            {
                CommonModule.SetDP1DeviceUsed(CommonModule.m_XLDeviceInfo[DeviceIndex].DeviceID[0], false);
            }

			bool DeviceSetEnableFlg = false;
			bool DataAssignEnableFlg = false;

			// Type 99 enables both device setting and data assignment without checking what can be
			// added.
			if (CommonModule.m_XLDeviceInfo[DeviceIndex].DeviceType == 99)
			{
				DeviceSetEnableFlg = true;
				DataAssignEnableFlg = true;
			}
			else
			{
				if (CommonModule.IsEnableAddITDevice())
				{
					DeviceSetEnableFlg = true;
				}
				else
				{
					DeviceSetEnableFlg = false;
					// The bound is boxed and read through Convert.ToInt32. It is fixed before the
					// loop starts.
					object rslt = CommonModule.m_XLDeviceInfo.Count - 1;
					int cnt = 0;
					while (cnt <= Convert.ToInt32(rslt))
					{
						// A non-99 entry with AssignDataTime -1 has no linked date/time entry.
						// Finding one keeps device setting enabled even when no IT device can be
						// added.
						if (!(CommonModule.m_XLDeviceInfo[cnt].DeviceType == 99) & CommonModule.m_XLDeviceInfo[cnt].AssignDataTime == -1)
						{
							// 設定可能デバイス（データ割り当て不要）が未設定
							DeviceSetEnableFlg = true;
							break;
						}
						cnt += 1;
					}
				}
				// Data assignment is offered only when the task type is not 1 and a foot switch
				// can still be added.
				if (this.m_nTaskType != 1 && CommonModule.IsEnableAddFSW())
				{
					DataAssignEnableFlg = true;
				}
			}


			// 編集処理開始======================================================
			if (CommonModule.m_nTaskProcess == 0)
			{
				// ＜新規作成＞または＜編集＞の場合、編集処理を行う
				this.Hide();

				// 接続済COMTMディバイスを配列にコピー（現在接続済みのCOMTM番号はは選択させない）
				int defCount = CommonModule.m_sFSWComPortArray.Length;
				CommonModule.m_sTempFSWComPortArray = new CommonModule.USBIT_DATA[0];
				if (defCount> 0)
				{
					CommonModule.m_sTempFSWComPortArray = new CommonModule.USBIT_DATA[defCount + 1];
					CommonModule.m_sTempFSWComPortArray = (CommonModule.USBIT_DATA[])CommonModule.m_sFSWComPortArray.Clone();
				}

				bool DelFlg = false;
				// ＜編集＞なので、オリジナルデータを削除する
				int DelIndx = 0;
				// On a non-99 entry, AssignDataTime is the 0-based index of its linked type-99
				// entry. That index is kept so the link can be removed after the dialog.
				if (!(CommonModule.m_XLDeviceInfo[DeviceIndex].DeviceType == 99) & CommonModule.m_XLDeviceInfo[DeviceIndex].AssignDataTime > -1)
				{
					DelFlg = true;
					DelIndx = CommonModule.m_XLDeviceInfo[DeviceIndex].AssignDataTime;
				}

                // Any m_nTaskProcess other than 0 skips this block entirely. The form stays hidden
                // only inside it.
                itpak.My_Project.FormFactory.AssignDevicedlg.SetDeviceSettingEnabled(DeviceSetEnableFlg, DataAssignEnableFlg);
                itpak.My_Project.FormFactory.AssignDevicedlg.SetAssignDeviceEditMode(true, DeviceIndex);
                itpak.My_Project.FormFactory.AssignDevicedlg.SetDataAssignInfo(this.m_nTaskType, this.m_nDataAssign, XLRangeName);
                itpak.My_Project.FormFactory.AssignDevicedlg.SetExcelInfo(this.textbox_MasterBookName.Text, XLSheetName);
				if (itpak.My_Project.FormFactory.AssignDevicedlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
				{
					this.button_XLDeviceDelete.Enabled = false;
					this.button_XLDeviceEdit.Enabled = false;

					int i = -1;

					// オリジナルデータを削除
					if (DelFlg == true)
					{
						//  同一のデバイスが選択された場合は、削除しない
						if (CommonModule.m_XLDeviceInfo[DeviceIndex].AssignDataTime == -1)
						{
							// The old linked entry is removed only if the edited entry no longer
							// links anywhere and the entry at DelIndx is still type 99.
							if (CommonModule.m_XLDeviceInfo[DelIndx].DeviceType == 99)
							{
								CommonModule.m_XLDeviceInfo.RemoveAt(DelIndx);
							}
						}
					}

					// 再度、作り直して入れ直す
					List<CommonModule.DATETIME_DEVICEDATA> withoutNullList = new List<CommonModule.DATETIME_DEVICEDATA>();
					// Snapshot of every type-99 entry, taken before the entries are rebuilt.
					withoutNullList.Clear();

					int cnt = 0;
					object rslt = CommonModule.m_XLDeviceInfo.Count - 1;
					cnt = 0;
					while (cnt <= Convert.ToInt32(rslt))
					{
						if (CommonModule.m_XLDeviceInfo[cnt].DeviceType == 99)
						{
							CommonModule.DATETIME_DEVICEDATA dateTimeDevice = default(CommonModule.DATETIME_DEVICEDATA);
							dateTimeDevice.DeviceID = CommonModule.m_XLDeviceInfo[cnt].DeviceID[0];
							// Substring(0, 2) throws for an ID shorter than two characters.
							// Prefixes other than IT, UW or DP leave Type unset.
							if ((CommonModule.m_XLDeviceInfo[cnt].DeviceID[0].Substring(0, 2) ?? "") == "IT")
							{
								dateTimeDevice.Type = "ITN";
							}
							else if ((CommonModule.m_XLDeviceInfo[cnt].DeviceID[0].Substring(0, 2) ?? "") == "UW")
							{
								dateTimeDevice.Type = "UWR";
							}
							else if ((CommonModule.m_XLDeviceInfo[cnt].DeviceID[0].Substring(0, 2) ?? "") == "DP")
							{
								dateTimeDevice.Type = "DP1";
							}
							dateTimeDevice.GroupID = CommonModule.m_XLDeviceInfo[cnt].UWaveGroupID[0];
							dateTimeDevice.UWaveTChannel = CommonModule.m_XLDeviceInfo[cnt].UWaveTChannel[0];
							dateTimeDevice.UWaveTDeviceID = CommonModule.m_XLDeviceInfo[cnt].UWaveTDeviceID[0];
							dateTimeDevice.UWaveTDriveMode = CommonModule.m_XLDeviceInfo[cnt].UWaveTDriveMode[0];
							dateTimeDevice.AssignDataTimeIndex = CommonModule.m_XLDeviceInfo[cnt].AssignDataTime;
							dateTimeDevice.StartRange = CommonModule.m_XLDeviceInfo[cnt].StartRange;
							dateTimeDevice.EndRange = CommonModule.m_XLDeviceInfo[cnt].EndRange;
							withoutNullList.Add(dateTimeDevice);
						}
						cnt += 1;
					}

					i = -1;
					object rslt1 = CommonModule.m_XLDeviceInfo.Count - 1;
					cnt = 0;
					while (cnt <= Convert.ToInt32(rslt1))
					{
						if (withoutNullList.Count > 0)
						{
							int cnt2 = 0;
							object rslt2 = withoutNullList.Count - 1;
							cnt2 = 0;
							while (cnt2 <= Convert.ToInt32(rslt2))
							{
                                // Matching runs only for task types other than 0. With type 0, i
                                // stays -1 and no entry is rebuilt.
                                if (this.m_nTaskType != 0)
                                {
                                    if ((withoutNullList[cnt2].DeviceID ?? "") == (CommonModule.m_XLDeviceInfo[cnt].DeviceID[0] ?? "") & withoutNullList[cnt2].GroupID == CommonModule.m_XLDeviceInfo[cnt].UWaveGroupID[0] & (withoutNullList[cnt2].UWaveTChannel ?? "") == (CommonModule.m_XLDeviceInfo[cnt].UWaveTChannel[0] ?? "") & withoutNullList[cnt2].AssignDataTimeIndex == CommonModule.m_XLDeviceInfo[cnt].AssignDataTime)
                                    {
                                        i = cnt;
                                        break;
                                    }
                                }
                                cnt2 += 1;
							}
						}
						// The rebuilt entry keeps only DeviceID[0] and TextData[0], in new
						// one-element arrays.
						if (i > -1)
						{
							CommonModule.XLDEVICEINFO_LIST item = default(CommonModule.XLDEVICEINFO_LIST);
							item.AssignDataTime = CommonModule.m_XLDeviceInfo[i].AssignDataTime;
							item.DeviceType = CommonModule.m_XLDeviceInfo[i].DeviceType;
							item.DeviceIDCount = CommonModule.m_XLDeviceInfo[i].DeviceIDCount;
							item.DeviceID = new string[1];
							item.TextData = new string[1];
							item.DeviceID[0] = CommonModule.m_XLDeviceInfo[i].DeviceID[0];
							item.TextData[0] = CommonModule.m_XLDeviceInfo[i].TextData[0];
							item.StartRange = CommonModule.m_XLDeviceInfo[i].StartRange;
							item.EndRange = CommonModule.m_XLDeviceInfo[i].EndRange;
							SetPrepareMeasureInfoToXdeviceX(ref item, CommonModule.m_XLDeviceInfo[i]);
							item.UWaveGroupID = new int[1];
							item.UWaveTChannel = new string[1];
							item.UWaveTDeviceID = new string[1];
							item.UWaveTDriveMode = new int[1];
							item.UWaveGroupID[0] = CommonModule.m_XLDeviceInfo[i].UWaveGroupID[0];
							item.UWaveTChannel[0] = CommonModule.m_XLDeviceInfo[i].UWaveTChannel[0];
							item.UWaveTDeviceID[0] = CommonModule.m_XLDeviceInfo[i].UWaveTDeviceID[0];
							item.UWaveTDriveMode[0] = CommonModule.m_XLDeviceInfo[i].UWaveTDriveMode[0];
							// m_XLDeviceInfo holds structs, so the changed copy is put back.
							// RemoveAt then Insert at the same index has the same effect as
							// assigning through the indexer.
							CommonModule.m_XLDeviceInfo.RemoveAt(i);
							CommonModule.m_XLDeviceInfo.Insert(i, item);
						}
						cnt += 1;
					}
					UpdateViewXLDeviceInfo(null);
				}
				else
				{
					// デバイス選択ダイアログでキャンセルしたときは、ディバイス使用フラグを戻す
					if (CommonModule.m_XLDeviceInfo[DeviceIndex].DeviceType == 0 | CommonModule.m_XLDeviceInfo[DeviceIndex].DeviceType == 2)
					{
						// For IT devices in task type 0 with data assignment on, the device stays
						// released. In every other case it is marked used again.
						if (this.m_nTaskType == 0 & this.m_nDataAssign != 0)
						{
                            CommonModule.SetITDeviceUsed(CommonModule.m_XLDeviceInfo[DeviceIndex].DeviceID[0], false);
						}
						else
						{
                            CommonModule.SetITDeviceUsed(CommonModule.m_XLDeviceInfo[DeviceIndex].DeviceID[0], true);
						}
					}
					else if (CommonModule.m_XLDeviceInfo[DeviceIndex].DeviceType == 1 | CommonModule.m_XLDeviceInfo[DeviceIndex].DeviceType == 3)
					{
						// UBound gives the last index, so every foot switch ID of the entry is
						// marked.
						int k = Information.UBound(CommonModule.m_XLDeviceInfo[DeviceIndex].DeviceID, 1);
						// T-TMは計測定数ディバイスと割り当てディバイスとが別なので、使用中とする
                         int i2 = 0;
                        while (i2 <= k)
						{
                            CommonModule.SetFSWDeviceUsed(CommonModule.m_XLDeviceInfo[DeviceIndex].DeviceID[i2], true);
							i2 += 1;
						}
					}
					else if (CommonModule.m_XLDeviceInfo[DeviceIndex].DeviceType == 10 | CommonModule.m_XLDeviceInfo[DeviceIndex].DeviceType == 12)
					{
						if (this.m_nTaskType == 0 & this.m_nDataAssign != 0)
						{
                            CommonModule.SetUWaveTDeviceUsed(CommonModule.m_XLDeviceInfo[DeviceIndex].UWaveGroupID[0], int.Parse(CommonModule.m_XLDeviceInfo[DeviceIndex].UWaveTChannel[0]), false);
						}
						else
						{
                            CommonModule.SetUWaveTDeviceUsed(CommonModule.m_XLDeviceInfo[DeviceIndex].UWaveGroupID[0], int.Parse(CommonModule.m_XLDeviceInfo[DeviceIndex].UWaveTChannel[0]), true);
						}
					}
                    else if (CommonModule.m_XLDeviceInfo[DeviceIndex].DeviceType == 20 | CommonModule.m_XLDeviceInfo[DeviceIndex].DeviceType == 22)
                    {
                        if (this.m_nTaskType == 0 & this.m_nDataAssign != 0)
                        {
                            CommonModule.SetDP1DeviceUsed(CommonModule.m_XLDeviceInfo[DeviceIndex].DeviceID[0], false);
                        }
                        else
                        {
                            CommonModule.SetDP1DeviceUsed(CommonModule.m_XLDeviceInfo[DeviceIndex].DeviceID[0], true);
                        }
                    }
				}
                this.TopMost = true;
                this.Show();
                this.TopMost = false;
			}
			// 編集処理終了======================================================
		}
		// End of button_XLDeviceEdit_Click(sender, e)

		private void listview_XLDevices_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Keeps listview_XLMesures on the same row index as the device list.
			ListView DeviceSelList = this.listview_XLDevices;

			// While a row is being moved, Remove and Insert raise selection changes. Returning
			// here stops them indexing the other list mid-move.
			if (this.m_bReplaceDeviceListEnable == true)
				return;

			if (DeviceSelList.SelectedItems.Count > 0)
			{
				this.button_XLDeviceDelete.Enabled = true;
				this.button_XLDeviceEdit.Enabled = true;

				// リストビューの表示を同期
				this.listview_XLMesures.Items[DeviceSelList.SelectedItems[0].Index].Selected = true;
			}
			else
			{
				this.button_XLDeviceDelete.Enabled = false;
				this.button_XLDeviceEdit.Enabled = false;
			}
		}
		// End of listview_XLDevices_SelectedIndexChanged(sender, e)

		private void listview_XLMesures_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ListView MesureSelList = this.listview_XLMesures;

			if (this.m_bReplaceDeviceListEnable == true)
				return;

			if (MesureSelList.SelectedItems.Count > 0)
			{
				this.button_XLDeviceDelete.Enabled = true;
				this.button_XLDeviceEdit.Enabled = true;

				// リストビューの表示を同期
				this.listview_XLDevices.Items[MesureSelList.SelectedItems[0].Index].Selected = true;
			}
			else
			{
				this.button_XLDeviceDelete.Enabled = false;
				this.button_XLDeviceEdit.Enabled = false;
			}
		}
		// End of listview_XLMesures_SelectedIndexChanged(sender, e)

		private void listview_XLMesures_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Both XL lists share one reorder handler. The move itself always acts on
			// listview_XLDevices.
			listview_XLDevices_KeyDown(sender, e);
			
		}

		private void listview_XLDevices_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{

			int itemNo = 0, viewNo = 0;
			ListView listview = (ListView)sender;

			// With no selection, or while a move is already running, the key is ignored.
			if (listview.SelectedItems.Count < 1 | this.m_bReplaceDeviceListEnable == true)
				return;

			ListViewItem replaceItem = new ListViewItem();
			itemNo = listview.SelectedItems[0].Index;
			// Alt+Down moves the selected row down one place. The last row cannot move down.
			if (e.KeyCode == System.Windows.Forms.Keys.Down && e.Alt)
			{
				//alt+'↓'
				if (itemNo == (listview.Items.Count - 1))
					return;
				// The flag is held while the row is removed and inserted, so the
				// SelectedIndexChanged handlers return early.
				this.m_bReplaceDeviceListEnable = true;
				viewNo = itemNo + 1;
				replaceItem = this.listview_XLDevices.SelectedItems[0];
				this.listview_XLDevices.SelectedItems[0].Remove();
                this.listview_XLDevices.Items.Insert(viewNo, replaceItem);
                this.listview_XLDevices.Items[viewNo].Selected = true;
                this.listview_XLDevices.Select();
				this.m_bReplaceDeviceListEnable = false;
				// The data list is then moved to match: direction 1 is down and 0 is up.
				ReplaceListView_XLDevices(itemNo, 1);
			}
			else if (e.KeyCode == System.Windows.Forms.Keys.Up && e.Alt)
			{
				//alt+'↑'
				if (itemNo == 0)
					return;
				// Alt+Up moves the selected row up one place. The first row cannot move up.
				this.m_bReplaceDeviceListEnable = true;
				viewNo = itemNo - 1;
                replaceItem = this.listview_XLDevices.SelectedItems[0];
                this.listview_XLDevices.SelectedItems[0].Remove();
				this.listview_XLDevices.Items.Insert(viewNo, replaceItem);
				this.listview_XLDevices.Items[viewNo].Selected = true;
				this.listview_XLDevices.Select();
				this.m_bReplaceDeviceListEnable = false;
				ReplaceListView_XLDevices(itemNo, 0);
			}
			else
			{
                this.m_bReplaceDeviceListEnable = false;
				viewNo = itemNo;
			}
			// The row at viewNo in the sender list ends up focused and selected. For other keys
			// that is the same row.
			listview.Items[viewNo].Focused = true;
			listview.Items[viewNo].Selected = true;
			listview.Focus();
		}
		// End of listview_XLDevices_KeyDown(sender, e)

		private void ReplaceListView_XLDevices(int nIndex, int nDirection)
		{
			// Moves entry nIndex one place (nDirection 0 up, otherwise down), then repairs the
			// date/time links. A type-99 entry stores its target's 1-based position; the target
			// stores the 99 entry's 0-based index.
			if (nIndex < 0)
				return;
			int cnt, cnt2;

			List<CommonModule.DATETIME_DEVICEDATA> withoutNullList = new List<CommonModule.DATETIME_DEVICEDATA>();
			withoutNullList.Clear();

			object rslt = CommonModule.m_XLDeviceInfo.Count - 1;
			cnt = 0;
			while (cnt <= Convert.ToInt32(rslt))
			{
				if (CommonModule.m_XLDeviceInfo[cnt].DeviceType == 99)
				{
					CommonModule.DATETIME_DEVICEDATA dateTimeDevice = default(CommonModule.DATETIME_DEVICEDATA);
					dateTimeDevice.DeviceID = CommonModule.m_XLDeviceInfo[cnt].DeviceID[0];
					if ((CommonModule.m_XLDeviceInfo[cnt].DeviceID[0].Substring(0, 2) ?? "") == "IT")
					{
						dateTimeDevice.Type = "ITN";
					}
					else if ((CommonModule.m_XLDeviceInfo[cnt].DeviceID[0].Substring(0, 2) ?? "") == "UW")
					{
						dateTimeDevice.Type = "UWR";
					}
					else if ((CommonModule.m_XLDeviceInfo[cnt].DeviceID[0].Substring(0, 2) ?? "") == "DP")
					{
						dateTimeDevice.Type = "DP1";
					}
					dateTimeDevice.GroupID = CommonModule.m_XLDeviceInfo[cnt].UWaveGroupID[0];
					dateTimeDevice.UWaveTChannel = CommonModule.m_XLDeviceInfo[cnt].UWaveTChannel[0];
					dateTimeDevice.UWaveTDeviceID = CommonModule.m_XLDeviceInfo[cnt].UWaveTDeviceID[0];
					dateTimeDevice.UWaveTDriveMode = CommonModule.m_XLDeviceInfo[cnt].UWaveTDriveMode[0];
					dateTimeDevice.AssignDataTimeIndex = CommonModule.m_XLDeviceInfo[cnt].AssignDataTime;
					dateTimeDevice.StartRange = CommonModule.m_XLDeviceInfo[cnt].StartRange;
					dateTimeDevice.EndRange = CommonModule.m_XLDeviceInfo[cnt].EndRange;
					// AssignDataTime on a 99 entry is 1-based, e.g. 3 points at index 2. A value
					// below 1 gives a negative index and throws ArgumentOutOfRangeException.
					dateTimeDevice.AssignDataTimeStartRange = CommonModule.m_XLDeviceInfo[CommonModule.m_XLDeviceInfo[cnt].AssignDataTime - 1].StartRange;
					dateTimeDevice.AssignDataTimeEndRange = CommonModule.m_XLDeviceInfo[CommonModule.m_XLDeviceInfo[cnt].AssignDataTime - 1].EndRange;
					withoutNullList.Add(dateTimeDevice);
				}
				cnt += 1;
			}

			if (nIndex > -1)
			{
				CommonModule.XLDEVICEINFO_LIST movedItem = default(CommonModule.XLDEVICEINFO_LIST);
				movedItem.AssignDataTime = CommonModule.m_XLDeviceInfo[nIndex].AssignDataTime;
				movedItem.DeviceType = CommonModule.m_XLDeviceInfo[nIndex].DeviceType;
				movedItem.DeviceIDCount = CommonModule.m_XLDeviceInfo[nIndex].DeviceIDCount;
				// Here the whole arrays are cloned, unlike the one-element copies made for the
				// rebuilt entries below.
				movedItem.DeviceID = (string[])CommonModule.m_XLDeviceInfo[nIndex].DeviceID.Clone();
				movedItem.TextData = (string[])CommonModule.m_XLDeviceInfo[nIndex].TextData.Clone();
				movedItem.StartRange = CommonModule.m_XLDeviceInfo[nIndex].StartRange;
				movedItem.EndRange = CommonModule.m_XLDeviceInfo[nIndex].EndRange;
				SetPrepareMeasureInfoToXdeviceX(ref movedItem, CommonModule.m_XLDeviceInfo[nIndex]);
				movedItem.UWaveGroupID = new int[1];
				movedItem.UWaveTChannel = new string[1];
				movedItem.UWaveTDeviceID = new string[1];
				movedItem.UWaveTDriveMode = new int[1];
				movedItem.UWaveGroupID[0] = CommonModule.m_XLDeviceInfo[nIndex].UWaveGroupID[0];
				movedItem.UWaveTChannel[0] = CommonModule.m_XLDeviceInfo[nIndex].UWaveTChannel[0];
				movedItem.UWaveTDeviceID[0] = CommonModule.m_XLDeviceInfo[nIndex].UWaveTDeviceID[0];
				movedItem.UWaveTDriveMode[0] = CommonModule.m_XLDeviceInfo[nIndex].UWaveTDriveMode[0];
				// The KeyDown handler never moves the first row up or the last row down, so both
				// Insert indices stay in range.
				CommonModule.m_XLDeviceInfo.RemoveAt(nIndex);
				if (nDirection == 0)
				{
					CommonModule.m_XLDeviceInfo.Insert(nIndex - 1, movedItem);
				}
				else
				{
					CommonModule.m_XLDeviceInfo.Insert(nIndex + 1, movedItem);
				}
			}
			int i = -1;
            int nX_cnt = -1;
			int rep_cnt = -1;
			int chk_cnt = -1;
			int aft_cnt = -1;
			rslt = CommonModule.m_XLDeviceInfo.Count - 1;
			cnt = 0;
			// Pass 1 finds each type-99 entry's snapshot by ID, group, channel and range, and
			// records its new 0-based position.
			while (cnt <= Convert.ToInt32(rslt))
			{
				if (CommonModule.m_XLDeviceInfo[cnt].DeviceType == 99)
				{
					rep_cnt = -1;
					object rslt3 = withoutNullList.Count - 1;
                    cnt2 = 0;
					while (cnt2 <= Convert.ToInt32(rslt3))
					{
						if ((CommonModule.m_XLDeviceInfo[cnt].DeviceID[0] ?? "") == (withoutNullList[cnt2].DeviceID ?? "") & CommonModule.m_XLDeviceInfo[cnt].UWaveGroupID[0] == withoutNullList[cnt2].GroupID & (CommonModule.m_XLDeviceInfo[cnt].UWaveTChannel[0] ?? "") == (withoutNullList[cnt2].UWaveTChannel ?? "") & (CommonModule.m_XLDeviceInfo[cnt].StartRange ?? "") == (withoutNullList[cnt2].StartRange ?? "") & (CommonModule.m_XLDeviceInfo[cnt].EndRange ?? "") == (withoutNullList[cnt2].EndRange ?? ""))
						{
							rep_cnt = cnt;
							i = cnt2;
							break;
						}
						cnt2 += 1;
					}
					if (rep_cnt > -1)
					{
						CommonModule.DATETIME_DEVICEDATA dateTimeDevice = default(CommonModule.DATETIME_DEVICEDATA);
						dateTimeDevice.DeviceID = withoutNullList[i].DeviceID;
						dateTimeDevice.Type = withoutNullList[i].Type;
						dateTimeDevice.GroupID = withoutNullList[i].GroupID;
						dateTimeDevice.UWaveTChannel = withoutNullList[i].UWaveTChannel;
						dateTimeDevice.UWaveTDeviceID = withoutNullList[i].UWaveTDeviceID;
						dateTimeDevice.UWaveTDriveMode = withoutNullList[i].UWaveTDriveMode;
						dateTimeDevice.StartRange = withoutNullList[i].StartRange;
						dateTimeDevice.EndRange = withoutNullList[i].EndRange;
						// For example, a type-99 entry now at index 4 records 5.
						dateTimeDevice.AssignDataTimeIndex = rep_cnt + 1;
						dateTimeDevice.AssignDataTimeStartRange = withoutNullList[i].AssignDataTimeStartRange;
						dateTimeDevice.AssignDataTimeEndRange = withoutNullList[i].AssignDataTimeEndRange;
						withoutNullList.RemoveAt(i);
						withoutNullList.Insert(i, dateTimeDevice);
					}
				}
				cnt += 1;
			}

			// Pass 2 finds each target by its date/time entry's target ranges. The target gets the
			// 99 entry's 0-based index, and the 99 entry gets the target's position + 1.
			if (withoutNullList.Count > 0)
			{
				object rslt2 = CommonModule.m_XLDeviceInfo.Count - 1;
				cnt = 0;
				while (cnt <= Convert.ToInt32(rslt2))
				{
                    rep_cnt = -1;
                    aft_cnt = -1;
					if (CommonModule.m_XLDeviceInfo[cnt].DeviceType != 99)
					{
						object rslt3 = withoutNullList.Count - 1;
                        cnt2 = 0;
                        while (cnt2 <= Convert.ToInt32(rslt3))
						{
							if ((CommonModule.m_XLDeviceInfo[cnt].DeviceID[0] ?? "") == (withoutNullList[cnt2].DeviceID ?? "") & CommonModule.m_XLDeviceInfo[cnt].UWaveGroupID[0] == withoutNullList[cnt2].GroupID & (CommonModule.m_XLDeviceInfo[cnt].UWaveTChannel[0] ?? "") == (withoutNullList[cnt2].UWaveTChannel ?? "") & (CommonModule.m_XLDeviceInfo[cnt].StartRange ?? "") == (withoutNullList[cnt2].AssignDataTimeStartRange ?? "") & (CommonModule.m_XLDeviceInfo[cnt].EndRange ?? "") == (withoutNullList[cnt2].AssignDataTimeEndRange ?? ""))
							{
								rep_cnt = cnt;
								chk_cnt = withoutNullList[cnt2].AssignDataTimeIndex - 1;
								aft_cnt = withoutNullList[cnt2].AssignDataTimeIndex - 1;
								nX_cnt = cnt + 1;
								break;
							}
							cnt2 += 1;
						}
					}
					if (rep_cnt > -1)
					{
						CommonModule.XLDEVICEINFO_LIST item = default(CommonModule.XLDEVICEINFO_LIST);
						// For example, a target at index 1 and its date/time entry at index 3 give
						// the target 3 and the date/time entry 2.
						item.AssignDataTime = chk_cnt;
						item.DeviceType = CommonModule.m_XLDeviceInfo[rep_cnt].DeviceType;
						item.DeviceIDCount = CommonModule.m_XLDeviceInfo[rep_cnt].DeviceIDCount;
						item.DeviceID = new string[1];
						item.TextData = new string[1];
						item.DeviceID[0] = CommonModule.m_XLDeviceInfo[rep_cnt].DeviceID[0];
						item.TextData[0] = CommonModule.m_XLDeviceInfo[rep_cnt].TextData[0];
						item.StartRange = CommonModule.m_XLDeviceInfo[rep_cnt].StartRange;
						item.EndRange = CommonModule.m_XLDeviceInfo[rep_cnt].EndRange;
						SetPrepareMeasureInfoToXdeviceX(ref item, CommonModule.m_XLDeviceInfo[rep_cnt]);
						item.UWaveGroupID = new int[1];
						item.UWaveTChannel = new string[1];
						item.UWaveTDeviceID = new string[1];
						item.UWaveTDriveMode = new int[1];
						item.UWaveGroupID[0] = CommonModule.m_XLDeviceInfo[rep_cnt].UWaveGroupID[0];
						item.UWaveTChannel[0] = CommonModule.m_XLDeviceInfo[rep_cnt].UWaveTChannel[0];
						item.UWaveTDeviceID[0] = CommonModule.m_XLDeviceInfo[rep_cnt].UWaveTDeviceID[0];
						item.UWaveTDriveMode[0] = CommonModule.m_XLDeviceInfo[rep_cnt].UWaveTDriveMode[0];
						CommonModule.m_XLDeviceInfo.RemoveAt(rep_cnt);
						CommonModule.m_XLDeviceInfo.Insert(rep_cnt, item);

						CommonModule.XLDEVICEINFO_LIST item2 = default(CommonModule.XLDEVICEINFO_LIST);
						item2.AssignDataTime = nX_cnt;
						item2.DeviceType = CommonModule.m_XLDeviceInfo[aft_cnt].DeviceType;
						item2.DeviceIDCount = CommonModule.m_XLDeviceInfo[aft_cnt].DeviceIDCount;
						item2.DeviceID = new string[1];
						item2.TextData = new string[1];
						item2.DeviceID[0] = CommonModule.m_XLDeviceInfo[aft_cnt].DeviceID[0];
						item2.TextData[0] = CommonModule.m_XLDeviceInfo[aft_cnt].TextData[0];
						item2.StartRange = CommonModule.m_XLDeviceInfo[aft_cnt].StartRange;
						item2.EndRange = CommonModule.m_XLDeviceInfo[aft_cnt].EndRange;
						SetPrepareMeasureInfoToXdeviceX(ref item2, CommonModule.m_XLDeviceInfo[aft_cnt]);
						item2.UWaveGroupID = new int[1];
						item2.UWaveTChannel = new string[1];
						item2.UWaveTDeviceID = new string[1];
						item2.UWaveTDriveMode = new int[1];
						item2.UWaveGroupID[0] = CommonModule.m_XLDeviceInfo[aft_cnt].UWaveGroupID[0];
						item2.UWaveTChannel[0] = CommonModule.m_XLDeviceInfo[aft_cnt].UWaveTChannel[0];
						item2.UWaveTDeviceID[0] = CommonModule.m_XLDeviceInfo[aft_cnt].UWaveTDeviceID[0];
						item2.UWaveTDriveMode[0] = CommonModule.m_XLDeviceInfo[aft_cnt].UWaveTDriveMode[0];
						CommonModule.m_XLDeviceInfo.RemoveAt(aft_cnt);
						CommonModule.m_XLDeviceInfo.Insert(aft_cnt, item2);
					}
					cnt += 1;
				}
			}
			// The list view is rebuilt from the reordered data, so the row positions reflect the
			// final order.
			UpdateViewXLDeviceInfo(null);
			return;
		}
		// End of ReplaceListView_XLDevices(nIndex, nDirection)
	}
} //Namespace

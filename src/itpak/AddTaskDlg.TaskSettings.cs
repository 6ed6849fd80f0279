/*
 * Handles the task-settings side of the task dialog. It copies measurement preset fields between
 * Excel group-data rows and the per-device lists (IT, Excel and KeyEmu), opens an Excel workbook
 * and picks its sheet and cell range, and switches the task type and the data-assignment mode.
 * Dialog state is held in form fields such as m_nTaskType, m_nDataAssign and m_nExcelExistState,
 * while registered devices and FWs live in shared CommonModule collections. The list views are
 * rebuilt row for row from those collections, so a selected row index is also the collection index
 * that the delete handlers remove. Every removal of an FW or device from a collection is preceded
 * by a call that clears its usage mark.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using itpak.My_Project;

namespace itpak
{
	public partial class AddTaskDlg : System.Windows.Forms.Form
	{
			//------------------------------------------------------------------------------
			// EXCEL計測格納領域情報をKeyEmu機器計測情報に設定
			//------------------------------------------------------------------------------
			// 引数   ：dest        格納領域(KeyEmu機器計測情報)
			//          src         格納元データ(EXCEL計測格納領域情報)
			//          srcIndex    格納するデータのインデックス
			//------------------------------------------------------------------------------
			private void SetPrepareMeasureInfoToKeyEmuDevice(ref CommonModule.KEYEMUDEVICEINFO_LIST dest, CommonModule.GROUP_DATA src, int srcIndex)
			{
				// Copies row srcIndex of the group data into a single-device record. Each of the
				// four string arrays becomes a new one-element array, so dest never shares an
				// array with src. A null source array gives a one-element array holding an empty
				// string; for example, a null ST_Serial gives dest.ST_Serial = { "" }.
				dest.ST_UserMngNo = new string[] {
                    (src.ST_UserMngNo == null ? string.Empty : src.ST_UserMngNo[srcIndex])
                };
				dest.ST_Serial = new string[] {
                    (src.ST_Serial == null ? string.Empty : src.ST_Serial[srcIndex])
                };
				dest.ST_Code = new string[] {
                    (src.ST_Code == null ? string.Empty : src.ST_Code[srcIndex])
                };
				dest.ST_Model = new string[] {
                    (src.ST_Model == null ? string.Empty : src.ST_Model[srcIndex])
                };
				// These six preset arrays are indexed without a null check, so each must exist on
				// src and hold at least srcIndex + 1 elements.
				dest.PreSetFlg = src.PreSetFlg[srcIndex];
				dest.PreCommand = src.PreCommand[srcIndex];
				dest.PresetVal = src.PresetVal[srcIndex];
				dest.KousaUpVal = src.KousaUpVal[srcIndex];
				dest.KousaDnVal = src.KousaDnVal[srcIndex];
				dest.PreSeUnit = src.PreSeUnit[srcIndex];

			}

			//------------------------------------------------------------------------------
			// 機器計測情報をEXCEL計測格納領域情報格納領域に設定　： IT機器
			//------------------------------------------------------------------------------
			// 引数   ：dest        格納領域(EXCEL計測格納領域情報)
			//          destIndex   格納する格納領域のインデックス 
			//          src         格納元データ(IT機器計測情報)
			//------------------------------------------------------------------------------
			private void SetPrepareMeasureInfoToGroupDataI(ref CommonModule.GROUP_DATA dest, int destIndex, CommonModule.INDIVIDUALDEVICEINFO_LIST src)
			{
				// Writes only element 0 of each source string array into row destIndex. The
				// destination arrays must already be allocated with more than destIndex elements,
				// because nothing here resizes them.
				dest.ST_UserMngNo[destIndex] = src.ST_UserMngNo == null ? string.Empty : src.ST_UserMngNo[0];
				dest.ST_Serial[destIndex] = src.ST_Serial == null ? string.Empty : src.ST_Serial[0];
				dest.ST_Model[destIndex] = src.ST_Model == null ? string.Empty : src.ST_Model[0];
				dest.ST_Code[destIndex] = src.ST_Code == null ? string.Empty : src.ST_Code[0];
				// The preset scalars are copied as they are. The Excel and KeyEmu variants below
				// perform the same assignments, so the three methods must be kept in step if a
				// field is added.
				dest.PreSetFlg[destIndex] = src.PreSetFlg;
				dest.PreCommand[destIndex] = src.PreCommand;
				dest.PresetVal[destIndex] = src.PresetVal;
				dest.KousaUpVal[destIndex] = src.KousaUpVal;
				dest.KousaDnVal[destIndex] = src.KousaDnVal;
				dest.PreSeUnit[destIndex] = src.PreSeUnit;
			}

			//------------------------------------------------------------------------------
			// 機器計測情報をEXCEL計測格納領域情報格納領域に設定　： EXCEL機器
			//------------------------------------------------------------------------------
			// 引数   ：dest        格納領域(EXCEL計測格納領域情報)
			//          destIndex   格納する格納領域のインデックス 
			//          src         格納元データ(EXCEL機器計測情報)
			//------------------------------------------------------------------------------
			private void SetPrepareMeasureInfoToGroupDataX(ref CommonModule.GROUP_DATA dest, int destIndex, CommonModule.XLDEVICEINFO_LIST src)
			{
				// Same row write as the IT variant, but the source is an Excel device record. A
				// null source string array stores an empty string in that row.
				dest.ST_UserMngNo[destIndex] = src.ST_UserMngNo == null ? string.Empty : src.ST_UserMngNo[0];
				dest.ST_Serial[destIndex] = src.ST_Serial == null ? string.Empty : src.ST_Serial[0];
				dest.ST_Model[destIndex] = src.ST_Model == null ? string.Empty : src.ST_Model[0];
				dest.ST_Code[destIndex] = src.ST_Code == null ? string.Empty : src.ST_Code[0];
				dest.PreSetFlg[destIndex] = src.PreSetFlg;
				dest.PreCommand[destIndex] = src.PreCommand;
				dest.PresetVal[destIndex] = src.PresetVal;
				dest.KousaUpVal[destIndex] = src.KousaUpVal;
				dest.KousaDnVal[destIndex] = src.KousaDnVal;
				dest.PreSeUnit[destIndex] = src.PreSeUnit;
			}

			//------------------------------------------------------------------------------
			// 機器計測情報をEXCEL計測格納領域情報格納領域に設定　： KeyEmu機器
			//------------------------------------------------------------------------------
			// 引数   ：dest        格納領域(EXCEL計測格納領域情報)
			//          destIndex   格納する格納領域のインデックス 
			//          src         格納元データ(KeyEmu機器計測情報)
			//------------------------------------------------------------------------------
			private void SetPrepareMeasureInfoToGroupDataK(ref CommonModule.GROUP_DATA dest, int destIndex, CommonModule.KEYEMUDEVICEINFO_LIST src)
			{
				// Same row write for a KeyEmu device record. It is the reverse of
				// SetPrepareMeasureInfoToKeyEmuDevice, so a round trip through both keeps every
				// copied field.
				dest.ST_UserMngNo[destIndex] = src.ST_UserMngNo == null ? string.Empty : src.ST_UserMngNo[0];
				dest.ST_Serial[destIndex] = src.ST_Serial == null ? string.Empty : src.ST_Serial[0];
				dest.ST_Model[destIndex] = src.ST_Model == null ? string.Empty : src.ST_Model[0];
				dest.ST_Code[destIndex] = src.ST_Code == null ? string.Empty : src.ST_Code[0];
				dest.PreSetFlg[destIndex] = src.PreSetFlg;
				dest.PreCommand[destIndex] = src.PreCommand;
				dest.PresetVal[destIndex] = src.PresetVal;
				dest.KousaUpVal[destIndex] = src.KousaUpVal;
				dest.KousaDnVal[destIndex] = src.KousaDnVal;
				dest.PreSeUnit[destIndex] = src.PreSeUnit;
			}

			//------------------------------------------------------------------------------
			// EXCEL計測格納領域情報をEXCEL機器計測情報に設定
			//------------------------------------------------------------------------------
			// 引数   ：dest        格納領域(EXCEL機器計測情報)
			//          src         格納元データ(EXCEL計測格納領域情報)
			//------------------------------------------------------------------------------
			private void SetPrepareMeasureInfoToXdeviceX(ref CommonModule.XLDEVICEINFO_LIST dest, CommonModule.XLDEVICEINFO_LIST src)
			{
				// Copies between two records of the same type and keeps only the first element of
				// each string array. For example, a source ST_Serial of { "A", "B" } becomes { "A"
				// } on dest. Because new arrays are built, a later change to dest's string arrays
				// does not reach src.
				dest.ST_UserMngNo = new string[] {
                    (src.ST_UserMngNo == null ? string.Empty : src.ST_UserMngNo[0])
                };
				dest.ST_Serial = new string[] {
                    (src.ST_Serial == null ? string.Empty : src.ST_Serial[0])
                };
				dest.ST_Code = new string[] {
                    (src.ST_Code == null ? string.Empty : src.ST_Code[0])
                };
				dest.ST_Model = new string[] {
                    (src.ST_Model == null ? string.Empty : src.ST_Model[0])
                };
				// The scalar preset fields are plain assignments, unlike the string arrays above.
				dest.PreSetFlg = src.PreSetFlg;
				dest.PreCommand = src.PreCommand;
				dest.PresetVal = src.PresetVal;
				dest.KousaUpVal = src.KousaUpVal;
				dest.KousaDnVal = src.KousaDnVal;
				dest.PreSeUnit = src.PreSeUnit;

			}

			//------------------------------------------------------------------------------
			// EXCEL計測格納領域情報をKeyEmu機器計測情報に設定
			//------------------------------------------------------------------------------
			// 引数   ：dest        格納領域(KeyEmu機器計測情報)
			//          src         格納元データ(KeyEmu計測格納領域情報)
			//------------------------------------------------------------------------------
			private void SetPrepareMeasureInfoToKeyEmuDeviceK(ref CommonModule.KEYEMUDEVICEINFO_LIST dest, CommonModule.KEYEMUDEVICEINFO_LIST src)
			{
				// The KeyEmu counterpart of SetPrepareMeasureInfoToXdeviceX. It builds fresh
				// one-element string arrays from element 0, or an empty string when the source
				// array is null.
				dest.ST_UserMngNo = new string[] {
                    (src.ST_UserMngNo == null ? string.Empty : src.ST_UserMngNo[0])
                };
				dest.ST_Serial = new string[] {
                    (src.ST_Serial == null ? string.Empty : src.ST_Serial[0])
                };
				dest.ST_Code = new string[] {
                    (src.ST_Code == null ? string.Empty : src.ST_Code[0])
                };
				dest.ST_Model = new string[] {
                    (src.ST_Model == null ? string.Empty : src.ST_Model[0])
                };
				// The scalar preset values are assigned directly after the string arrays.
				dest.PreSetFlg = src.PreSetFlg;
				dest.PreCommand = src.PreCommand;
				dest.PresetVal = src.PresetVal;
				dest.KousaUpVal = src.KousaUpVal;
				dest.KousaDnVal = src.KousaDnVal;
				dest.PreSeUnit = src.PreSeUnit;

			}

			//------------------------------------------------------------------------------
			// IT機器計測履歴リストビューの表示更新
			//------------------------------------------------------------------------------
			// 引数     ：nSelectedIndex  対象IT機器のインデックス
			// 戻り値   ：なし
			//------------------------------------------------------------------------------
			private void UpdateViewIndividualFSWList(int nSelectedIndex)
			{
				// Rebuilds the FW list for one IT device. The list columns are FW ID, function
				// text and the COM port looked up from the FW ID.
				string strFuncStr = "";
				string strComPort2 = "";
				ListViewItem objListItem;
				int lngFSW_Index;

				//計測履歴の消去
				//計測項目リストビューの更新
				listview_IndividualFSW.Items.Clear();
				// The loop count comes from FSWCount rather than the length of FSWInfo, so FSWInfo
				// must hold at least FSWCount entries. A count of 0 leaves the list empty.
				for (lngFSW_Index = 0; lngFSW_Index <= CommonModule.m_IndividualDeviceInfo[nSelectedIndex].FSWCount - 1; lngFSW_Index++)
				{
					objListItem = new ListViewItem();
					objListItem.Text = CommonModule.m_IndividualDeviceInfo[nSelectedIndex].FSWInfo[lngFSW_Index].FSWID;
                    strFuncStr = itpak.Solronix.CommonModuleHelper.GetFwFunctionStr(CommonModule.m_IndividualDeviceInfo[nSelectedIndex].FSWInfo[lngFSW_Index].FSWFunction);
					objListItem.SubItems.Add(strFuncStr);
					// The second argument 1 is passed as it stands to the COM-port lookup.
					// UpdateViewXLFSWInfo and UpdateViewKeyEmuFSWInfo pass the same value.
					strComPort2 = CommonModule.GetITComPortFromDeviceID(CommonModule.m_IndividualDeviceInfo[nSelectedIndex].FSWInfo[lngFSW_Index].FSWID, 1);
					objListItem.SubItems.Add(strComPort2);
					listview_IndividualFSW.Items.Add(objListItem);
				}
			}

			/// <summary>
			/// Lets the user browse for a workbook, closes any workbook already shown, opens the
			/// new one and fills the sheet combo box. Nothing happens unless the dongle check
			/// passes.
			/// </summary>
			private void button_ExcelFileRef_Click(System.Object eventSender, System.EventArgs eventArgs)
			{
				if (!CommonModule.CheckUSBDongle(this))
				{
					return;
				}
				int i;
				var dlgFileOpen = new System.Windows.Forms.OpenFileDialog();
				dlgFileOpen.InitialDirectory = CommonModule.m_strLastExcelPath;
				// The filter has five entries. Entry 1, selected below, combines all four
				// extensions. The others match one extension each.
				dlgFileOpen.Filter = ResourceModule.gExcelFileFilter + "(*.xls;*.xlsx;*.xlsm;*.xlsb)|*.xls;*.xlsx;*.xlsm;*.xlsb|" + ResourceModule.gExcel2003FileFilter + "(*.xls)|*.xls|" + ResourceModule.gExcel2007FileFilter + "(*.xlsx)|*.xlsx|" + ResourceModule.gExcel2007MacroEnabledFileFilter + "(*.xlsm)|*.xlsm|" + ResourceModule.gExcel2007BinaryFileFilter + "(*.xlsb)|*.xlsb";
				dlgFileOpen.FilterIndex = 1;
				dlgFileOpen.RestoreDirectory = true;

				if (dlgFileOpen.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
				{
					// A workbook already named in the text box is closed first. If the close
					// reports false, which the code treats as the user cancelling, the handler
					// returns and the old book stays selected.
					if (!string.IsNullOrEmpty(textbox_MasterBookName.Text))
					{
						if (!CommonModule.FormMain.CloseWorkBook(textbox_MasterBookName.Text))
						{
							//キャンセル
							return;
						}

					    textbox_MasterBookName.Text = "";
                        m_sToolTipMsg.SetToolTip(textbox_MasterBookName, "");
                    }
					// Setting -1 before the call means a failed open leaves the "not opened"
					// state. Any value above -1 counts as success.
					m_nExcelExistState = -1;
					m_nExcelExistState = CommonModule.FormMain.OpenWorkBook(dlgFileOpen.FileName);

					if (m_nExcelExistState > -1)
					{
						// ファイルの存在チェック
						textbox_MasterBookName.Text = dlgFileOpen.FileName;
                        m_sToolTipMsg.SetToolTip(textbox_MasterBookName, dlgFileOpen.FileName);
                        button_SelectCellRange.Enabled = true;
						EleHostButton_SelectCellRange.Enabled = true;
						combobox_SheetName.Enabled = true;
						combobox_SheetName.Items.Clear();

						// UBound on dimension 1 gives the last index of m_WorkSheetArray, so the
						// loop adds every sheet name.
						for (i = 0; i <= Information.UBound(CommonModule.m_WorkSheetArray, 1); i++)
						{
							combobox_SheetName.Items.Add(CommonModule.m_WorkSheetArray[i]);
						}

						//Sheet名が見えないのでスクロールバーを出すようにしておく
						Graphics graphics = combobox_SheetName.CreateGraphics();
						float maxWidth = 0;
						foreach (string s in combobox_SheetName.Items)
						{
							maxWidth = Math.Max(maxWidth, graphics.MeasureString(s, combobox_SheetName.Font).Width);
						}
						combobox_SheetName.DropDownWidth = System.Convert.ToInt32(maxWidth);

						// Selecting index 0 raises combobox_SheetName_SelectedIndexChanged, which
						// activates that sheet in Excel and brings this form back to the front.
						combobox_SheetName.SelectedIndex = 0;

						// Only a successful open records the path. The next browse then starts in
						// that folder through InitialDirectory.
						CommonModule.UpdateLastExcelFilePath(dlgFileOpen.FileName);

					}
					else
					{
						// ファイルの存在チェック
						button_SelectCellRange.Enabled = false;
						EleHostButton_SelectCellRange.Enabled = false;
						combobox_SheetName.Enabled = false;
						combobox_SheetName.Items.Clear();
					}
				}
			}


			/// <summary>
			/// Switches to "no assignment" mode (m_nDataAssign 0). If that would discard registered
			/// Excel FWs or any VF key choice other than index 0, the user is asked first.
			/// </summary>
			private void radiobutton_NoAssign_Click(System.Object eventSender, System.EventArgs eventArgs)
			{
				int i;
				int mRet;
				string strWk;
				bool boolRet;
				boolRet = false;
				if (CommonModule.m_XLFSWInfo.Count > 0)
				{
					boolRet = true;
				}
				// Index 0 of each VF key combo box is treated as the unset state. Any other index
				// counts as data that would be lost.
				if (combobox_VFKey_Query.SelectedIndex != 0)
				{
					boolRet = true;
				}
				if (combobox_VFKey_Cancel.SelectedIndex != 0)
				{
					boolRet = true;
				}
				if (combobox_VFKey_Skip.SelectedIndex != 0)
				{
					boolRet = true;
				}
				if (boolRet)
				{
					strWk = ResourceModule.gMessage55 + "\r\n" + ResourceModule.gMessage56;
					mRet = CommonModule.DisplayQuestion(this, strWk, ResourceModule.gCaption2, 0);
					// On OK, every Excel FW is released and removed, and the three VF key combo
					// boxes are reset to index 0 before the mode changes.
					if (mRet == (int)MsgBoxResult.Ok)
					{
						//削除
						//XLFSWありの場合は、全て消す
						if (CommonModule.m_XLFSWInfo.Count > 0)
						{
							for (i = 0; i <= CommonModule.m_XLFSWInfo.Count - 1; i++)
							{
								CommonModule.SetFSWDeviceUsed(CommonModule.m_XLFSWInfo[i].FSWID, false);
							}
							listview_XLFSW.Items.Clear();
							CommonModule.m_XLFSWInfo.Clear();
						}
						combobox_VFKey_Query.SelectedIndex = 0;
						combobox_VFKey_Cancel.SelectedIndex = 0;
						combobox_VFKey_Skip.SelectedIndex = 0;
					}
					else if (mRet == (int)MsgBoxResult.Cancel)
					{
						// On Cancel, the radio buttons are set back from m_nDataAssign (0 none, 1
						// column, 2 row) and the handler returns, so the earlier mode and its data
						// stay. Only a Cancel answer keeps the previous mode.
						switch (m_nDataAssign)
						{
							case 0:
								radiobutton_NoAssign.Checked = true;
								radiobutton_AssignColumn.Checked = false;
								radiobutton_AssignRow.Checked = false;
								break;
							case 1:
								radiobutton_NoAssign.Checked = false;
								radiobutton_AssignColumn.Checked = true;
								radiobutton_AssignRow.Checked = false;
								break;
							case 2:
								radiobutton_NoAssign.Checked = false;
								radiobutton_AssignColumn.Checked = false;
								radiobutton_AssignRow.Checked = true;
								break;
						}
						return;
					}
				}
				// Reached when nothing needed confirming or the user did not cancel. Passing false
				// to EnableControlNoAssignSelected switches the controls to their no-assignment
				// state.
				m_nDataAssign = 0;
				EnableControlNoAssignSelected(false);
			}
			private void radiobutton_AssignColumn_Click(System.Object eventSender, System.EventArgs eventArgs)
			{
				// Column assignment is stored as 1. These two handlers never ask for confirmation,
				// because leaving no-assignment mode discards nothing.
				m_nDataAssign = 1;
				EnableControlNoAssignSelected(true);
			}
			private void radiobutton_AssignRow_Click(System.Object eventSender, System.EventArgs eventArgs)
			{
				m_nDataAssign = 2;
				EnableControlNoAssignSelected(true);
			}

			//------------------------------------------------------------------------------
			// パブリック関数
			//------------------------------------------------------------------------------
			//------------------------------------------------------------------------------
			// 編集タスクインデックス設定
			//------------------------------------------------------------------------------
			// 引数      ：nIndex
			// 戻り値    ：なし
			//------------------------------------------------------------------------------
			public void SetEditTaskIndex(int nIndex)
			{
				// Only stores the index in m_nEditTaskIndex. No control is refreshed here.
				m_nEditTaskIndex = nIndex;
			}

			//------------------------------------------------------------------------------
			// タスクダイアログモード設定
			//------------------------------------------------------------------------------
			// 引数    ：nMode　0:新規      1：設定変更
			// 戻り値    ：なし
			//------------------------------------------------------------------------------
			public void SetDialogViewMode(int nMode)
			{
				// Only stores the mode in m_nDialogMode. No control is refreshed here.
				m_nDialogMode = nMode;
			}

			/// <summary>
			/// Changes the task type (0, 1 or 2) and keeps the controls and shared device lists
			/// consistent with it. A change that is refused writes m_nTaskType back into the combo
			/// box.
			/// </summary>
			private void comboBox_TaskType_SelectedIndexChanged(System.Object eventSender, System.EventArgs eventArgs)
			{
				int i, j;
				int nRet = 0;
                bool bContinue = true;

				//------------------------------------------------------------------------------
				// 変更可能状態
				//------------------------------------------------------------------------------
				if (m_nTaskType != comboBox_TaskType.SelectedIndex)
				{
					//実行、Excelへ変更ならば変更することは大丈夫
					switch (comboBox_TaskType.SelectedIndex)
					{
						// Type 0. When m_nTaskProcess is 0, leaving type 2 first runs
						// UpdateExcelControlsFromIndividual, and the no-assignment radio button is
						// re-enabled. For any other process value, the optional-individual
						// controls are enabled instead.
						case 0:
							if (CommonModule.m_nTaskProcess == 0)
							{
								//Excelだったら無選択に戻しておく
								if (m_nTaskType == 2)
								{
									UpdateExcelControlsFromIndividual();
								}
								m_nTaskType = 0;
								radiobutton_NoAssign.Enabled = true;
							}
							else
							{
								m_nTaskType = 0;
								EnableControlOptionalIndivisualSelected(true);
							}
							break;
						// Type 1. When m_nTaskProcess is 0, leaving type 2 only refreshes the
						// Excel controls. Otherwise, if IsStringInputFSW reports true, the user
						// must confirm clearing every Excel device and FW before the switch.
						case 1:

                            //既にExcel側に機器が登録されていたらメッセージよりキャンセル状態でない場合のみ
                            if (CommonModule.m_nTaskProcess == 0)
                            {

                                //IT機器からExcelへの切り替え
                                if (m_nTaskType == 2)
                                {
                                    UpdateExcelControlsFromIndividual();
                                }
                                else if (IsStringInputFSW())
                                {
                                    string strMessage = ResourceModule.gMessage42 + "\r\n" + ResourceModule.gMessage43;
                                    nRet = CommonModule.DisplayQuestion(this, strMessage, ResourceModule.gCaption2, 0);
                                    if (nRet == (int)MsgBoxResult.Ok)
                                    {
                                        for (i = 0; i <= CommonModule.m_XLDeviceInfo.Count - 1; i++)
                                        {
                                            // Usage marks are released by device type. Types 0 and
                                            // 2 release IT device DeviceID[0]. Types 1 and 3
                                            // release every ID in DeviceID as an FW. Types 10 and
                                            // 12 release a wireless T unit by group ID and by
                                            // channel parsed from text. Types 20 and 22 release a
                                            // 1D laser. Any other type is skipped.
                                            if (CommonModule.m_XLDeviceInfo[i].DeviceType == 0 | CommonModule.m_XLDeviceInfo[i].DeviceType == 2)
                                            {
                                                //IT機器 IR or RS
                                                CommonModule.SetITDeviceUsed(CommonModule.m_XLDeviceInfo[i].DeviceID[0], false);
                                            }
                                            else if (CommonModule.m_XLDeviceInfo[i].DeviceType == 1 | CommonModule.m_XLDeviceInfo[i].DeviceType == 3)
                                            {
                                                for (j = 0; j <= Information.UBound(CommonModule.m_XLDeviceInfo[i].DeviceID, 1); j++)
                                                {
                                                    CommonModule.SetFSWDeviceUsed(CommonModule.m_XLDeviceInfo[i].DeviceID[j], false);
                                                }
                                            }
                                            else if (CommonModule.m_XLDeviceInfo[i].DeviceType == 10 | CommonModule.m_XLDeviceInfo[i].DeviceType == 12)
                                            {
                                                //T系無線
                                                CommonModule.SetUWaveTDeviceUsed(CommonModule.m_XLDeviceInfo[i].UWaveGroupID[0], int.Parse(CommonModule.m_XLDeviceInfo[i].UWaveTChannel[0]), false);
                                            }
                                            else if (CommonModule.m_XLDeviceInfo[i].DeviceType == 20 | CommonModule.m_XLDeviceInfo[i].DeviceType == 22)
                                            {
                                                //1Dレーザー
                                                CommonModule.SetDP1DeviceUsed(CommonModule.m_XLDeviceInfo[i].DeviceID[0], false);
                                            }
                                        }
                                        for (i = 0; i <= CommonModule.m_XLFSWInfo.Count - 1; i++)
                                        {
                                            //使用登録の解除
                                            // QTFWをExcel側より削除する場合は必ず、使用解除する
                                            CommonModule.SetFSWDeviceUsed(CommonModule.m_XLFSWInfo[i].FSWID, false);
                                        }

                                        // The list views are cleared together with the collections
                                        // they display, so no row is left pointing at a removed
                                        // entry.
                                        listview_XLDevices.Items.Clear();
                                        listview_XLFSW.Items.Clear();
                                        listview_XLMesures.Items.Clear();
                                        CommonModule.m_XLDeviceInfo.Clear();
                                        CommonModule.m_XLFSWInfo.Clear();
                                        CommonModule.m_XLDateTimeDeviceInfo.Clear();
                                    }
                                    else if (nRet == (int)MsgBoxResult.Cancel)
                                    {
                                        //Cancel
                                        bContinue = false;
                                        // On Cancel, bContinue stays false so the type-1 setup
                                        // below is skipped, and the combo box is reverted to the
                                        // old type.
                                        comboBox_TaskType.SelectedIndex = m_nTaskType;
                                    }
                                }
                                if (bContinue)
                                {
                                    // Type 1 does not allow no-assignment mode. If it was active,
                                    // column assignment (1) is selected in its place and the
                                    // related controls are enabled.
                                    m_nTaskType = 1;
                                    radiobutton_NoAssign.Enabled = false;

                                    //無選択代入の解除
                                    if (m_nDataAssign == 0)
                                    {
                                        //列代入選択
                                        m_nDataAssign = 1;
                                        radiobutton_AssignColumn.Checked = true;
                                        EnableControlNoAssignSelected(true);
                                    }
                                }
                            }
                            else
							{
								// For any process value other than 0, only the type changes. The
								// Excel device lists are left untouched.
								m_nTaskType = 1;
								EnableControlOptionalIndivisualSelected(true);
							}
							break;
						// Type 2 needs ConfirmOptionToIndivisual to return true. If it returns
						// false, the combo box is reverted. When m_nTaskProcess is 1, the
						// optional-individual controls are also disabled.
						case 2:
							// オプショナルモードでなければ、警告メッセージを表示
							if (ConfirmOptionToIndivisual())
							{
								if (CommonModule.m_nTaskProcess == 0)
								{
									m_nTaskType = 2;
								}
								else
								{
									m_nTaskType = 2;
									if (CommonModule.m_nTaskProcess == 1)
									{
										EnableControlOptionalIndivisualSelected(false);
									}
								}
							}
							else
							{
								comboBox_TaskType.SelectedIndex = m_nTaskType;
							}
							break;
					}
					//------------------------------------------------------------------------------
					// タスクプロセスの内容変更
					//------------------------------------------------------------------------------
					UpdateTaskProcessPanel();
				}
			}

			private void combobox_XLDirection_SelectedIndexChanged(System.Object eventSender, System.EventArgs eventArgs)
			{
				// Stores the raw index. This is -1 whenever the combo box has no selection.
				m_nXLDirection = combobox_XLDirection.SelectedIndex;
			}

			//------------------------------------------------------------------------------
			// EXCEL機器計測履歴リストビューの表示更新
			//------------------------------------------------------------------------------
			// 引数     ：fwErrList   赤色表示するFWのインデックス一覧(なしの場合はNull)
			// 戻り値   ：なし
			public void UpdateViewXLFSWInfo(List<int> fwErrList)
			{
				// Rebuilds the Excel FW list in collection order, so row N shows m_XLFSWInfo[N].
				// The delete handler depends on this.
				string strFuncStr = "";
				string strComPort = "";
				int lngXLFSW_Index;
				ListViewItem objListItem;
				//計測項目リストビューの初期化
				listview_XLFSW.Items.Clear();
				//計測項目リストビューの更新
				for (lngXLFSW_Index = 0; lngXLFSW_Index <= CommonModule.m_XLFSWInfo.Count - 1; lngXLFSW_Index++)
				{
					objListItem = new ListViewItem();
					objListItem.Text = CommonModule.m_XLFSWInfo[lngXLFSW_Index].FSWID;
                    strFuncStr = itpak.Solronix.CommonModuleHelper.GetFwFunctionStr(CommonModule.m_XLFSWInfo[lngXLFSW_Index].FSWFunction);
					objListItem.SubItems.Add(strFuncStr);
					strComPort = CommonModule.GetITComPortFromDeviceID(CommonModule.m_XLFSWInfo[lngXLFSW_Index].FSWID, 1);
					objListItem.SubItems.Add(strComPort);
					// Rows whose index appears in fwErrList are drawn in red. For example, { 0, 2
					// } colours the first and third rows. Passing null leaves every row in the
					// default colour.
					if (fwErrList != null)
					{
						foreach (int idx in fwErrList)
						{
							if (idx == lngXLFSW_Index)
							{
								objListItem.ForeColor = Color.Red;
								break;
							}
						}
					}
					listview_XLFSW.Items.Add(objListItem);
				}
			}

			/// <summary>
			/// Adds an Excel FW through the shared SetExcelFuncdlg dialog. This form is hidden
			/// while that dialog is open.
			/// </summary>
			private void button_XLDeviceFSWAdd_Click(System.Object eventSender, System.EventArgs eventArgs)
			{
				if (!CommonModule.CheckUSBDongle(this))
				{
					return;
				}

				// IsEnableAddFSW decides whether another FW may be added. If not, an error message
				// is shown and no dialog opens.
				if (CommonModule.IsEnableAddFSW())
				{
					this.Hide();
                    // Passes false, 0 and the current IsTwoWayExits result to SetExcelFuncEditMode
                    // before showing the dialog. The list is refreshed only when the dialog
                    // returns OK.
                    FormFactory.SetExcelFuncdlg.SetExcelFuncEditMode(false, 0, IsTwoWayExits());
                    if (FormFactory.SetExcelFuncdlg.ShowDialog(this) == DialogResult.OK)
					{

						UpdateViewXLFSWInfo(null);
					}
					// TopMost is set to true for the Show call and then cleared. This brings the
					// form back in front after it was hidden, without leaving it permanently on
					// top.
					this.TopMost = true;
					this.Show();
					this.TopMost = false;
				}
				else
				{
					string strMessage = ResourceModule.gMessage5 + "\r\n" + ResourceModule.gMessage74;
					CommonModule.DisplayError(this, strMessage, ResourceModule.gCaption1);
					return;
				}
			}
			/// <summary>
			/// Deletes the first selected Excel FW after confirmation. The selected row index is
			/// used directly as the index into m_XLFSWInfo.
			/// </summary>
			private void button_XLDeviceFSWDelete_Click(System.Object eventSender, System.EventArgs eventArgs)
			{
				if (!CommonModule.CheckUSBDongle(this))
				{
					return;
				}

				int nSelectedItemIndex = -1;
				string strFWID = "";
				string strMessage = "";
				ListView.SelectedIndexCollection Indices;
				if (listview_XLFSW.SelectedItems.Count < 1)
				{
					return;
				}
				Indices = listview_XLFSW.SelectedIndices;
				nSelectedItemIndex = Indices[0];
				if (nSelectedItemIndex > -1)
				{
					strFWID = listview_XLFSW.SelectedItems[0].SubItems[0].Text;
					//メッセージの設定
					strMessage = ResourceModule.gMessage8 + "\r\n" + "[ " + strFWID + " ]";
					if (CommonModule.DisplayQuestion(this, strMessage, ResourceModule.gCaption2, 0) == (int)MsgBoxResult.Ok)
					{
						//使用登録の解除
						CommonModule.SetFSWDeviceUsed(CommonModule.m_XLFSWInfo[nSelectedItemIndex].FSWID, false);
						if (CommonModule.m_nTaskProcess == 0)
						{
							listview_XLFSW.Items.RemoveAt(nSelectedItemIndex);
							CommonModule.m_XLFSWInfo.RemoveAt(nSelectedItemIndex);
							// After a removal no row is selected, so the Delete and Edit buttons
							// are disabled until the next selection.
							button_XLDeviceFSWDelete.Enabled = false;
							button_XLDeviceFSWEdit.Enabled = false;
						}
					}
				}
			}
			private void combobox_SheetName_SelectedIndexChanged(System.Object eventSender, System.EventArgs eventArgs)
			{
				// Activates the chosen sheet in the workbook named in the text box. A null
				// selection converts to an empty string.
				string strSheetName = Conversions.ToString(combobox_SheetName.SelectedItem);
				CommonModule.FormMain.SelectWorkSheet(textbox_MasterBookName.Text, strSheetName);
				//エクセルBOOKがアクティブになるためフォーカスを戻しておく
				this.Activate();
			}
			/// <summary>
			/// Reads the cell range the user has selected in Excel and writes it into the start and
			/// end text boxes.
			/// </summary>
			private void button_SelectCellRange_Click(System.Object eventSender, System.EventArgs eventArgs)
			{
				string strCellRangeAddress = "";
				bool bRet = false;
				string[] strCellRange;
				// excelを選択
				if (!CommonModule.FormMain.SelectWorkSheet(textbox_MasterBookName.Text, Conversions.ToString(combobox_SheetName.SelectedItem)))
				{
					return;
				}

				// The address comes back through the ref string. If the call returns false or
				// gives an empty address, both text boxes keep their old values.
				bRet = CommonModule.FormMain.GetSelectionCellRange(ref strCellRangeAddress);
				this.TopMost = true;
				if (bRet)
				{
					if (!string.IsNullOrEmpty(strCellRangeAddress))
					{
						// A single-cell address such as "B2" has no ':' and is used for both start
						// and end. "B2:D9" gives start B2 and end D9. Setting the text runs the
						// TextChanged filters, which drop any character that is not a letter or
						// digit.
						strCellRange = strCellRangeAddress.Split(':');
						if (Information.UBound(strCellRange, 1) == 0)
						{
							textbox_CellRangeStart.Text = strCellRange[0];
							textbox_CellRangeEnd.Text = strCellRange[0];
						}
						else
						{
							textbox_CellRangeStart.Text = strCellRange[0];
							textbox_CellRangeEnd.Text = strCellRange[1];
						}
					}
				}

				this.TopMost = false;

				// Activate brings focus back from Excel to this form.
				this.Activate();
			}

			//------------------------------------------------------------------------------
			// 格納先の任意選択が正しいかチェックする
			//------------------------------------------------------------------------------
			private int IsSettingValid()
			{
				// Returns 0 when the settings are complete. Otherwise it returns a code for the
				// first problem found: 1 means no usable device, 2 means no workbook, 3 means no
				// start cell and 4 means no end cell. For codes 2 to 4, focus moves to the text
				// box concerned.
				int functionRetVal = 0;
				//OKだと0を返す
				functionRetVal = 0;
				if (CommonModule.m_nTaskProcess == 0)
				{
					// With process 0 and type 2, only the IT device list is checked. The workbook
					// and cell range are not required.
					if (m_nTaskType == 2)
					{
						//リストにIT機器が登録されていない場合はエラー
						if (CommonModule.m_IndividualDeviceInfo.Count == 0)
						{
							functionRetVal = 1;
						}
					}
					else
					{
						if (string.IsNullOrEmpty(textbox_MasterBookName.Text))
						{
							textbox_MasterBookName.Focus();
							functionRetVal = 2;
						}
						else if (string.IsNullOrEmpty(textbox_CellRangeStart.Text))
						{
							textbox_CellRangeStart.Focus();
							functionRetVal = 3;
						}
						else if (string.IsNullOrEmpty(textbox_CellRangeEnd.Text))
						{
							textbox_CellRangeEnd.Focus();
							functionRetVal = 4;
						}
						else if (CommonModule.m_XLDeviceInfo.Count == 0)
						{
							functionRetVal = 1;
						}
						else
						{
							int i;
							bool bRetVal = true;
							// The devices count as usable only if at least one has a DeviceType
							// other than 99. If every device is type 99, code 1 is returned just
							// as for an empty list.
							for (i = 0; i <= CommonModule.m_XLDeviceInfo.Count - 1; i++)
							{
								if (CommonModule.m_XLDeviceInfo[i].DeviceType != 99)
								{
									//無選択:インデックス横にして"Undefine"を設定するため
									bRetVal = false;
									break;
								}
							}
							if (bRetVal)
							{
								functionRetVal = 1;
							}
						}
					}
				}
				else if (CommonModule.m_nTaskProcess == 1)
				{
					// With process 1, only the KeyEmu device list is checked. Any other process
					// value always returns 0.
					if (CommonModule.m_KeyEmuDeviceInfo.Count == 0)
					{
						functionRetVal = 1;
					}
				}
				return functionRetVal;
			}
			/// <summary>
			/// Adds a KeyEmu FW through the same shared dialog and flow as the Excel add button.
			/// Only the refreshed list differs.
			/// </summary>
			private void button_KeyEmuDeviceFSWAdd_Click(System.Object eventSender, System.EventArgs eventArgs)
			{
				if (!CommonModule.CheckUSBDongle(this))
				{
					return;
				}

				if (CommonModule.IsEnableAddFSW())
				{
					this.Hide();
                    FormFactory.SetExcelFuncdlg.SetExcelFuncEditMode(false, 0, IsTwoWayExits());
                    if (FormFactory.SetExcelFuncdlg.ShowDialog(this) == DialogResult.OK)
					{
						UpdateViewKeyEmuFSWInfo(null);
					}
					this.TopMost = true;
					this.Show();
					this.TopMost = false;
				}
				else
				{
					string strMessage = ResourceModule.gMessage5 + "\r\n" + ResourceModule.gMessage74;
					CommonModule.DisplayError(this, strMessage, ResourceModule.gCaption1);
					return;
				}
			}

			/// <summary>
			/// Deletes the first selected KeyEmu FW after confirmation. The selected row index must
			/// match the m_KeyEmuFSWInfo index, which UpdateViewKeyEmuFSWInfo keeps true by
			/// building rows in collection order.
			/// </summary>
			private void button_KeyEmuDeviceFSWDelete_Click(System.Object eventSender, System.EventArgs eventArgs)
			{
				if (!CommonModule.CheckUSBDongle(this))
				{
					return;
				}

				int nSelectedItemIndex = -1;
				string strFWID = "";
				string strMessage = "";
				ListView.SelectedIndexCollection Indices;

				if (listview_KeyEmuFSW.SelectedItems.Count < 1)
				{
					return;
				}
				Indices = listview_KeyEmuFSW.SelectedIndices;
				nSelectedItemIndex = Indices[0];
				if (nSelectedItemIndex > -1)
				{
					strFWID = listview_KeyEmuFSW.SelectedItems[0].SubItems[0].Text;
					//メッセージの設定
					strMessage = ResourceModule.gMessage8 + "\r\n" + "[ " + strFWID + " ]";
					if (CommonModule.DisplayQuestion(this, strMessage, ResourceModule.gCaption2, 0) == (int)MsgBoxResult.Ok)
					{
						//使用登録の解除
						// 必ず削除処理：00 削除した情報を再利用するケースがない為
						CommonModule.SetFSWDeviceUsed(CommonModule.m_KeyEmuFSWInfo[nSelectedItemIndex].FSWID, false);
						// Unlike the Excel delete, removal here does not depend on m_nTaskProcess.
						// Only the Delete button is disabled afterwards.
						listview_KeyEmuFSW.Items.RemoveAt(nSelectedItemIndex);
						CommonModule.m_KeyEmuFSWInfo.RemoveAt(nSelectedItemIndex);
						button_KeyEmuDeviceFSWDelete.Enabled = false;
					}
				}
			}
			//------------------------------------------------------------------------------
			// KeyEmuFW計測履歴リストビューの表示更新
			//------------------------------------------------------------------------------
			// 引数     ：fwErrList   赤色表示するFWのインデックス一覧(なしの場合はNull)
			// 戻り値   ：なし
			public void UpdateViewKeyEmuFSWInfo(List<int> fwErrList)
			{
				// Rebuilds the KeyEmu FW list with the same columns and red-row rule as
				// UpdateViewXLFSWInfo. A null fwErrList leaves every row in the default colour.
				string strFuncStr = "";
				string strComPort = "";
				int nKeyEmuFSW_Index;
				ListViewItem objListItem;
				//計測項目リストビューの初期化
				listview_KeyEmuFSW.Items.Clear();
				//計測項目リストビューの更新
				for (nKeyEmuFSW_Index = 0; nKeyEmuFSW_Index <= CommonModule.m_KeyEmuFSWInfo.Count - 1; nKeyEmuFSW_Index++)
				{
					objListItem = new ListViewItem();
					objListItem.Text = CommonModule.m_KeyEmuFSWInfo[nKeyEmuFSW_Index].FSWID;
                    strFuncStr = itpak.Solronix.CommonModuleHelper.GetFwFunctionStr(CommonModule.m_KeyEmuFSWInfo[nKeyEmuFSW_Index].FSWFunction);
					objListItem.SubItems.Add(strFuncStr);
					strComPort = CommonModule.GetITComPortFromDeviceID(CommonModule.m_KeyEmuFSWInfo[nKeyEmuFSW_Index].FSWID, 1);
					objListItem.SubItems.Add(strComPort);
					if (fwErrList != null)
					{
						foreach (var idx in fwErrList)
						{
							if (idx == nKeyEmuFSW_Index)
							{
								objListItem.ForeColor = Color.Red;
								break;
							}
						}
					}
					listview_KeyEmuFSW.Items.Add(objListItem);
				}
			}

			// セル範囲テキストボックス変更
			private void textbox_CellRangeStart_TextChanged(object sender, System.EventArgs e)
			{
				// Description: Allow only letters and digits. '0' is reserved as the first character, lower case is free to input.
				// テキスト文字が送られたときは、ここの関数を通して、入力されたテキストの英数字判断を行う
				var validText = new System.Text.StringBuilder(Text.Length);
				// Keeps only letters and digits, and drops any '0' that would become the first
				// character. For example, "0$a1" becomes "a1", while "A0" stays "A0" because the
				// zero is not first.
				var tb = textbox_CellRangeStart.Text;
				for (int i = 0; i < tb.Length; i++)
				{
					char c = tb[i];
					if (char.IsLetterOrDigit(c))
					{
						validText.Append(c);
						if (validText[0] == '0')
							validText.Remove(0, 1);
					}
				}

				// The text is rewritten only when filtering shortened it. The filtered text passes
				// the filter unchanged, so the TextChanged event raised by this assignment changes
				// nothing more. The caret and selection are then put back at their old offsets.
				if (textbox_CellRangeStart.TextLength != validText.Length)
				{
					var selectionStart = textbox_CellRangeStart.SelectionStart;
					var selectionLength = textbox_CellRangeStart.SelectionLength;
					textbox_CellRangeStart.Text = validText.ToString();
					if (selectionStart >= 0 & selectionLength >= 0)
					{
						textbox_CellRangeStart.SelectionStart = selectionStart;
						textbox_CellRangeStart.SelectionLength = selectionLength;
					}
				}
			}

			// セル範囲テキストボックス変更
			private void textbox_CellRangeEnd_TextChanged(object sender, System.EventArgs e)
			{
				// Description: Allow only letters and digits. '0' is reserved as the first character, lower case is free to input.
				// テキスト文字が送られたときは、ここの関数を通して、入力されたテキストの英数字判断を行う
				var validText = new System.Text.StringBuilder(Text.Length);
				// Same filter as the start-cell box: letters and digits only, with no leading '0'.
				// For example, "$D$9" becomes "D9".
				var tb = textbox_CellRangeEnd.Text;
				for (int i = 0; i < tb.Length; i++)
				{
					char c = tb[i];
					if (char.IsLetterOrDigit(c))
					{
						validText.Append(c);
						if (validText[0] == '0')
							validText.Remove(0, 1);
					}
				}

				// The text is rewritten only when characters were removed. The second TextChanged
				// event caused by the assignment finds nothing left to filter.
				if (textbox_CellRangeEnd.TextLength != validText.Length)
				{
					var selectionStart = textbox_CellRangeEnd.SelectionStart;
					var selectionLength = textbox_CellRangeEnd.SelectionLength;
					textbox_CellRangeEnd.Text = validText.ToString();
					if (selectionStart >= 0 & selectionLength >= 0)
					{
						textbox_CellRangeEnd.SelectionStart = selectionStart;
						textbox_CellRangeEnd.SelectionLength = selectionLength;
					}
				}
			}

			// タスク名テキストボックス変更
			private void textbox_TaskName_TextChanged(object sender, System.EventArgs e)
			{
				// 先頭の空白を取り除く
				var validText = new System.Text.StringBuilder(Text.Length);
				// Because the first character is checked after each append, every leading space is
				// removed while inner and trailing spaces stay. For example, "  a b " becomes "a b
				// ".
				var tb = textbox_TaskName.Text;
				for (int i = 0; i < tb.Length; i++)
				{
					char c = tb[i];
					validText.Append(c);
					if (validText[0] == ' ')
						validText.Remove(0, 1);
				}

				// The length test ends the recursion, because the rewritten name no longer starts
				// with a space.
				if (textbox_TaskName.TextLength != validText.Length)
				{
					var selectionStart = textbox_TaskName.SelectionStart;
					var selectionLength = textbox_TaskName.SelectionLength;
					textbox_TaskName.Text = validText.ToString();
					if (selectionStart >= 0 & selectionLength >= 0)
					{
						textbox_TaskName.SelectionStart = selectionStart;
						textbox_TaskName.SelectionLength = selectionLength;
					}
				}
			}


			/// <summary>
			/// A drag showing file data gets the Copy effect, and this handler decides only that
			/// effect. Which file is dropped is handled by textbox_MasterBookName_DragDrop.
			/// </summary>
			private void textbox_MasterBookName_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
			{
				if (e.Data.GetDataPresent(System.Windows.Forms.DataFormats.FileDrop))
				{
					e.Effect = (e.Data.GetDataPresent(System.Windows.Forms.DataFormats.FileDrop) == true) ? System.Windows.Forms.DragDropEffects.Copy : System.Windows.Forms.DragDropEffects.None;
				}
				else
				{
					// ファイル以外は受け付けない
					e.Effect = System.Windows.Forms.DragDropEffects.None;
				}
			}

			private void textbox_MasterBookName_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
			{
				// Only the first dropped path is used. Any further files in the drop are ignored.
				string[] strFilePath = ((string[])e.Data.GetData(DataFormats.FileDrop, false));

				//別のExcelを開こうとしたらワークブックを閉じる
				if (!string.IsNullOrEmpty(textbox_MasterBookName.Text))
				{
					// As with the browse button, a workbook already open is closed first. A false
					// result from CloseWorkBook aborts the drop.
					if (!CommonModule.FormMain.CloseWorkBook(textbox_MasterBookName.Text))
					{
						//キャンセル
						return;
					}
					textbox_MasterBookName.Text = "";
                    m_sToolTipMsg.SetToolTip(textbox_MasterBookName, "");
                }
				// Resetting to -1 first means a failed open leaves the "not opened" state, and the
				// controls below are disabled.
				m_nExcelExistState = -1;
				m_nExcelExistState = CommonModule.FormMain.OpenWorkBook(strFilePath[0]);

				if (m_nExcelExistState > -1)
				{
					// ファイルの存在チェック
					textbox_MasterBookName.Text = strFilePath[0];
                    m_sToolTipMsg.SetToolTip(textbox_MasterBookName, strFilePath[0]);
                    button_SelectCellRange.Enabled = true;
					EleHostButton_SelectCellRange.Enabled = true;
					combobox_SheetName.Enabled = true;
					combobox_SheetName.Items.Clear();

					// Fills the sheet list, widens the drop-down to the longest sheet name and
					// selects sheet 0, exactly as the browse button does.
					for (int i = 0; i <= Information.UBound(CommonModule.m_WorkSheetArray, 1); i++)
					{
						combobox_SheetName.Items.Add(CommonModule.m_WorkSheetArray[i]);
					}

					//Sheet名が見えないのでスクロールバーを出すようにしておく
					Graphics graphics = combobox_SheetName.CreateGraphics();
					float maxWidth = 0;
					foreach (string s in combobox_SheetName.Items)
					{
						maxWidth = Math.Max(maxWidth, graphics.MeasureString(s, combobox_SheetName.Font).Width);
					}
					combobox_SheetName.DropDownWidth = Convert.ToInt32(maxWidth);

					// Selecting index 0 also raises the sheet handler, which activates that sheet
					// in Excel and brings focus back to this form.
					combobox_SheetName.SelectedIndex = 0;

				}
				else
				{
					// A failed open clears the sheet list and disables the range picker, so no
					// sheet or range from an earlier book can be used.
					button_SelectCellRange.Enabled = false;
					EleHostButton_SelectCellRange.Enabled = false;
					combobox_SheetName.Enabled = false;
					combobox_SheetName.Items.Clear();
				}
			}
		}
}

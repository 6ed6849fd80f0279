/*
 * Validates the assignment dialog's input when OK is clicked, builds a device-info record from it
 * and writes that record into shared lists on CommonModule, then closes the dialog with
 * DialogResult.OK. When m_nTaskProcess is 0, records of type XLDEVICEINFO_LIST go into
 * m_XLDeviceInfo, and time-print records (DeviceType 99) are linked through AssignDataTime to the
 * records whose ranges they point at. When m_nTaskProcess is 1, records of type
 * KEYEMUDEVICEINFO_LIST go into m_KeyEmuDeviceInfo. Both paths can set Used flags on the IT and
 * DP1 port arrays for the chosen device and can copy the temporary FSW port array over the
 * committed one. Every check runs before any list is touched, so an early return leaves the dialog
 * open and the shared lists unchanged.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace itpak
{
    public partial class AssignDevicedlg : System.Windows.Forms.Form
    {
        /// <summary>
        /// Dispatches first on m_nTaskProcess and then on m_nDataDeviceType. nIndex is reused as a
        /// combo position: it indexes m_deviceInfo in most branches, but the type-99 branch
        /// reassigns it to the date-time combo and later to a snapshot position. Lists in
        /// CommonModule are changed in place, and later steps within the same click read the
        /// results of earlier ones.
        /// </summary>
        private void OK_Button_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            // 入力デバイス割当範囲テキストボックスの未入力チェック
            if ((CommonModule.m_nTaskProcess == 0) && (m_nDataAssign != 0))
            {
                // Range text is required only for a new assignment in process 0 with a non-zero
                // m_nDataAssign. When m_nDataAssign is 0, or in process 1, both boxes may stay
                // empty, and the record built later stores whatever they hold.
                if (string.IsNullOrEmpty(textbox_AssignStart.Text))
                {
                    textbox_AssignStart.Focus();
                    CommonModule.DisplayError(this, ResourceModule.gMessage46, ResourceModule.gCaption1);
                    return;
                }
                // Type 99 needs only a start cell, because its end cell is computed later by
                // GetCellOffset, so an empty end box is accepted for it.
                if ((m_nDataDeviceType != 99) && string.IsNullOrEmpty(textbox_AssignEnd.Text))
                {
                    textbox_AssignEnd.Focus();
                    CommonModule.DisplayError(this, ResourceModule.gMessage46, ResourceModule.gCaption1);
                    return;
                }
            }

            // nIndex takes combo positions and uses them as array indexes, so each combo's items
            // must line up one-for-one with the array it indexes.
            int nIndex;

            // 無線FSW接続の場合、入力機能が1つも設定されていない時には処理を抜ける
            if (m_nDataDeviceType == 1 | m_nDataDeviceType == 3)
            {
                // Types 1 and 3 store one DeviceID and TextData pair per FSW input function, so an
                // empty function list would give an empty record; it is refused here in both
                // processes.
                if (CommonModule.m_FSWInputFunctionInfo.Count == 0)
                {
                    radiobutton_String.Focus();
                    CommonModule.DisplayError(this, ResourceModule.gMessage80, ResourceModule.gCaption1);
                    return;
                }
            }
            // 割込みマウス設定(無線ユニット割込み+3端子割込み)の場合
            else if ((m_nDataDeviceType == 10) | (m_nDataDeviceType == 12))
            {
                // 無線ユニット割込みの場合、チャンネルを未選択の時には処理を抜ける
                nIndex = combobox_DeviceList.SelectedIndex;
                // Only UWR devices need a channel; other device types selected under types 10 and
                // 12 pass without this check.
                if (m_deviceInfo[nIndex].Type == "UWR")
                {
                    // Position 0 of the channel combo counts as no channel chosen. Later code
                    // passes the selected item to int.Parse and marks that channel used, so any
                    // item past position 0 must be numeric text.
                    if (comboBox_UWaveTChannelList.SelectedIndex == 0)
                    {
                        CommonModule.DisplayError(this, ResourceModule.gMessage82, ResourceModule.gCaption1);
                        return;
                    }
                }
            }

            // AssignString is read only by IsIntersectValidateCell, which takes it by ref together
            // with m_sCellRange and ErrMsgFlag. ErrMsgFlag is not read again in this method.
            string AssignString = "";
            bool ErrMsgFlag = false;
            if ((CommonModule.m_nTaskProcess == 0) && (m_nDataAssign != 0))
            {
                if (m_nDataDeviceType == 99)
                {
                    AssignString = "";
                    // For type 99 the start cell is repeated as both ends, so start B3 gives
                    // B3:B3, and no check against m_sCellRange is made.
                    AssignString = textbox_AssignStart.Text + ":" + textbox_AssignStart.Text;
                }
                else
                {
                    AssignString = "";
                    // Example: start A2 and end D2 give A2:D2, which must lie inside the
                    // assignable range in m_sCellRange; otherwise the two-line message is shown.
                    AssignString = textbox_AssignStart.Text + ":" + textbox_AssignEnd.Text;

                    // 割当範囲が割当可能範囲内かチェック
                    if (!(CommonModule.FormMain.IsIntersectValidateCell(ref AssignString, ref m_sCellRange, ref ErrMsgFlag)))
                    {
                        textbox_AssignStart.Focus();
                        string s = ResourceModule.gMessage49;//割当可能な範囲が超えています。
                        s += "\r\n";
                        s += ResourceModule.gMessage58;//残りの入力情報は、割当ることができません。
                        CommonModule.DisplayError(this, s, ResourceModule.gCaption1);
                        return;
                    }
                }
            }

            // The key-input preset check applies only to single-device selections, so FSW types 1
            // and 3 and type 99 skip it. If CheckPrepareSet returns false the click ends with
            // nothing written, and this method shows no message of its own.
            if ((m_nDataDeviceType != 1) & (m_nDataDeviceType != 3) & (m_nDataDeviceType != 99))
            {
                string CheckPrepareDeviceID = "";
                // 割当デバイス用のキー入力機能設定があるかのチェック
                nIndex = combobox_DeviceList.SelectedIndex;
                CheckPrepareDeviceID = m_deviceInfo[nIndex].DeviceID;
                if (!(CheckPrepareSet(CheckPrepareDeviceID)))
                {
                    return;
                }
            }

            // 新規割当(空白セルを割り当てた)場合
            if ((CommonModule.m_nTaskProcess == 0))
            {
                // ITR、UWR、DP1 割り込みマウス設定
                if (m_nDataDeviceType == 0 | m_nDataDeviceType == 2 | m_nDataDeviceType == 10 | m_nDataDeviceType == 12 | m_nDataDeviceType == 20 | m_nDataDeviceType == 22)
                {
                    // Types 0, 2, 10, 12, 20 and 22 all land here. The stored DeviceType is
                    // recomputed from the selected device and m_nDataAssign, not copied from
                    // m_nDataDeviceType, so the same device moves between the two codes of its
                    // pair when m_nDataAssign changes.
                    nIndex = combobox_DeviceList.SelectedIndex;
                    // The record is built from default and filled field by field as a value type.
                    // Records in the list are therefore never changed through the indexer; each
                    // update below builds a fresh record and swaps it in with RemoveAt and then
                    // Insert at the same index.
                    CommonModule.XLDEVICEINFO_LIST XLDeviceInfoData = default;
                    // 時刻印刷等デバイスとして登録しているか
                    XLDeviceInfoData.AssignDataTime = -1;

                    // デバイス種別
                    if ((m_nDataAssign == 0))
                    {
                        // Traced mapping: when m_nDataAssign is 0, UWR gives 12, DP1 gives 22 and
                        // any other type gives 2. For any other m_nDataAssign, UWR gives 10, DP1
                        // gives 20 and any other type gives 0.
                        if (m_deviceInfo[nIndex].Type == "UWR")
                        {
                            XLDeviceInfoData.DeviceType = 12;
                        }
                        else if (m_deviceInfo[nIndex].Type == "DP1")
                        {
                            XLDeviceInfoData.DeviceType = 22;
                        }
                        else
                        {
                            XLDeviceInfoData.DeviceType = 2;
                        }
                    }
                    else
                    {
                        if (m_deviceInfo[nIndex].Type == "UWR")
                        {
                            XLDeviceInfoData.DeviceType = 10;
                        }
                        else if (m_deviceInfo[nIndex].Type == "DP1")
                        {
                            XLDeviceInfoData.DeviceType = 20;
                        }
                        else
                        {
                            XLDeviceInfoData.DeviceType = 0;
                        }
                    }

                    // デバイスIDと提供側テキスト
                    XLDeviceInfoData.DeviceIDCount = 1;
                    // Both arrays hold one element, matching DeviceIDCount 1; the copy-and-rebuild
                    // steps below carry only element 0 forward.
                    XLDeviceInfoData.DeviceID = new string[1];
                    XLDeviceInfoData.TextData = new string[1];
                    XLDeviceInfoData.DeviceID[0] = m_deviceInfo[nIndex].DeviceID;
                    XLDeviceInfoData.TextData[0] = "";

                    // XLの範囲情報のセット
                    XLDeviceInfoData.StartRange = textbox_AssignStart.Text;
                    // When m_nDataAssign is 0 the range boxes were not validated, so these fields
                    // can be empty strings.
                    XLDeviceInfoData.EndRange = textbox_AssignEnd.Text;

                    // XLのキー入力情報テキスト
                    RegistPrepareSetInfoX(ref XLDeviceInfoData);

                    // 割込みマウス設定ボタンの初期化(UWR・DP1ON用)
                    XLDeviceInfoData.UWaveGroupID = new int[1];
                    // Each of the four UWave arrays gets exactly one element so that the relinking
                    // code can read index 0 from this record.
                    XLDeviceInfoData.UWaveTChannel = new string[1];
                    XLDeviceInfoData.UWaveTDeviceID = new string[1];
                    XLDeviceInfoData.UWaveTDriveMode = new int[1];
                    // 割込みマウス設定ボタンのセット
                    if (m_deviceInfo[nIndex].Type == "UWR")
                    {
                        XLDeviceInfoData.UWaveGroupID[0] = m_deviceInfo[nIndex].GroupID;
                        // The channel is stored as the combo item's text, and UWaveTDeviceID comes
                        // from the label, not from m_deviceInfo.
                        XLDeviceInfoData.UWaveTChannel[0] = Conversions.ToString(comboBox_UWaveTChannelList.SelectedItem);
                        XLDeviceInfoData.UWaveTDeviceID[0] = label_UWaveTDeviceID.Text;
                        XLDeviceInfoData.UWaveTDriveMode[0] = m_nUWaveTDriveMode;
                        // The channel is marked used before the record is committed to a list. The
                        // channel text must parse as an int; for example, text "03" gives 3.
                        CommonModule.SetUWaveTDeviceUsed(m_deviceInfo[nIndex].GroupID, int.Parse(Conversions.ToString(comboBox_UWaveTChannelList.SelectedItem)), true);
                    }
                    else
                    {
                        // Non-UWR records get 0, "00", "" and 0, the same neutral values the FSW
                        // branch writes.
                        XLDeviceInfoData.UWaveGroupID[0] = 0;
                        XLDeviceInfoData.UWaveTChannel[0] = "00";
                        XLDeviceInfoData.UWaveTDeviceID[0] = "";
                        XLDeviceInfoData.UWaveTDriveMode[0] = 0;
                    }

                    // 入力編集の場合セルオフセットによるBMLoginデータ調整
                    if (m_bDataEdit == true)
                    {
                        // 時刻印刷デバイス登録用に現在の編集位置を退避
                        XLDeviceInfoData.AssignDataTime = CommonModule.m_XLDeviceInfo[m_nDataEditIndex].AssignDataTime;

                        // キー入力情報を新規の内容で置き換え
                        CommonModule.m_XLDeviceInfo.RemoveAt(m_nDataEditIndex);
                        // The replacement goes in before the search and offset steps below. Those
                        // steps read index m_nDataEditIndex, so they see the edited record's new
                        // StartRange and EndRange.
                        CommonModule.m_XLDeviceInfo.Insert(m_nDataEditIndex, XLDeviceInfoData);

                        // 時刻印刷が登録されているかのチェック
                        int DateTimeIndex = -1;
                        // Finds the first type-99 record that links to the edited slot. For
                        // example, edit index 4 matches a type-99 record with AssignDataTime 5;
                        // only that first match is updated.
                        for (int i = 0; i <= CommonModule.m_XLDeviceInfo.Count - 1; i++)
                        {
                            if ((CommonModule.m_XLDeviceInfo[i].DeviceType == 99))
                            {
                                // A type-99 record's AssignDataTime is compared after subtracting
                                // one, so here it acts as a 1-based position for the 0-based edit
                                // index.
                                if ((m_nDataEditIndex == CommonModule.m_XLDeviceInfo[i].AssignDataTime - 1))
                                {
                                    DateTimeIndex = i;
                                    break;
                                }
                            }
                        }

                        // 時刻印刷デバイスを登録している場合、範囲をシフトしていく
                        if ((DateTimeIndex > -1))
                        {
                            CommonModule.XLDEVICEINFO_LIST DateTimeDeviceData = default;
                            // AssignDataTime is rewritten with the same value it matched on (edit
                            // index + 1), so the link is kept and only EndRange changes.
                            DateTimeDeviceData.AssignDataTime = m_nDataEditIndex + 1;
                            DateTimeDeviceData.DeviceType = CommonModule.m_XLDeviceInfo[DateTimeIndex].DeviceType;
                            DateTimeDeviceData.DeviceIDCount = CommonModule.m_XLDeviceInfo[DateTimeIndex].DeviceIDCount;
                            DateTimeDeviceData.DeviceID = new string[1];
                            DateTimeDeviceData.TextData = new string[1];
                            DateTimeDeviceData.DeviceID[0] = CommonModule.m_XLDeviceInfo[DateTimeIndex].DeviceID[0];
                            DateTimeDeviceData.TextData[0] = CommonModule.m_XLDeviceInfo[DateTimeIndex].TextData[0];

                            string CellTemp = "";
                            // セルの位置に対応した入力文字列を、再設定する
                            // 新規入力セルのOFFSET量>0の場合
                            CommonModule.FormMain.GetCellOffset(m_nDataAssign, CommonModule.m_XLDeviceInfo[m_nDataEditIndex].StartRange, CommonModule.m_XLDeviceInfo[m_nDataEditIndex].EndRange, CommonModule.m_XLDeviceInfo[DateTimeIndex].StartRange, ref CellTemp);
                            // GetCellOffset receives the edited record's new start and end and the
                            // type-99 record's own start, and returns through CellTemp the end
                            // cell that this type-99 record now gets. The start cell stays where
                            // it was.
                            DateTimeDeviceData.StartRange = CommonModule.m_XLDeviceInfo[DateTimeIndex].StartRange;
                            DateTimeDeviceData.EndRange = CellTemp;

                            // Key-input settings are copied from the existing type-99 record,
                            // which is passed in as the source element.
                            RegistCopyPrepareSetInfoX(ref DateTimeDeviceData, CommonModule.m_XLDeviceInfo[DateTimeIndex]);

                            // 割込みマウス設定ボタンの初期化(UWR・DP1ON用)
                            DateTimeDeviceData.UWaveGroupID = new int[1];
                            DateTimeDeviceData.UWaveTChannel = new string[1];
                            DateTimeDeviceData.UWaveTDeviceID = new string[1];
                            DateTimeDeviceData.UWaveTDriveMode = new int[1];
                            // 割込みマウス設定ボタンのセット
                            DateTimeDeviceData.UWaveGroupID[0] = CommonModule.m_XLDeviceInfo[DateTimeIndex].UWaveGroupID[0];
                            DateTimeDeviceData.UWaveTChannel[0] = CommonModule.m_XLDeviceInfo[DateTimeIndex].UWaveTChannel[0];
                            DateTimeDeviceData.UWaveTDeviceID[0] = CommonModule.m_XLDeviceInfo[DateTimeIndex].UWaveTDeviceID[0];
                            DateTimeDeviceData.UWaveTDriveMode[0] = CommonModule.m_XLDeviceInfo[DateTimeIndex].UWaveTDriveMode[0];

                            // 時刻印刷登録セルの情報更新
                            CommonModule.m_XLDeviceInfo.RemoveAt(DateTimeIndex);
                            // The record is swapped back in at the same index, so list positions
                            // and every other AssignDataTime value keep pointing where they did.
                            CommonModule.m_XLDeviceInfo.Insert(DateTimeIndex, DateTimeDeviceData);
                        }

                        // XLの時刻印刷が登録されているデバイス情報を退避
                        m_tempDateTimeDeviceInfo.Clear();
                        // Rebuilds m_tempDateTimeDeviceInfo as a snapshot of every type-99 record,
                        // paired with the range of the record it links to. The next loop matches
                        // non-99 records against these linked ranges.
                        for (int i = 0; i <= CommonModule.m_XLDeviceInfo.Count - 1; i++)
                        {
                            if ((CommonModule.m_XLDeviceInfo[i].DeviceType == 99))
                            {
                                CommonModule.DATETIME_DEVICEDATA TempDateTimeDeviceData = default;
                                TempDateTimeDeviceData.DeviceID = CommonModule.m_XLDeviceInfo[i].DeviceID[0];
                                // Type is derived from the first two characters of the device ID,
                                // so IDs must be at least two characters long. An ID with any
                                // other prefix leaves Type at its default.
                                if ((CommonModule.m_XLDeviceInfo[i].DeviceID[0].Substring(0, 2) == "IT"))
                                {
                                    TempDateTimeDeviceData.Type = "ITN";
                                }
                                else if ((CommonModule.m_XLDeviceInfo[i].DeviceID[0].Substring(0, 2) == "UW"))
                                {
                                    TempDateTimeDeviceData.Type = "UWR";
                                }
                                else if ((CommonModule.m_XLDeviceInfo[i].DeviceID[0].Substring(0, 2) == "DP"))
                                {
                                    TempDateTimeDeviceData.Type = "DP1";
                                }
                                // 割込みマウス設定情報
                                TempDateTimeDeviceData.GroupID = CommonModule.m_XLDeviceInfo[i].UWaveGroupID[0];
                                TempDateTimeDeviceData.UWaveTChannel = CommonModule.m_XLDeviceInfo[i].UWaveTChannel[0];
                                TempDateTimeDeviceData.UWaveTDeviceID = CommonModule.m_XLDeviceInfo[i].UWaveTDeviceID[0];
                                TempDateTimeDeviceData.UWaveTDriveMode = CommonModule.m_XLDeviceInfo[i].UWaveTDriveMode[0];

                                TempDateTimeDeviceData.StartRange = CommonModule.m_XLDeviceInfo[i].StartRange;
                                TempDateTimeDeviceData.EndRange = CommonModule.m_XLDeviceInfo[i].EndRange;
                                // In this branch AssignDataTimeIndex holds the type-99 record's
                                // link value, and the linked range is read at AssignDataTime - 1.
                                // Every type-99 record reaching this point must therefore hold a
                                // link of 1 or more.
                                TempDateTimeDeviceData.AssignDataTimeIndex = CommonModule.m_XLDeviceInfo[i].AssignDataTime;
                                TempDateTimeDeviceData.AssignDataTimeStartRange = CommonModule.m_XLDeviceInfo[CommonModule.m_XLDeviceInfo[i].AssignDataTime - 1].StartRange;
                                TempDateTimeDeviceData.AssignDataTimeEndRange = CommonModule.m_XLDeviceInfo[CommonModule.m_XLDeviceInfo[i].AssignDataTime - 1].EndRange;
                                m_tempDateTimeDeviceInfo.Add(TempDateTimeDeviceData);
                            }
                        }

                        // 時刻印刷に登録されている無線ユニット、有線端子情報と比較して時刻のタイミング更新
                        int TempAssignDataTime = -1;
                        // For every non-99 record whose link is not -1, recomputes AssignDataTime
                        // from the snapshot. It takes the value from the first snapshot entry
                        // whose device ID, group, channel and linked range all equal this record's
                        // own. If none matches it writes -1, which drops the link.
                        for (int i = 0; i <= CommonModule.m_XLDeviceInfo.Count - 1; i++)
                        {
                            // Reset for each record so that a match on one record does not carry
                            // over to the next.
                            TempAssignDataTime = -1;
                            if (!(CommonModule.m_XLDeviceInfo[i].DeviceType == 99) & !(CommonModule.m_XLDeviceInfo[i].AssignDataTime == -1))
                            {
                                for (int j = 0; j <= m_tempDateTimeDeviceInfo.Count - 1; j++)
                                {
                                    if ((CommonModule.m_XLDeviceInfo[i].DeviceID[0] == m_tempDateTimeDeviceInfo[j].DeviceID) & (CommonModule.m_XLDeviceInfo[i].UWaveGroupID[0] == m_tempDateTimeDeviceInfo[j].GroupID) & (CommonModule.m_XLDeviceInfo[i].UWaveTChannel[0] == m_tempDateTimeDeviceInfo[j].UWaveTChannel) & (CommonModule.m_XLDeviceInfo[i].StartRange == m_tempDateTimeDeviceInfo[j].AssignDataTimeStartRange) & (CommonModule.m_XLDeviceInfo[i].EndRange == m_tempDateTimeDeviceInfo[j].AssignDataTimeEndRange))
                                    {
                                        // The snapshot's AssignDataTimeIndex, which in this branch
                                        // is the matching type-99 record's own link value, becomes
                                        // this record's link.
                                        TempAssignDataTime = m_tempDateTimeDeviceInfo[j].AssignDataTimeIndex;
                                        break;
                                    }
                                }

                                // 入力情報データ再構築、AssignDataTime更新
                                CommonModule.XLDEVICEINFO_LIST TempRelationInputData = default;
                                TempRelationInputData.AssignDataTime = TempAssignDataTime;
                                TempRelationInputData.DeviceType = CommonModule.m_XLDeviceInfo[i].DeviceType;
                                TempRelationInputData.DeviceIDCount = CommonModule.m_XLDeviceInfo[i].DeviceIDCount;
                                // Only element 0 of DeviceID and TextData is carried into the
                                // rebuilt record, while DeviceIDCount is copied unchanged.
                                TempRelationInputData.DeviceID = new string[1];
                                TempRelationInputData.TextData = new string[1];
                                TempRelationInputData.DeviceID[0] = CommonModule.m_XLDeviceInfo[i].DeviceID[0];
                                TempRelationInputData.TextData[0] = CommonModule.m_XLDeviceInfo[i].TextData[0];
                                TempRelationInputData.StartRange = CommonModule.m_XLDeviceInfo[i].StartRange;
                                TempRelationInputData.EndRange = CommonModule.m_XLDeviceInfo[i].EndRange;
                                // Key-input settings come from the current record, so apart from
                                // the trimmed arrays the rebuild changes only AssignDataTime.
                                RegistCopyPrepareSetInfoX(ref TempRelationInputData, CommonModule.m_XLDeviceInfo[i]);
                                // 割込みマウス設定ボタンの初期化(UWR・DP1ON用)
                                TempRelationInputData.UWaveGroupID = new int[1];
                                TempRelationInputData.UWaveTChannel = new string[1];
                                TempRelationInputData.UWaveTDeviceID = new string[1];
                                TempRelationInputData.UWaveTDriveMode = new int[1];
                                // 割込みマウス設定ボタンのセット
                                TempRelationInputData.UWaveGroupID[0] = CommonModule.m_XLDeviceInfo[i].UWaveGroupID[0];
                                TempRelationInputData.UWaveTChannel[0] = CommonModule.m_XLDeviceInfo[i].UWaveTChannel[0];
                                TempRelationInputData.UWaveTDeviceID[0] = CommonModule.m_XLDeviceInfo[i].UWaveTDeviceID[0];
                                TempRelationInputData.UWaveTDriveMode[0] = CommonModule.m_XLDeviceInfo[i].UWaveTDriveMode[0];

                                // 時刻印刷登録セルの情報更新
                                CommonModule.m_XLDeviceInfo.RemoveAt(i);
                                // A same-index swap keeps the loop counter lined up with the list.
                                CommonModule.m_XLDeviceInfo.Insert(i, TempRelationInputData);

                            }
                        }
                    }
                    // 新規に登録(空白セルを割り当てた)場合
                    else
                    {
                        // A new record is appended with AssignDataTime -1, and none of the
                        // relinking above runs for it.
                        CommonModule.m_XLDeviceInfo.Add(XLDeviceInfoData);
                    }

                    int nMax;
                    // UBound gives the last index, or -1 for an empty array, in which case the
                    // loop does nothing. Matching entries are marked free only when m_nTaskType is
                    // 0 and m_nDataAssign is non-zero; every other combination marks them in use.
                    nMax = Information.UBound(CommonModule.m_sITComPortArray, 1);
                    for (int i = 0; i <= nMax; i++)
                    {
                        if (m_deviceInfo[nIndex].DeviceID == CommonModule.m_sITComPortArray[i].DeviceID)
                        {
                            if (m_nTaskType == 0 & m_nDataAssign != 0)
                            {
                                CommonModule.m_sITComPortArray[i].Used = false;
                            }
                            else
                            {
                                CommonModule.m_sITComPortArray[i].Used = true;
                            }
                        }
                    }

                    // The DP1 array follows the same rule, so a device ID present in both arrays
                    // is updated in both.
                    nMax = Information.UBound(CommonModule.m_sDP1ComPortArray, 1);
                    for (int i = 0; i <= nMax; i++)
                    {
                        if (m_deviceInfo[nIndex].DeviceID == CommonModule.m_sDP1ComPortArray[i].DeviceID)
                        {
                            if (m_nTaskType == 0 & m_nDataAssign != 0)
                            {
                                CommonModule.m_sDP1ComPortArray[i].Used = false;
                            }
                            else
                            {
                                CommonModule.m_sDP1ComPortArray[i].Used = true;
                            }
                        }
                    }
                }
                // 無線FSW、キー操作マウス設定の場合
                else if (m_nDataDeviceType == 1 | m_nDataDeviceType == 3)
                {
                    // FSW records: m_nDataAssign 0 gives DeviceType 3, otherwise 1. Unlike the
                    // single-device branch, AssignDataTime is not set here for a new record, so an
                    // appended FSW record keeps the default 0.
                    CommonModule.XLDEVICEINFO_LIST XLDeviceInfoData = default;

                    if ((m_nDataAssign == 0))
                    {
                        XLDeviceInfoData.DeviceType = 3;
                    }
                    else
                    {
                        XLDeviceInfoData.DeviceType = 1;
                    }

                    // デバイスIDと提供側テキスト
                    XLDeviceInfoData.DeviceIDCount = CommonModule.m_FSWInputFunctionInfo.Count;
                    // The arrays are sized to the FSW function count; for example, three functions
                    // give DeviceIDCount 3 with IDs and texts at indexes 0 to 2. The count was
                    // checked as non-zero earlier.
                    XLDeviceInfoData.DeviceID = new string[CommonModule.m_FSWInputFunctionInfo.Count];
                    XLDeviceInfoData.TextData = new string[CommonModule.m_FSWInputFunctionInfo.Count];

                    for (int i = 0; i <= CommonModule.m_FSWInputFunctionInfo.Count - 1; i++)
                    {
                        XLDeviceInfoData.DeviceID[i] = CommonModule.m_FSWInputFunctionInfo[i].FSWID;
                        XLDeviceInfoData.TextData[i] = CommonModule.m_FSWInputFunctionInfo[i].FSWTextData;
                    }

                    // XLの範囲情報のセット
                    XLDeviceInfoData.StartRange = textbox_AssignStart.Text;
                    XLDeviceInfoData.EndRange = textbox_AssignEnd.Text;

                    // 割込みマウス設定ボタンの初期化(UWR・DP1ON用)
                    XLDeviceInfoData.UWaveGroupID = new int[1];
                    XLDeviceInfoData.UWaveTChannel = new string[1];
                    XLDeviceInfoData.UWaveTDeviceID = new string[1];
                    XLDeviceInfoData.UWaveTDriveMode = new int[1];
                    // 割込みマウス設定ボタンのセット
                    XLDeviceInfoData.UWaveGroupID[0] = 0;
                    XLDeviceInfoData.UWaveTChannel[0] = "00";
                    XLDeviceInfoData.UWaveTDeviceID[0] = "";
                    XLDeviceInfoData.UWaveTDriveMode[0] = 0;

                    // 入力編集の場合キー入力情報を新規の内容で置き換え
                    if (m_bDataEdit == true)
                    {
                        int DateTimeIndex = -1;
                        // Read before the replace. A link of 6 gives index 5, while a link of 0 or
                        // -1 gives -1 or -2, and then nothing is removed.
                        DateTimeIndex = CommonModule.m_XLDeviceInfo[m_nDataEditIndex].AssignDataTime - 1;

                        // The replacement record is written as unlinked.
                        XLDeviceInfoData.AssignDataTime = -1;
                        CommonModule.m_XLDeviceInfo.RemoveAt(m_nDataEditIndex);
                        CommonModule.m_XLDeviceInfo.Insert(m_nDataEditIndex, XLDeviceInfoData);

                        if ((DateTimeIndex > -1))
                        {
                            // The removal runs after the insert, so index m_nDataEditIndex already
                            // holds the new record. Removing an entry shifts every later record
                            // down by one.
                            CommonModule.m_XLDeviceInfo.RemoveAt(DateTimeIndex);
                        }
                    }
                    // 新規に登録(空白セルを割り当てた)場合
                    else
                    {
                        CommonModule.m_XLDeviceInfo.Add(XLDeviceInfoData);
                    }
                }
                else if (m_nDataDeviceType == 99)
                {
                    // From here on, nIndex is a position in combobox_DateTimeDevice and indexes
                    // m_dateTimeDeviceInfo.
                    nIndex = combobox_DateTimeDevice.SelectedIndex;
                    // Keeps a copy of the chosen entry for the position search near the end of
                    // this branch, after nIndex has been reused.
                    CommonModule.DATETIME_DEVICEDATA NewDateTimeDeviceInfo = default;
                    NewDateTimeDeviceInfo.DeviceID = m_dateTimeDeviceInfo[nIndex].DeviceID;
                    NewDateTimeDeviceInfo.Type = m_dateTimeDeviceInfo[nIndex].Type;
                    NewDateTimeDeviceInfo.GroupID = m_dateTimeDeviceInfo[nIndex].GroupID;
                    NewDateTimeDeviceInfo.UWaveTChannel = m_dateTimeDeviceInfo[nIndex].UWaveTChannel;
                    NewDateTimeDeviceInfo.UWaveTDeviceID = m_dateTimeDeviceInfo[nIndex].UWaveTDeviceID;
                    NewDateTimeDeviceInfo.UWaveTDriveMode = m_dateTimeDeviceInfo[nIndex].UWaveTDriveMode;
                    NewDateTimeDeviceInfo.StartRange = m_dateTimeDeviceInfo[nIndex].StartRange;
                    NewDateTimeDeviceInfo.EndRange = m_dateTimeDeviceInfo[nIndex].EndRange;
                    NewDateTimeDeviceInfo.AssignDataTimeIndex = m_dateTimeDeviceInfo[nIndex].AssignDataTimeIndex;
                    NewDateTimeDeviceInfo.AssignDataTimeStartRange = m_dateTimeDeviceInfo[nIndex].AssignDataTimeStartRange;
                    NewDateTimeDeviceInfo.AssignDataTimeEndRange = m_dateTimeDeviceInfo[nIndex].AssignDataTimeEndRange;

                    int UcAssignDataTime = 0;
                    // Starts as the chosen entry's AssignDataTimeIndex and becomes the new type-99
                    // record's AssignDataTime, unless the re-entry case below replaces it.
                    UcAssignDataTime = m_dateTimeDeviceInfo[nIndex].AssignDataTimeIndex;

                    // 時刻印刷デバイスの再入力時
                    if (m_bDataEdit == true & UcAssignDataTime == 0)
                    {
                        // Re-entry case (editing, with AssignDataTimeIndex 0): the edited record
                        // is removed and the m_bDataEdit field is cleared and stays false. The
                        // record built below is therefore appended rather than swapped in, and the
                        // later edit-only checks in this branch take their non-edit paths.
                        CommonModule.m_XLDeviceInfo.RemoveAt(m_nDataEditIndex);
                        m_bDataEdit = false;
                        for (int i = 0; i <= CommonModule.m_XLDeviceInfo.Count - 1; i++)
                        {
                            if ((CommonModule.m_XLDeviceInfo[i].DeviceID[0] == m_dateTimeDeviceInfo[nIndex].DeviceID) & (CommonModule.m_XLDeviceInfo[i].UWaveGroupID[0] == m_dateTimeDeviceInfo[nIndex].GroupID) & (CommonModule.m_XLDeviceInfo[i].UWaveTChannel[0] == m_dateTimeDeviceInfo[nIndex].UWaveTChannel) & (CommonModule.m_XLDeviceInfo[i].StartRange == m_dateTimeDeviceInfo[nIndex].StartRange) & (CommonModule.m_XLDeviceInfo[i].EndRange == m_dateTimeDeviceInfo[nIndex].EndRange))
                            {
                                // The search runs after the removal, so i + 1 is a 1-based
                                // position in the shortened list; a match at index 2 gives link 3.
                                // If nothing matches, the link stays 0.
                                UcAssignDataTime = i + 1;
                                break;
                            }
                        }
                    }

                    // XLに時刻印刷デバイス情報を追加
                    CommonModule.XLDEVICEINFO_LIST XLDeviceInfoData = default;
                    XLDeviceInfoData.AssignDataTime = UcAssignDataTime;
                    XLDeviceInfoData.DeviceType = m_nDataDeviceType;
                    XLDeviceInfoData.DeviceIDCount = 1;
                    XLDeviceInfoData.DeviceID = new string[1];
                    XLDeviceInfoData.TextData = new string[1];
                    // TextData stays empty and DeviceIDCount is 1, as for single-device records.
                    XLDeviceInfoData.DeviceID[0] = m_dateTimeDeviceInfo[nIndex].DeviceID;
                    XLDeviceInfoData.TextData[0] = "";

                    string CellTemp = "";
                    string StartRange = "";

                    StartRange = textbox_AssignStart.Text;

                    // セルの位置に対応した入力文字列を、再設定する
                    // 新規入力セルのOFFSET量>0の場合
                    CommonModule.FormMain.GetCellOffset(m_nDataAssign, m_dateTimeDeviceInfo[nIndex].StartRange, m_dateTimeDeviceInfo[nIndex].EndRange, StartRange, ref CellTemp);

                    // The start cell is the typed one, and the end cell is what GetCellOffset
                    // returned through CellTemp from the chosen entry's start and end and the
                    // typed start. The end text box is not read for type 99.
                    XLDeviceInfoData.StartRange = textbox_AssignStart.Text;
                    XLDeviceInfoData.EndRange = CellTemp;

                    // 割込みマウス設定ボタンの初期化(UWR・DP1ON用)
                    XLDeviceInfoData.UWaveGroupID = new int[1];
                    XLDeviceInfoData.UWaveTChannel = new string[1];
                    XLDeviceInfoData.UWaveTDeviceID = new string[1];
                    XLDeviceInfoData.UWaveTDriveMode = new int[1];
                    // 割込みマウス設定ボタンのセット
                    XLDeviceInfoData.UWaveGroupID[0] = m_dateTimeDeviceInfo[nIndex].GroupID;
                    XLDeviceInfoData.UWaveTChannel[0] = m_dateTimeDeviceInfo[nIndex].UWaveTChannel;
                    XLDeviceInfoData.UWaveTDeviceID[0] = m_dateTimeDeviceInfo[nIndex].UWaveTDeviceID;
                    XLDeviceInfoData.UWaveTDriveMode[0] = m_dateTimeDeviceInfo[nIndex].UWaveTDriveMode;

                    // XLの時刻印刷登録情報を置き換え
                    if (m_bDataEdit == true)
                    {
                        // Editing swaps the record in place; otherwise, including the re-entry
                        // case, the record goes to the end of the list.
                        CommonModule.m_XLDeviceInfo.RemoveAt(m_nDataEditIndex);
                        CommonModule.m_XLDeviceInfo.Insert(m_nDataEditIndex, XLDeviceInfoData);
                    }
                    // 新規に登録(空白セルを割り当てた)場合
                    else
                    {
                        CommonModule.m_XLDeviceInfo.Add(XLDeviceInfoData);
                    }

                    // 再割当時のBMLoginの更新
                    int TempAssignDataTime = -1;
                    // Finds the first linked non-99 record whose device, group, channel and range
                    // match the linked range of any m_dateTimeDeviceInfo entry. The outer loop
                    // stops as soon as one is found.
                    for (int i = 0; i <= CommonModule.m_XLDeviceInfo.Count - 1; i++)
                    {
                        if ((!(CommonModule.m_XLDeviceInfo[i].DeviceType == 99)) & (!(CommonModule.m_XLDeviceInfo[i].AssignDataTime == -1)) && (m_dateTimeDeviceInfo.Count > 0))
                        {
                            for (int j = 0; j <= m_dateTimeDeviceInfo.Count - 1; j++)
                            {
                                if ((CommonModule.m_XLDeviceInfo[i].DeviceID[0] == m_dateTimeDeviceInfo[j].DeviceID) & (CommonModule.m_XLDeviceInfo[i].UWaveGroupID[0] == m_dateTimeDeviceInfo[j].GroupID) & (CommonModule.m_XLDeviceInfo[i].UWaveTChannel[0] == m_dateTimeDeviceInfo[j].UWaveTChannel) & (CommonModule.m_XLDeviceInfo[i].StartRange == m_dateTimeDeviceInfo[j].AssignDataTimeStartRange) & (CommonModule.m_XLDeviceInfo[i].EndRange == m_dateTimeDeviceInfo[j].AssignDataTimeEndRange))
                                {
                                    // This is a plain 0-based list index, used only to pick the
                                    // record to rebuild below.
                                    TempAssignDataTime = i;
                                    break;
                                }
                            }
                        }
                        if (TempAssignDataTime > -1)
                        {
                            break;
                        }
                    }
                    if (TempAssignDataTime > -1)
                    {
                        CommonModule.XLDEVICEINFO_LIST TempRelationInputData = default;
                        // The matched record is rebuilt unlinked, with AssignDataTime -1; only
                        // this first match is cleared.
                        TempRelationInputData.AssignDataTime = -1;
                        TempRelationInputData.DeviceType = CommonModule.m_XLDeviceInfo[TempAssignDataTime].DeviceType;
                        TempRelationInputData.DeviceIDCount = CommonModule.m_XLDeviceInfo[TempAssignDataTime].DeviceIDCount;
                        TempRelationInputData.DeviceID = new string[1];
                        TempRelationInputData.TextData = new string[1];
                        TempRelationInputData.DeviceID[0] = CommonModule.m_XLDeviceInfo[TempAssignDataTime].DeviceID[0];
                        TempRelationInputData.TextData[0] = CommonModule.m_XLDeviceInfo[TempAssignDataTime].TextData[0];
                        TempRelationInputData.StartRange = CommonModule.m_XLDeviceInfo[TempAssignDataTime].StartRange;
                        TempRelationInputData.EndRange = CommonModule.m_XLDeviceInfo[TempAssignDataTime].EndRange;
                        RegistCopyPrepareSetInfoX(ref TempRelationInputData, CommonModule.m_XLDeviceInfo[TempAssignDataTime]);
                        // 割込みマウス設定ボタンの初期化(UWR・DP1ON用)
                        TempRelationInputData.UWaveGroupID = new int[1];
                        TempRelationInputData.UWaveTChannel = new string[1];
                        TempRelationInputData.UWaveTDeviceID = new string[1];
                        TempRelationInputData.UWaveTDriveMode = new int[1];
                        // 割込みマウス設定ボタンのセット
                        TempRelationInputData.UWaveGroupID[0] = CommonModule.m_XLDeviceInfo[TempAssignDataTime].UWaveGroupID[0];
                        TempRelationInputData.UWaveTChannel[0] = CommonModule.m_XLDeviceInfo[TempAssignDataTime].UWaveTChannel[0];
                        TempRelationInputData.UWaveTDeviceID[0] = CommonModule.m_XLDeviceInfo[TempAssignDataTime].UWaveTDeviceID[0];
                        TempRelationInputData.UWaveTDriveMode[0] = CommonModule.m_XLDeviceInfo[TempAssignDataTime].UWaveTDriveMode[0];

                        CommonModule.m_XLDeviceInfo.RemoveAt(TempAssignDataTime);
                        CommonModule.m_XLDeviceInfo.Insert(TempAssignDataTime, TempRelationInputData);

                    }

                    // XLの時刻印刷が登録されているデバイス情報を退避
                    m_tempDateTimeDeviceInfo.Clear();
                    // Takes a new snapshot now that the new type-99 record is in the list. Unlike
                    // the snapshot in the single-device branch, AssignDataTimeIndex here is the
                    // type-99 record's own 1-based position.
                    for (int i = 0; i <= CommonModule.m_XLDeviceInfo.Count - 1; i++)
                    {
                        if ((CommonModule.m_XLDeviceInfo[i].DeviceType == 99))
                        {
                            CommonModule.DATETIME_DEVICEDATA TempDateTimeDeviceData = default;

                            TempDateTimeDeviceData.DeviceID = CommonModule.m_XLDeviceInfo[i].DeviceID[0];
                            if ((CommonModule.m_XLDeviceInfo[i].DeviceID[0].Substring(0, 2) == "IT"))
                            {
                                TempDateTimeDeviceData.Type = "ITN";
                            }
                            else if ((CommonModule.m_XLDeviceInfo[i].DeviceID[0].Substring(0, 2) == "UW"))
                            {
                                TempDateTimeDeviceData.Type = "UWR";
                            }
                            else if ((CommonModule.m_XLDeviceInfo[i].DeviceID[0].Substring(0, 2) == "DP"))
                            {
                                TempDateTimeDeviceData.Type = "DP1";
                            }
                            // 割込みマウス設定情報
                            TempDateTimeDeviceData.GroupID = CommonModule.m_XLDeviceInfo[i].UWaveGroupID[0];
                            TempDateTimeDeviceData.UWaveTChannel = CommonModule.m_XLDeviceInfo[i].UWaveTChannel[0];
                            TempDateTimeDeviceData.UWaveTDeviceID = CommonModule.m_XLDeviceInfo[i].UWaveTDeviceID[0];
                            TempDateTimeDeviceData.UWaveTDriveMode = CommonModule.m_XLDeviceInfo[i].UWaveTDriveMode[0];

                            TempDateTimeDeviceData.StartRange = CommonModule.m_XLDeviceInfo[i].StartRange;
                            TempDateTimeDeviceData.EndRange = CommonModule.m_XLDeviceInfo[i].EndRange;
                            TempDateTimeDeviceData.AssignDataTimeIndex = i + 1;
                            // A type-99 entry with no 1-based link gets empty linked-range
                            // text.
                            TempDateTimeDeviceData.AssignDataTimeStartRange = (CommonModule.m_XLDeviceInfo[i].AssignDataTime > 0) ? CommonModule.m_XLDeviceInfo[CommonModule.m_XLDeviceInfo[i].AssignDataTime - 1].StartRange : "";
                            TempDateTimeDeviceData.AssignDataTimeEndRange = (CommonModule.m_XLDeviceInfo[i].AssignDataTime > 0) ? CommonModule.m_XLDeviceInfo[CommonModule.m_XLDeviceInfo[i].AssignDataTime - 1].EndRange : "";
                            m_tempDateTimeDeviceInfo.Add(TempDateTimeDeviceData);
                        }
                    }

                    // AssignDataTimeを更新する対象項目のポジション決定
                    nIndex = 0;
                    // The new type-99 record was just written, so the snapshot has at least one
                    // entry and the fallback position 0 is valid. When editing, a snapshot entry
                    // is matched by its own range; otherwise by its linked range. In both cases it
                    // is compared with the chosen entry's ranges.
                    for (int i = 0; i <= m_tempDateTimeDeviceInfo.Count - 1; i++)
                    {
                        if ((m_tempDateTimeDeviceInfo[i].DeviceID == NewDateTimeDeviceInfo.DeviceID) & (m_tempDateTimeDeviceInfo[i].GroupID == NewDateTimeDeviceInfo.GroupID) & (m_tempDateTimeDeviceInfo[i].UWaveTChannel == NewDateTimeDeviceInfo.UWaveTChannel))
                        {
                            if (m_bDataEdit == true)
                            {
                                if ((m_tempDateTimeDeviceInfo[i].StartRange == NewDateTimeDeviceInfo.StartRange) & (m_tempDateTimeDeviceInfo[i].EndRange == NewDateTimeDeviceInfo.EndRange))
                                {
                                    nIndex = i;
                                    break;
                                }
                            }
                            else
                            {
                                if ((m_tempDateTimeDeviceInfo[i].AssignDataTimeStartRange == NewDateTimeDeviceInfo.StartRange) & (m_tempDateTimeDeviceInfo[i].AssignDataTimeEndRange == NewDateTimeDeviceInfo.EndRange))
                                {
                                    nIndex = i;
                                    break;
                                }
                            }
                        }
                    }

                    // 時刻印刷のAssignDateTime更新
                    for (int i = 0; i <= CommonModule.m_XLDeviceInfo.Count - 1; i++)
                    {
                        // Only type-99 records and records with link -1 are considered; all others
                        // are skipped.
                        if (!((CommonModule.m_XLDeviceInfo[i].DeviceType == 99) | (CommonModule.m_XLDeviceInfo[i].AssignDataTime == -1)))
                        {
                            continue;
                        }

                        // A record matches when its device, group and channel equal those of
                        // snapshot entry nIndex and its own range equals that entry's linked
                        // range. UcAssignDataTime then becomes that type-99 record's 0-based
                        // index; for example, AssignDataTimeIndex 6 gives 5.
                        if ((CommonModule.m_XLDeviceInfo[i].DeviceID[0] == m_tempDateTimeDeviceInfo[nIndex].DeviceID) & (CommonModule.m_XLDeviceInfo[i].UWaveGroupID[0] == m_tempDateTimeDeviceInfo[nIndex].GroupID) & (CommonModule.m_XLDeviceInfo[i].UWaveTChannel[0] == m_tempDateTimeDeviceInfo[nIndex].UWaveTChannel) & (CommonModule.m_XLDeviceInfo[i].StartRange == m_tempDateTimeDeviceInfo[nIndex].AssignDataTimeStartRange) & (CommonModule.m_XLDeviceInfo[i].EndRange == m_tempDateTimeDeviceInfo[nIndex].AssignDataTimeEndRange))
                        {
                            TempAssignDataTime = i;
                            UcAssignDataTime = m_tempDateTimeDeviceInfo[nIndex].AssignDataTimeIndex - 1;
                            break;
                        }
                    }
                    if (TempAssignDataTime > -1)
                    {
                        CommonModule.XLDEVICEINFO_LIST TempRelationInputData = default;
                        // When editing, the link written is m_nDataEditIndex itself; otherwise it
                        // is the 0-based index computed in the search above.
                        if (m_bDataEdit == true)
                        {
                            TempRelationInputData.AssignDataTime = m_nDataEditIndex;
                        }
                        else
                        {
                            TempRelationInputData.AssignDataTime = UcAssignDataTime;
                        }
                        TempRelationInputData.DeviceType = CommonModule.m_XLDeviceInfo[TempAssignDataTime].DeviceType;
                        TempRelationInputData.DeviceIDCount = CommonModule.m_XLDeviceInfo[TempAssignDataTime].DeviceIDCount;
                        TempRelationInputData.DeviceID = new string[1];
                        TempRelationInputData.TextData = new string[1];
                        TempRelationInputData.DeviceID[0] = CommonModule.m_XLDeviceInfo[TempAssignDataTime].DeviceID[0];
                        TempRelationInputData.TextData[0] = CommonModule.m_XLDeviceInfo[TempAssignDataTime].TextData[0];
                        TempRelationInputData.StartRange = CommonModule.m_XLDeviceInfo[TempAssignDataTime].StartRange;
                        TempRelationInputData.EndRange = CommonModule.m_XLDeviceInfo[TempAssignDataTime].EndRange;
                        RegistCopyPrepareSetInfoX(ref TempRelationInputData, CommonModule.m_XLDeviceInfo[TempAssignDataTime]);
                        // 割込みマウス設定ボタンの初期化(UWR・DP1ON用)
                        TempRelationInputData.UWaveGroupID = new int[1];
                        TempRelationInputData.UWaveTChannel = new string[1];
                        TempRelationInputData.UWaveTDeviceID = new string[1];
                        TempRelationInputData.UWaveTDriveMode = new int[1];
                        // 割込みマウス設定ボタンのセット
                        TempRelationInputData.UWaveGroupID[0] = CommonModule.m_XLDeviceInfo[TempAssignDataTime].UWaveGroupID[0];
                        TempRelationInputData.UWaveTChannel[0] = CommonModule.m_XLDeviceInfo[TempAssignDataTime].UWaveTChannel[0];
                        TempRelationInputData.UWaveTDeviceID[0] = CommonModule.m_XLDeviceInfo[TempAssignDataTime].UWaveTDeviceID[0];
                        TempRelationInputData.UWaveTDriveMode[0] = CommonModule.m_XLDeviceInfo[TempAssignDataTime].UWaveTDriveMode[0];

                        CommonModule.m_XLDeviceInfo.RemoveAt(TempAssignDataTime);
                        CommonModule.m_XLDeviceInfo.Insert(TempAssignDataTime, TempRelationInputData);
                    }
                }

                // The FSW port list is committed only when the temporary array holds entries; an
                // empty one leaves the committed array as it was. Clone makes a new array, so
                // later element replacements in the temporary array do not reach the committed
                // one.
                if (CommonModule.m_sTempFSWComPortArray.Length != 0)
                {
                    CommonModule.m_sFSWComPortArray = (CommonModule.USBIT_DATA[])CommonModule.m_sTempFSWComPortArray.Clone();
                }
            }
            // 閲覧設定の場合
            else if (CommonModule.m_nTaskProcess == 1)
            {
                // ITR、UWR、DP1の場合
                if ((m_nDataDeviceType == 0 | m_nDataDeviceType == 10 | m_nDataDeviceType == 20))
                {
                    // Process 1 writes to m_KeyEmuDeviceInfo and stores no ranges or time-print
                    // links. DeviceType depends only on the device: UWR gives 10, DP1 gives 20 and
                    // any other type 0, with no dependence on m_nDataAssign.
                    nIndex = combobox_DeviceList.SelectedIndex;
                    CommonModule.KEYEMUDEVICEINFO_LIST KEYEMUDeviceInfoData = default;
                    if ((m_deviceInfo[nIndex].Type == "UWR"))
                    {
                        KEYEMUDeviceInfoData.DeviceType = 10;
                    }
                    else if ((m_deviceInfo[nIndex].Type == "DP1"))
                    {
                        KEYEMUDeviceInfoData.DeviceType = 20;
                    }
                    else
                    {
                        KEYEMUDeviceInfoData.DeviceType = 0;
                    }

                    // デバイスIDと提供側テキスト
                    KEYEMUDeviceInfoData.DeviceIDCount = 1;
                    KEYEMUDeviceInfoData.DeviceID = new string[1];
                    KEYEMUDeviceInfoData.TextData = new string[1];
                    KEYEMUDeviceInfoData.DeviceID[0] = m_deviceInfo[nIndex].DeviceID;
                    KEYEMUDeviceInfoData.TextData[0] = "";

                    // KEYEMUのキー入力情報テキスト
                    RegistPrepareSetInfoK(ref KEYEMUDeviceInfoData);

                    // 割込みマウス設定ボタンの初期化(UWR・DP1ON用)
                    KEYEMUDeviceInfoData.UWaveGroupID = new int[1];
                    KEYEMUDeviceInfoData.UWaveTChannel = new string[1];
                    KEYEMUDeviceInfoData.UWaveTDeviceID = new string[1];
                    KEYEMUDeviceInfoData.UWaveTDriveMode = new int[1];
                    // 割込みマウス設定ボタンのセット
                    if (m_deviceInfo[nIndex].Type == "UWR")
                    {
                        KEYEMUDeviceInfoData.UWaveGroupID[0] = m_deviceInfo[nIndex].GroupID;
                        KEYEMUDeviceInfoData.UWaveTChannel[0] = Conversions.ToString(comboBox_UWaveTChannelList.SelectedItem);
                        KEYEMUDeviceInfoData.UWaveTDeviceID[0] = label_UWaveTDeviceID.Text;
                        KEYEMUDeviceInfoData.UWaveTDriveMode[0] = m_nUWaveTDriveMode;
                        // The same channel bookkeeping as in process 0: the chosen channel is
                        // marked used in its group before the record is stored.
                        CommonModule.SetUWaveTDeviceUsed(m_deviceInfo[nIndex].GroupID, int.Parse(Conversions.ToString(comboBox_UWaveTChannelList.SelectedItem)), true);
                    }
                    else
                    {
                        KEYEMUDeviceInfoData.UWaveGroupID[0] = 0;
                        KEYEMUDeviceInfoData.UWaveTChannel[0] = "00";
                        KEYEMUDeviceInfoData.UWaveTDeviceID[0] = "";
                        KEYEMUDeviceInfoData.UWaveTDriveMode[0] = 0;
                    }

                    // 入力編集の場合
                    if (m_bDataEdit == true)
                    {
                        // m_nDataEditIndex indexes m_KeyEmuDeviceInfo here, not m_XLDeviceInfo.
                        CommonModule.m_KeyEmuDeviceInfo.RemoveAt(m_nDataEditIndex);
                        CommonModule.m_KeyEmuDeviceInfo.Insert(m_nDataEditIndex, KEYEMUDeviceInfoData);

                    }
                    // 新規に登録(空白セルを割り当てた)場合
                    else
                    {
                        CommonModule.m_KeyEmuDeviceInfo.Add(KEYEMUDeviceInfoData);
                    }

                    int nMax;
                    // Here only m_nTaskType decides: 0 frees the matching IT and DP1 port entries,
                    // and any other value marks them used.
                    nMax = Information.UBound(CommonModule.m_sITComPortArray, 1);

                    for (int i = 0; i <= nMax; i++)
                    {
                        if (m_deviceInfo[nIndex].DeviceID == CommonModule.m_sITComPortArray[i].DeviceID)
                        {
                            if (m_nTaskType == 0)
                            {
                                CommonModule.m_sITComPortArray[i].Used = false;
                            }
                            else
                            {
                                CommonModule.m_sITComPortArray[i].Used = true;
                            }
                        }
                    }

                    nMax = Information.UBound(CommonModule.m_sDP1ComPortArray, 1);

                    for (int i = 0; i <= nMax; i++)
                    {
                        if (m_deviceInfo[nIndex].DeviceID == CommonModule.m_sDP1ComPortArray[i].DeviceID)
                        {
                            if (m_nTaskType == 0)
                            {
                                CommonModule.m_sDP1ComPortArray[i].Used = false;
                            }
                            else
                            {
                                CommonModule.m_sDP1ComPortArray[i].Used = true;
                            }
                        }
                    }
                }
                // FSWの場合
                else if (m_nDataDeviceType == 1)
                {
                    // Device types other than 0, 10, 20 and 1, such as 3, write no record in
                    // process 1, but the click still closes with OK.
                    CommonModule.KEYEMUDEVICEINFO_LIST KEYEMUDeviceInfoData = default;

                    KEYEMUDeviceInfoData.DeviceType = 1;

                    // デバイスIDと提供側テキスト
                    KEYEMUDeviceInfoData.DeviceIDCount = CommonModule.m_FSWInputFunctionInfo.Count;
                    // One ID and text pair per FSW input function, as in process 0, with no
                    // StartRange or EndRange.
                    KEYEMUDeviceInfoData.DeviceID = new string[CommonModule.m_FSWInputFunctionInfo.Count];
                    KEYEMUDeviceInfoData.TextData = new string[CommonModule.m_FSWInputFunctionInfo.Count];
                    for (int i = 0; i <= CommonModule.m_FSWInputFunctionInfo.Count - 1; i++)
                    {
                        KEYEMUDeviceInfoData.DeviceID[i] = CommonModule.m_FSWInputFunctionInfo[i].FSWID;
                        KEYEMUDeviceInfoData.TextData[i] = CommonModule.m_FSWInputFunctionInfo[i].FSWTextData;
                    }

                    // 割込みマウス設定ボタンの初期化(UWR・DP1ON用)
                    KEYEMUDeviceInfoData.UWaveGroupID = new int[1];
                    KEYEMUDeviceInfoData.UWaveTChannel = new string[1];
                    KEYEMUDeviceInfoData.UWaveTDeviceID = new string[1];
                    KEYEMUDeviceInfoData.UWaveTDriveMode = new int[1];
                    // 割込みマウス設定ボタンのセット
                    KEYEMUDeviceInfoData.UWaveGroupID[0] = 0;
                    KEYEMUDeviceInfoData.UWaveTChannel[0] = "00";
                    KEYEMUDeviceInfoData.UWaveTDeviceID[0] = "";
                    KEYEMUDeviceInfoData.UWaveTDriveMode[0] = 0;

                    // 入力編集の場合
                    if (m_bDataEdit == true)
                    {
                        CommonModule.m_KeyEmuDeviceInfo.RemoveAt(m_nDataEditIndex);
                        CommonModule.m_KeyEmuDeviceInfo.Insert(m_nDataEditIndex, KEYEMUDeviceInfoData);
                    }
                    // 新規に登録(空白セルを割り当てた)場合
                    else
                    {
                        CommonModule.m_KeyEmuDeviceInfo.Add(KEYEMUDeviceInfoData);
                    }
                }
                // The same commit of the temporary FSW port array as in process 0.
                if (CommonModule.m_sTempFSWComPortArray.Length != 0)
                {
                    CommonModule.m_sFSWComPortArray = (CommonModule.USBIT_DATA[])CommonModule.m_sTempFSWComPortArray.Clone();
                }
            }
            // Reached only when every check has passed. Any m_nTaskProcess other than 0 or 1 skips
            // all writes and still closes with OK.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            // Close runs after DialogResult is set, so a caller that shows this form modally
            // receives OK.
            Close();
        }
    }
}

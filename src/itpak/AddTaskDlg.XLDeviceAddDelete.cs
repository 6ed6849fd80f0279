/*
 * Manages the Excel-device part of the task dialog: it allocates per-device arrays in a group
 * record, discards an opened workbook when the dialog is cancelled, switches panels by task
 * process and type, and adds or deletes rows of the shared list CommonModule.m_XLDeviceInfo.
 * Adding checks the dongle, a cap of 400 non-99 entries and the chosen cells, then passes the cell
 * range to the AssignDevicedlg form and refreshes the view when that form returns OK. Deleting
 * clears the device's in-use mark. For Excel tasks it then removes the row at the same index from
 * m_XLDeviceInfo and from both list views, and re-links each type-99 row to the device it points
 * at through AssignDataTime.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Linq;

namespace itpak
{
    public partial class AddTaskDlg : System.Windows.Forms.Form
    {
        /// <summary>
        /// Gives each per-device array in data a length of nDeviceCount, so index d of every array
        /// describes the same device. Jagged arrays (DeviceID, TextData and the UWave arrays) get
        /// only their outer level here, and their rows stay null until the caller fills them.
        /// CellAssignStart and CellAssignEnd are allocated only for Excel tasks (m_nTaskProcess 0)
        /// and are left untouched for any other process.
        /// </summary>
        private void CrearteGroupDataTask(ref CommonModule.GROUP_DATA data, int nDeviceCount)
        {
            data.AssignDateTimeDevice = new int[nDeviceCount];   // グループID
            data.DeviceType = new int[nDeviceCount];          // デバイスタイプ 0:RRxx, 1:DR2
            data.DeviceID = new string[nDeviceCount][];          // グループID、入力周期を付加する
            data.DeviceIDCount = new int[nDeviceCount];        // デバイスの接続数
            data.TextData = new string[nDeviceCount][];          // テキストデータ
            if (CommonModule.m_nTaskProcess == 0)
            {
                data.CellAssignStart = new string[nDeviceCount];     // 右走査　始点セル
                data.CellAssignEnd = new string[nDeviceCount];     // 右走査　終点セル
            }

            data.UWaveGroupID = new int[nDeviceCount][];          // グループID
            data.UWaveTChannel = new string[nDeviceCount][];          // 周波数チャネル
            data.UWaveTDeviceID = new string[nDeviceCount][];          // デバイスID
            data.UWaveTDriveMode = new int[nDeviceCount][];          // ドライブモード

            // 前操作内容
            data.PreSetFlg = new bool[nDeviceCount];          // 前操作ボタン押下有無フラグ
            data.PreCommand = new string[nDeviceCount];          // 前操作指示
            data.PresetVal = new string[nDeviceCount];          // 前操作設定値
            // 自動公差設定
            data.KousaUpVal = new string[nDeviceCount];          // 上限値
            data.KousaDnVal = new string[nDeviceCount];          // 下限値
            data.PreSeUnit = new string[nDeviceCount];           // 単位

            // ITタグの場合の補足情報
            data.ST_Serial = new string[nDeviceCount];           // シリアル番号
            data.ST_Code = new string[nDeviceCount];           // コード
            data.ST_Model = new string[nDeviceCount];           // 型名
            data.ST_UserMngNo = new string[nDeviceCount];           // ユーザー管理番号
            data.ST_FileNone = new bool[nDeviceCount];           // ファイルなし時にコマンド発行有無

            for (var d = 0; d < nDeviceCount; d++)
            {
                data.ST_FileNone[d] = false;
            }
        }


        /// <summary>
        /// DialogResult is set to Cancel before Close so that AddTaskDlg_FormClosing sees a cancel
        /// and discards the workbook chosen in this dialog.
        /// </summary>
        private void Cancel_Button_Click(object sender, System.EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Runs on every close, whether from the button, the title bar or code. Cleanup happens
        /// only for a cancelled Excel task that is not type 2, when m_nExcelExistState is 0 and a
        /// book name is entered. If the cleanup fails, the close is refused.
        /// </summary>
        private void AddTaskDlg_FormClosing(System.Object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Stays true when no cleanup is needed, so the form closes normally in that case.
            bool bProcResult = true;

            // Because & evaluates every operand, the text box and DialogResult are read even when
            // the first test already fails. In edit mode (m_nDialogMode 1), the book is closed
            // only if the book or sheet differs, case-insensitively, from the one loaded before
            // editing.
            if ((CommonModule.m_nTaskProcess == 0) & (m_nTaskType != 2) &
                (m_nExcelExistState == 0) & !string.IsNullOrEmpty(textbox_MasterBookName.Text) &
                (DialogResult == System.Windows.Forms.DialogResult.Cancel))
            {
                // 修正の場合
                if (m_nDialogMode == 1)
                {
                    // Excelブック／シートを変更していない時は、処理なし
                    if ((string.Compare(m_preXLBookName, textbox_MasterBookName.Text, true) != 0) |
                        (string.Compare(m_preXLSheetName, Conversions.ToString(combobox_SheetName.SelectedItem), true) != 0))
                    {
                        // 変更を廃棄する処理
                        bProcResult = CommonModule.FormMain.CloseWorkBook(textbox_MasterBookName.Text);

                        // Excelブック|シートが閉じられた場合は、変更前のブック／シートをアクティブにする
                        if (bProcResult)
                        {
                            // Reached only after CloseWorkBook succeeded. It reactivates the book
                            // and sheet that were in use before editing, and its failure also
                            // keeps the dialog open.
                            bProcResult = CommonModule.FormMain.SelectWorkSheet(m_preXLBookName, m_preXLSheetName);
                        }
                    }
                }
                // 新規、または個別タスクの場合
                else
                {
                    // 変更を廃棄する処理
                    bProcResult = CommonModule.FormMain.CloseWorkBook(textbox_MasterBookName.Text);
                }
            }

            // Excelブック|シートが閉じられなかった場合は、画面を閉じずに、操作されるのを待つ
            if (!bProcResult)
            {
                // Cancelling the close keeps the dialog on screen, so the user can deal with the
                // book that did not close and then try again.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// タスク処理に基づいて各パネル表示
        /// </summary>
        private void UpdateTaskProcessPanel()
        {
            // Excelタスク
            if (CommonModule.m_nTaskProcess == 0)
            {
                // Task types other than 0, 1 and 2 leave the Excel and individual panels as they
                // were. The keyboard panel is hidden for every Excel task.
                switch (m_nTaskType)
                {
                    // 新規作成、変更 
                    case 0:
                    case 1:
                        panel_ExcelTask.Visible = true;
                        panel_IndiVidualTask.Visible = false;
                        break;

                    // 個別タスク（ダウンロード）
                    case 2:
                        panel_ExcelTask.Visible = false;
                        panel_IndiVidualTask.Visible = true;
                        break;
                }
                panel_KeyEmuTask.Visible = false;
            }
            // キーボードタスク
            else if (CommonModule.m_nTaskProcess == 1)
            {
                panel_ExcelTask.Visible = false;
                panel_IndiVidualTask.Visible = false;
                panel_KeyEmuTask.Visible = true;

                // 個別タスクの場合は使用不可としておく
                if (m_nTaskType == 2)
                {
                    // For an individual task (type 2), the optional controls of the keyboard panel
                    // are disabled. Types 0 and 1 enable them.
                    EnableControlOptionalIndivisualSelected(false);
                }
                else
                {
                    EnableControlOptionalIndivisualSelected(true);
                }
            }
            else
            {
                // For any process value other than 0 or 1, panel_IndiVidualTask keeps whatever
                // visibility it already had.
                panel_ExcelTask.Visible = false;
                panel_KeyEmuTask.Visible = false;
            }

        }


        /// <summary>
        /// Runs a chain of checks, each of which shows an error and returns. The chain covers the
        /// dongle, the device cap, empty book and cell fields, and then the start cell, end cell
        /// and full range on the selected sheet. It then decides which kinds of device may be
        /// added, and opens AssignDevicedlg with this dialog hidden.
        /// </summary>
        private void button_XLDeviceAdd_Click(object sender, EventArgs e)
        {
            int d;
            int nDeviceCount = 0;
            string strStr;
            bool bProc = false;
            bool bProcFSW = false;

            // ドングルが接続されていない場合は処理を中止
            if (!CommonModule.CheckUSBDongle(this))
            {
                return;
            }

            // IT/WFCデバイス数の総計が400個まで
            for (d = 0; d <= (CommonModule.m_XLDeviceInfo.Count - 1); d++)
            {
                // Type-99 rows (the result-data-position rows that point at a device) do not count
                // toward the cap. Every other entry does.
                if (CommonModule.m_XLDeviceInfo[d].DeviceType != 99)
                {
                    nDeviceCount++;
                }
            }

            // The test refuses the add once 400 counted entries exist. For example, 399 counted
            // entries still allow one more.
            if (nDeviceCount > 399)
            {
                CommonModule.DisplayError(this, ResourceModule.gMessage44, ResourceModule.gCaption1);
                return;
            }

            // Excelブック名が空の場合は処理を中止
            if (string.IsNullOrEmpty(textbox_MasterBookName.Text))
            {
                // Focus is moved to the empty field before the message is shown, so the user lands
                // on the box to correct.
                textbox_MasterBookName.Focus();
                CommonModule.DisplayError(this, ResourceModule.gMessage45, ResourceModule.gCaption1);
                return;
            }

            // 開始範囲のセルが空の場合は処理を中止
            if (string.IsNullOrEmpty(textbox_CellRangeStart.Text))
            {
                textbox_CellRangeStart.Focus();
                CommonModule.DisplayError(this, ResourceModule.gMessage46, ResourceModule.gCaption1);
                return;
            }

            // 終了範囲のセルが空の場合は処理を中止
            if (string.IsNullOrEmpty(textbox_CellRangeEnd.Text))
            {
                textbox_CellRangeEnd.Focus();
                CommonModule.DisplayError(this, ResourceModule.gMessage46, ResourceModule.gCaption1);
                return;
            }

            // 開始範囲セルチェック
            var sheet_name = Conversions.ToString(combobox_SheetName.SelectedItem);
            int nRtn;
            string strText;
            // The check's return value is handled as follows: 1 means the cell already holds
            // input, and -1 means the cell is outside the book or sheet. Any other value lets the
            // check pass.
            nRtn = CommonModule.FormMain.IsEnableWorkSheetWithCell(textbox_MasterBookName.Text, sheet_name, textbox_CellRangeStart.Text);

            // 開始セルに入力がある場合は処理を中止
            if (nRtn == 1)
            {
                textbox_CellRangeStart.Focus();

                // The three checks share gMessage54 as the second line, while the first line tells
                // which check failed: start cell, end cell or range.
                strText = ResourceModule.gMessage51 + "\r\n" + ResourceModule.gMessage54;
                CommonModule.DisplayError(this, strText, ResourceModule.gCaption1);
                return;
            }
            // 開始セルが範囲外の場合は処理を中止
            else if (nRtn == -1)
            {
                // The out-of-range message names the book and sheet that were searched, to help
                // the user see which selection is wrong.
                strText = ResourceModule.gMessage36 + "\r\n" + ResourceModule.gMessage37 + "\r\n" + ResourceModule.gBookName + " = " + textbox_MasterBookName.Text + "\r\n" + ResourceModule.gSheetname + " = " + sheet_name;
                CommonModule.DisplayError(this, strText, ResourceModule.gCaption1);
                return;
            }

            // 終了範囲セルチェック
            nRtn = CommonModule.FormMain.IsEnableWorkSheetWithCell(textbox_MasterBookName.Text, sheet_name, textbox_CellRangeEnd.Text);

            // 終了セルに入力がある場合は処理を中止
            if (nRtn == 1)
            {
                textbox_CellRangeEnd.Focus();

                strText = ResourceModule.gMessage52 + "\r\n" + ResourceModule.gMessage54;
                CommonModule.DisplayError(this, strText, ResourceModule.gCaption1);
                return;
            }
            // 終了セルが範囲外の場合は処理を中止
            else if (nRtn == -1)
            {
                strText = ResourceModule.gMessage36 + "\r\n" + ResourceModule.gMessage37 + "\r\n" + ResourceModule.gBookName + " = " + textbox_MasterBookName.Text + "\r\n" + ResourceModule.gSheetname + " = " + sheet_name;
                CommonModule.DisplayError(this, strText, ResourceModule.gCaption1);
                return;
            }

            // 指定範囲チェック
            strStr = textbox_CellRangeStart.Text + ":" + textbox_CellRangeEnd.Text;

            // The range is checked as a whole only after both end cells pass on their own. For
            // example, start "B2" and end "D5" give "B2:D5". The same string is later passed to
            // SetDataAssignInfo.
            nRtn = CommonModule.FormMain.IsEnableWorkSheetWithCell(textbox_MasterBookName.Text, sheet_name, strStr);

            // 範囲に入力がある場合は処理を中止
            if (nRtn == 1)
            {
                textbox_CellRangeStart.Focus();

                strText = ResourceModule.gMessage53 + "\r\n" + ResourceModule.gMessage54;
                CommonModule.DisplayError(this, strText, ResourceModule.gCaption1);
                return;
            }
            // 範囲外の場合は処理を中止
            else if (nRtn == -1)
            {
                strText = ResourceModule.gMessage36 + "\r\n" + ResourceModule.gMessage37 + "\r\n" + ResourceModule.gBookName + " = " +
                    textbox_MasterBookName.Text + "\r\n" + ResourceModule.gSheetname + " = " + sheet_name;
                CommonModule.DisplayError(this, strText, ResourceModule.gCaption1);
                return;
            }

            // IT/WFCデバイスの追加が可能
            if (CommonModule.IsEnableAddITDevice())
            {
                // IT and WFC devices can be added whenever IsEnableAddITDevice allows it. The
                // per-row scan below runs only when it refuses.
                bProc = true;
            }
            else
            {
                bProc = false;
                // When m_nDataAssign is 0, bProc stays false here. Otherwise rows are scanned for
                // a device whose AssignDataTime is -1, meaning it has no result-data-position row
                // yet.
                if (m_nDataAssign != 0)
                {
                    // 結果データ位置指定済み（そうするとIT機器の追加は可能ということのみになる）
                    for (d = 0; d <= (CommonModule.m_XLDeviceInfo.Count - 1); d++)
                    {
                        // 解析終了タイミングが入室時の場合、デバイスの解析完了タイミングを判断して追加可能とする
                        if (m_nTaskType == 1)
                        {
                            // For task type 1, any type-99 row forces false and ends the scan, and
                            // there is no break on true. So the result is true only when no
                            // type-99 row exists and some device has AssignDataTime -1.
                            if (CommonModule.m_XLDeviceInfo[d].DeviceType == 99)
                            {
                                bProc = false;
                                break;
                            }
                            else
                            {
                                if (CommonModule.m_XLDeviceInfo[d].AssignDataTime == -1)
                                {
                                    bProc = true;
                                }
                            }

                        }
                        // 解析終了タイミングがコマンド実行の場合（元の指定が解析終了タイミング指定じゃない場合も含む）
                        else
                        {
                            // For other task types, the first device with AssignDataTime -1 sets
                            // true and ends the scan. Type-99 rows are skipped.
                            if (!(CommonModule.m_XLDeviceInfo[d].DeviceType == 99))
                            {
                                if (CommonModule.m_XLDeviceInfo[d].AssignDataTime == -1)
                                {
                                    bProc = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            // FSWデバイスの追加が可能（解析終了タイミングが入室時 以外）
            if ((m_nTaskType != 1) && CommonModule.IsEnableAddFSW())
            {
                // FSW devices are never offered for task type 1, whatever IsEnableAddFSW returns.
                bProcFSW = true;
            }

            // The device dialog opens if either kind can be added. The two flags tell it which
            // settings to enable.
            if (bProc | bProcFSW)
            {
                // 自分自身を先に隠す処理を加える
                Hide();

                // 編集のためにコピー元情報を退避させる
                // ダイアログを表示する場合に 直近読込情報を退避する領域を用意する
                int nClone = CommonModule.m_sFSWComPortArray.Length;
                // Before the device dialog runs, m_sFSWComPortArray is copied into
                // m_sTempFSWComPortArray. When the source is empty, the copy is an empty array
                // rather than null.
                CommonModule.m_sTempFSWComPortArray = new CommonModule.USBIT_DATA[0];

                if (nClone > 0)
                {
                    CommonModule.m_sTempFSWComPortArray = new CommonModule.USBIT_DATA[nClone + 1];
                    // Clone gives a new array, so later reassignment of elements in
                    // m_sFSWComPortArray does not change the saved one.
                    CommonModule.m_sTempFSWComPortArray = (CommonModule.USBIT_DATA[])CommonModule.m_sFSWComPortArray.Clone();
                }

                // デバイス設定ダイアログを表示
                My_Project.FormFactory.AssignDevicedlg.SetDeviceSettingEnabled(bProc, bProcFSW);
                // Edit mode false with index 0 opens the dialog for a new device rather than for
                // an existing row.
                My_Project.FormFactory.AssignDevicedlg.SetAssignDeviceEditMode(false, 0);
                My_Project.FormFactory.AssignDevicedlg.SetDataAssignInfo(m_nTaskType, m_nDataAssign, strStr);
                My_Project.FormFactory.AssignDevicedlg.SetExcelInfo(textbox_MasterBookName.Text, sheet_name);
                // Only OK refreshes the device list and the procedure tab. Any other result leaves
                // both unchanged.
                if (My_Project.FormFactory.AssignDevicedlg.ShowDialog(this) == DialogResult.OK)
                {
                    // Passing null to UpdateViewXLDeviceInfo redraws the list views from the
                    // current m_XLDeviceInfo.
                    UpdateViewXLDeviceInfo(null);

                    // Excel 入力 - 手順タブ操作可能に更新
                    EnableProcedureConfig();

                }

                // 念のため先に表示してからフォーカスを(当ダイアログ側に)持ってくる
                TopMost = true;
                // Setting TopMost briefly while showing brings this dialog to the front and gives
                // it focus after the hidden period. Resetting it afterwards keeps it from staying
                // above other windows.
                Show();
                TopMost = false;
            }
            // 追加可能デバイスがなかった場合は処理を中止
            else
            {
                // Reached when neither IT/WFC nor FSW devices can be added. Nothing is hidden or
                // changed in that case.
                strText = ResourceModule.gMessage4 + "\r\n" + ResourceModule.gMessage77;
                CommonModule.DisplayError(this, strText, ResourceModule.gCaption1);
                return;
            }

        }

        /// <summary>
        /// Deletes the first selected row after confirmation. It releases the device's in-use mark,
        /// and for Excel tasks it removes the row and any type-99 row linked to it. It then
        /// renumbers the remaining links, because every removal shifts the indexes stored in
        /// AssignDataTime.
        /// </summary>
        private void button_XLDeviceDelete_Click(object sender, EventArgs e)
        {
            // ドングルが接続されていない場合は処理を中止
            if (!CommonModule.CheckUSBDongle(this))
            {
                return;
            }

            // 選択された行がない場合は処理を終了
            if (listview_XLDevices.SelectedItems.Count < 1)
            {
                return;
            }

            int nIndex;
            int d, m;

            // Only the first selected item is handled, and its index is also its index in
            // m_XLDeviceInfo and listview_XLMesures.
            nIndex = listview_XLDevices.SelectedItems[0].Index;
            if (nIndex > -1)
            {
                string strDeviceNo = listview_XLDevices.SelectedItems[0].SubItems[0].Text;
                string strMsg = "";

                strMsg = ResourceModule.gMessage6 + "\r\n[ " + strDeviceNo + " ]";

                // A return value of 1 from DisplayQuestion is treated as confirmation. Any other
                // answer leaves everything unchanged.
                if (CommonModule.DisplayQuestion(this, strMsg, ResourceModule.gCaption2, 0) == 1)
                {
                    bool bFlg = false;
                    int nPlace = 0;
                    // Links are stored two ways. For a non-99 device, AssignDataTime is the
                    // 0-based index of its type-99 row, and for a type-99 row it is its device's
                    // index plus one. A value of -1 means the device is unlinked. bFlg marks the
                    // deletion of a linked device.
                    if (!(CommonModule.m_XLDeviceInfo[nIndex].DeviceType == 99) & CommonModule.m_XLDeviceInfo[nIndex].AssignDataTime > -1)
                    {
                        // 結果データ位置指定の項目を持つDeviceを削除しようとしている
                        // 情報を退避
                        bFlg = true;
                        // nPlace is the index of the linked type-99 row, which must be removed
                        // along with the device.
                        nPlace = CommonModule.m_XLDeviceInfo[nIndex].AssignDataTime;
                    }

                    // IT/FSWの場合は、デバイスを使用中から外す
                    // IT:0/2、FSW:1/3
                    if (CommonModule.m_XLDeviceInfo[nIndex].DeviceType == 0 | CommonModule.m_XLDeviceInfo[nIndex].DeviceType == 2)
                    {
                        // IT 未使用
                        CommonModule.SetITDeviceUsed(CommonModule.m_XLDeviceInfo[nIndex].DeviceID[0], false);
                    }
                    else if (CommonModule.m_XLDeviceInfo[nIndex].DeviceType == 1 | CommonModule.m_XLDeviceInfo[nIndex].DeviceType == 3)
                    {
                        // WFC 未使用
                        int max = Information.UBound(CommonModule.m_XLDeviceInfo[nIndex].DeviceID, 1);
                        // UBound returns the last index, so every ID of a WFC entry is released.
                        // For example, three IDs give indexes 0 to 2.
                        for (d = 0; d <= max; d++)
                        {
                            CommonModule.SetFSWDeviceUsed(CommonModule.m_XLDeviceInfo[nIndex].DeviceID[d], false);
                        }
                    }
                    else if (CommonModule.m_XLDeviceInfo[nIndex].DeviceType == 10)
                    {
                        // 無線ユニット未使用
                        CommonModule.SetUWaveTDeviceUsed(CommonModule.m_XLDeviceInfo[nIndex].UWaveGroupID[0], int.Parse(CommonModule.m_XLDeviceInfo[nIndex].UWaveTChannel[0]), false);
                    }
                    else if (CommonModule.m_XLDeviceInfo[nIndex].DeviceType == 20 | CommonModule.m_XLDeviceInfo[nIndex].DeviceType == 22)
                    {
                        // DP-1未使用
                        CommonModule.SetDP1DeviceUsed(CommonModule.m_XLDeviceInfo[nIndex].DeviceID[0], false);
                    }

                    // Holds a record of each type-99 row taken before any removal. Later steps use
                    // these records to find the rows and their devices again after indexes shift.
                    List<CommonModule.DATETIME_DEVICEDATA> DateTimeDevice;

                    // 結果データ位置指定コマンドが含まれているものの設定を再度構築させる準備
                    DateTimeDevice = new List<CommonModule.DATETIME_DEVICEDATA>();
                    DateTimeDevice.Clear();
                    // Each record keeps its row's own ranges and the start and end range of its
                    // linked device, found at AssignDataTime - 1. The device's range is what
                    // identifies that device again in the second re-link loop.
                    for (d = 0; d <= (CommonModule.m_XLDeviceInfo.Count - 1); d++)
                    {
                        if (CommonModule.m_XLDeviceInfo[d].DeviceType == 99)
                        {
                            CommonModule.DATETIME_DEVICEDATA udtTemp = default;
                            udtTemp.DeviceID = CommonModule.m_XLDeviceInfo[d].DeviceID[0];
                            // The first two characters of the row's DeviceID[0] pick the record's
                            // Type: "IT" gives "ITN", "UW" gives "UWR" and "DP" gives "DP1". Any
                            // other prefix leaves Type at its default.
                            if ((CommonModule.m_XLDeviceInfo[d].DeviceID[0].Substring(0, 2) ?? "") == "IT")
                            {
                                udtTemp.Type = "ITN";
                            }
                            else if ((CommonModule.m_XLDeviceInfo[d].DeviceID[0].Substring(0, 2) ?? "") == "UW")
                            {
                                udtTemp.Type = "UWR";
                            }
                            else if ((CommonModule.m_XLDeviceInfo[d].DeviceID[0].Substring(0, 2) ?? "") == "DP")
                            {
                                udtTemp.Type = "DP1";
                            }

                            udtTemp.GroupID = CommonModule.m_XLDeviceInfo[d].UWaveGroupID[0];
                            udtTemp.UWaveTChannel = CommonModule.m_XLDeviceInfo[d].UWaveTChannel[0];
                            udtTemp.UWaveTDeviceID = CommonModule.m_XLDeviceInfo[d].UWaveTDeviceID[0];
                            udtTemp.UWaveTDriveMode = CommonModule.m_XLDeviceInfo[d].UWaveTDriveMode[0];
                            udtTemp.StartRange = CommonModule.m_XLDeviceInfo[d].StartRange;
                            udtTemp.EndRange = CommonModule.m_XLDeviceInfo[d].EndRange;
                            udtTemp.AssignDataTimeIndex = CommonModule.m_XLDeviceInfo[d].AssignDataTime;
                            // The index AssignDataTime - 1 relies on the type-99 rule that
                            // AssignDataTime is the device index plus one.
                            udtTemp.AssignDataTimeStartRange = CommonModule.m_XLDeviceInfo[CommonModule.m_XLDeviceInfo[d].AssignDataTime - 1].StartRange;
                            udtTemp.AssignDataTimeEndRange = CommonModule.m_XLDeviceInfo[CommonModule.m_XLDeviceInfo[d].AssignDataTime - 1].EndRange;
                            DateTimeDevice.Add(udtTemp);
                        }
                    }

                    // These hold indexes found by the searches below, and -1 means nothing was
                    // found. nWork is not reset inside the loops, so it is read only after a match
                    // sets it.
                    int nWork = -1;
                    int nWork2 = -1;
                    int nWork3 = -1;
                    int nWork4 = -1;
                    int nWork5 = -1;

                    // Excelタスクの場合
                    if (CommonModule.m_nTaskProcess == 0)
                    {
                        // 結果データ位置指定の項目を持つDeviceを削除しようとしている
                        if (CommonModule.m_XLDeviceInfo[nIndex].DeviceType == 99)
                        {
                            // 全体をチェックするけれど、１つしかないはず
                            for (m = 0; m <= (DateTimeDevice.Count - 1); m++)
                            {
                                if (DateTimeDevice[m].AssignDataTimeIndex == CommonModule.m_XLDeviceInfo[nIndex].AssignDataTime)
                                {
                                    DateTimeDevice.RemoveAt(m);
                                    break;
                                }
                            }

                            // When the selected row is itself a type-99 row, nWork3 is the index
                            // of its device, and that device is rewritten as unlinked.
                            nWork3 = CommonModule.m_XLDeviceInfo[nIndex].AssignDataTime - 1;
                            if (nWork3 > -1)
                            {
                                CommonModule.XLDEVICEINFO_LIST udtTemp = default;
                                // An AssignDataTime of -1 unlinks the device. Only element 0 of
                                // DeviceID, TextData and each UWave array is copied, so the
                                // rebuilt entry carries single-element arrays.
                                udtTemp.AssignDataTime = -1;
                                udtTemp.DeviceType = CommonModule.m_XLDeviceInfo[nWork3].DeviceType;
                                udtTemp.DeviceIDCount = CommonModule.m_XLDeviceInfo[nWork3].DeviceIDCount;
                                udtTemp.DeviceID = new string[1];
                                udtTemp.TextData = new string[1];
                                udtTemp.DeviceID[0] = CommonModule.m_XLDeviceInfo[nWork3].DeviceID[0];
                                udtTemp.TextData[0] = CommonModule.m_XLDeviceInfo[nWork3].TextData[0];
                                udtTemp.StartRange = CommonModule.m_XLDeviceInfo[nWork3].StartRange;
                                udtTemp.EndRange = CommonModule.m_XLDeviceInfo[nWork3].EndRange;

                                // 操作予定、送信用データ
                                SetPrepareMeasureInfoToXdeviceX(ref udtTemp, CommonModule.m_XLDeviceInfo[nWork3]);

                                udtTemp.UWaveGroupID = new int[1];
                                udtTemp.UWaveTChannel = new string[1];
                                udtTemp.UWaveTDeviceID = new string[1];
                                udtTemp.UWaveTDriveMode = new int[1];
                                udtTemp.UWaveGroupID[0] = CommonModule.m_XLDeviceInfo[nWork3].UWaveGroupID[0];
                                udtTemp.UWaveTChannel[0] = CommonModule.m_XLDeviceInfo[nWork3].UWaveTChannel[0];
                                udtTemp.UWaveTDeviceID[0] = CommonModule.m_XLDeviceInfo[nWork3].UWaveTDeviceID[0];
                                udtTemp.UWaveTDriveMode[0] = CommonModule.m_XLDeviceInfo[nWork3].UWaveTDriveMode[0];
                                // The list holds struct values, so a changed copy must be written
                                // back. RemoveAt followed by Insert at the same index replaces the
                                // element without moving any other row.
                                CommonModule.m_XLDeviceInfo.RemoveAt(nWork3);
                                CommonModule.m_XLDeviceInfo.Insert(nWork3, udtTemp);
                            }
                        }

                        // 結果データ位置指定の項目を持つDeviceを削除しようとしている
                        if (bFlg)
                        {
                            // A linked row after the device is removed first, which keeps nIndex
                            // valid. A row at a lower index is not removed here.
                            if (nPlace > nIndex)
                            {
                                // 不要となった指示をListViewとXLDeviceInfoから削除
                                listview_XLDevices.Items.RemoveAt(nPlace);
                                CommonModule.m_XLDeviceInfo.RemoveAt(nPlace);
                                listview_XLMesures.Items.RemoveAt(nPlace);
                            }
                        }

                        // ListViewとXLDeviceInfoから削除
                        listview_XLDevices.Items.RemoveAt(nIndex);
                        // After this removal, every row that was after nIndex moves down by one.
                        // That shift is why the links are recomputed below.
                        CommonModule.m_XLDeviceInfo.RemoveAt(nIndex);
                        listview_XLMesures.Items.RemoveAt(nIndex);

                        nWork2 = -1;

                        if (bFlg)
                        {
                            // 変更された結果データ位置指定を、DateTimeDeviceから削除
                            // 全体をチェックするけれど、１つしかないはず
                            for (m = 0; m <= (DateTimeDevice.Count - 1); m++)
                            {
                                // A record matches when its AssignDataTimeIndex (device index plus
                                // one) equals nPlace. For example, a device at 3 with its row at 4
                                // gives 4 on both sides.
                                if (DateTimeDevice[m].AssignDataTimeIndex == nPlace)
                                {
                                    DateTimeDevice.RemoveAt(m);
                                    break;
                                }
                            }

                            // 該当する結果データ位置指定を検索
                            for (d = 0; d <= (CommonModule.m_XLDeviceInfo.Count - 1); d++)
                            {
                                // 該当タイプの場合のみ
                                if (CommonModule.m_XLDeviceInfo[d].DeviceType == 99 & CommonModule.m_XLDeviceInfo[d].AssignDataTime == nPlace)
                                {
                                    // The search runs over the already-shrunk list, so a match is
                                    // an index in the current collections.
                                    nWork2 = d;
                                    break;
                                }
                            }

                            // 該当項目が見つかった場合は、一覧から削除
                            if (nWork2 > -1)
                            {
                                // Same three-way removal as above, so the list views and
                                // m_XLDeviceInfo stay aligned.
                                listview_XLDevices.Items.RemoveAt(nWork2);
                                CommonModule.m_XLDeviceInfo.RemoveAt(nWork2);
                                listview_XLMesures.Items.RemoveAt(nWork2);
                            }
                        }


                        // DC 全データ中のDCデバイスの振分時間を現在のADアレイに合わせて再設定
                        for (d = 0; d <= (CommonModule.m_XLDeviceInfo.Count - 1); d++)
                        {
                            // First re-link pass: each remaining type-99 row is matched to its
                            // record by DeviceID, group, channel and its own start and end range.
                            // Those values do not depend on position.
                            if (CommonModule.m_XLDeviceInfo[d].DeviceType == 99)
                            {
                                nWork4 = -1;

                                for (m = 0; m <= (DateTimeDevice.Count - 1); m++)
                                {
                                    // すでに登録済みの判定対象DCデバイスと一致する場合
                                    if ((CommonModule.m_XLDeviceInfo[d].DeviceID[0] ?? "") == (DateTimeDevice[m].DeviceID ?? "") &
                                        CommonModule.m_XLDeviceInfo[d].UWaveGroupID[0] == DateTimeDevice[m].GroupID &
                                        (CommonModule.m_XLDeviceInfo[d].UWaveTChannel[0] ?? "") == (DateTimeDevice[m].UWaveTChannel ?? "") &
                                        (CommonModule.m_XLDeviceInfo[d].StartRange ?? "") == (DateTimeDevice[m].StartRange ?? "") &
                                        (CommonModule.m_XLDeviceInfo[d].EndRange ?? "") == (DateTimeDevice[m].EndRange ?? ""))
                                    {
                                        // nWork4 is the row's new index and nWork is the index of
                                        // the matching record.
                                        nWork4 = d;
                                        nWork = m;
                                        break;
                                    }
                                }

                                // 判定したDCをDateTimeDeviceに入れ直し
                                if (nWork4 > -1)
                                {
                                    CommonModule.DATETIME_DEVICEDATA udtTemp = default;
                                    udtTemp.DeviceID = DateTimeDevice[nWork].DeviceID;
                                    udtTemp.Type = DateTimeDevice[nWork].Type;
                                    udtTemp.GroupID = DateTimeDevice[nWork].GroupID;
                                    udtTemp.UWaveTChannel = DateTimeDevice[nWork].UWaveTChannel;
                                    udtTemp.UWaveTDeviceID = DateTimeDevice[nWork].UWaveTDeviceID;
                                    udtTemp.UWaveTDriveMode = DateTimeDevice[nWork].UWaveTDriveMode;
                                    udtTemp.StartRange = DateTimeDevice[nWork].StartRange;
                                    udtTemp.EndRange = DateTimeDevice[nWork].EndRange;
                                    // AssignDataTimeIndex now holds the type-99 row's own new
                                    // index plus one. For example, a row that moved from 3 to 1
                                    // gets 2. The second pass subtracts one to reach the row.
                                    udtTemp.AssignDataTimeIndex = (int)(nWork4 + 1);
                                    udtTemp.AssignDataTimeStartRange = DateTimeDevice[nWork].AssignDataTimeStartRange;
                                    udtTemp.AssignDataTimeEndRange = DateTimeDevice[nWork].AssignDataTimeEndRange;
                                    DateTimeDevice.RemoveAt(nWork);
                                    // The record is written back in place, so the records keep
                                    // their order in the list.
                                    DateTimeDevice.Insert(nWork, udtTemp);
                                }
                            }
                        }


                        // 再追加が必要な場合（結果データ位置指定を持つ情報に下位情報が存在する場合）
                        if (DateTimeDevice.Count > 0)
                        {
                            // DC 全データ中のDCデバイスの振分時間を現在のADアレイに合わせて再設定
                            for (d = 0; d <= (CommonModule.m_XLDeviceInfo.Count - 1); d++)
                            {
                                // Second re-link pass. For example, take [A, T, B, U], where A and
                                // B are devices with AssignDataTime 1 and 3, and T and U are
                                // type-99 rows with AssignDataTime 1 and 3. Deleting A also
                                // removes T and leaves [B, U]. The first pass sets U's record to
                                // 2. Here B matches U's record through B's saved range, so B gets
                                // AssignDataTime 1 and U gets 1 again.
                                nWork4 = -1;
                                nWork5 = -1;
                                if (CommonModule.m_XLDeviceInfo[d].DeviceType != 99)
                                {
                                    for (m = 0; m <= (DateTimeDevice.Count - 1); m++)
                                    {
                                        // すでに登録済みの判定対象DCデバイスと一致する場合
                                        if ((CommonModule.m_XLDeviceInfo[d].DeviceID[0] ?? "") == (DateTimeDevice[m].DeviceID ?? "") &
                                            CommonModule.m_XLDeviceInfo[d].UWaveGroupID[0] == DateTimeDevice[m].GroupID &
                                            (CommonModule.m_XLDeviceInfo[d].UWaveTChannel[0] ?? "") == (DateTimeDevice[m].UWaveTChannel ?? "") &
                                            (CommonModule.m_XLDeviceInfo[d].StartRange ?? "") == (DateTimeDevice[m].AssignDataTimeStartRange ?? "") &
                                            (CommonModule.m_XLDeviceInfo[d].EndRange ?? "") == (DateTimeDevice[m].AssignDataTimeEndRange ?? ""))
                                        {
                                            // nWork4 is the device's index. nWork and nWork5 are
                                            // both the index of its type-99 row, and nWork2 is the
                                            // device index plus one.
                                            nWork4 = d;
                                            nWork = DateTimeDevice[m].AssignDataTimeIndex - 1;
                                            nWork5 = DateTimeDevice[m].AssignDataTimeIndex - 1;
                                            nWork2 = (int)(d + 1);
                                            break;
                                        }
                                    }
                                }

                                // 判定したDCをDateTimeDeviceに入れ直し
                                if (nWork4 > -1)
                                {
                                    CommonModule.XLDEVICEINFO_LIST udtTemp = default;
                                    // The device stores the 0-based index of its type-99 row,
                                    // which matches the rule read earlier through nPlace.
                                    udtTemp.AssignDataTime = nWork;
                                    udtTemp.DeviceType = CommonModule.m_XLDeviceInfo[nWork4].DeviceType;
                                    udtTemp.DeviceIDCount = CommonModule.m_XLDeviceInfo[nWork4].DeviceIDCount;
                                    udtTemp.DeviceID = new string[1];
                                    udtTemp.TextData = new string[1];
                                    udtTemp.DeviceID[0] = CommonModule.m_XLDeviceInfo[nWork4].DeviceID[0];
                                    udtTemp.TextData[0] = CommonModule.m_XLDeviceInfo[nWork4].TextData[0];
                                    udtTemp.StartRange = CommonModule.m_XLDeviceInfo[nWork4].StartRange;
                                    udtTemp.EndRange = CommonModule.m_XLDeviceInfo[nWork4].EndRange;

                                    // 操作予定、送信用データ
                                    SetPrepareMeasureInfoToXdeviceX(ref udtTemp, CommonModule.m_XLDeviceInfo[nWork4]);

                                    udtTemp.UWaveGroupID = new int[1];
                                    udtTemp.UWaveTChannel = new string[1];
                                    udtTemp.UWaveTDeviceID = new string[1];
                                    udtTemp.UWaveTDriveMode = new int[1];
                                    udtTemp.UWaveGroupID[0] = CommonModule.m_XLDeviceInfo[nWork4].UWaveGroupID[0];
                                    udtTemp.UWaveTChannel[0] = CommonModule.m_XLDeviceInfo[nWork4].UWaveTChannel[0];
                                    udtTemp.UWaveTDeviceID[0] = CommonModule.m_XLDeviceInfo[nWork4].UWaveTDeviceID[0];
                                    udtTemp.UWaveTDriveMode[0] = CommonModule.m_XLDeviceInfo[nWork4].UWaveTDriveMode[0];
                                    CommonModule.m_XLDeviceInfo.RemoveAt(nWork4);
                                    CommonModule.m_XLDeviceInfo.Insert(nWork4, udtTemp);

                                    CommonModule.XLDEVICEINFO_LIST udtAdd = default;
                                    // The type-99 row stores the device index plus one, which is
                                    // what AssignDataTime - 1 expects when the records are next
                                    // built.
                                    udtAdd.AssignDataTime = nWork2;
                                    udtAdd.DeviceType = CommonModule.m_XLDeviceInfo[nWork5].DeviceType;
                                    udtAdd.DeviceIDCount = CommonModule.m_XLDeviceInfo[nWork5].DeviceIDCount;
                                    udtAdd.DeviceID = new string[1];
                                    udtAdd.TextData = new string[1];
                                    udtAdd.DeviceID[0] = CommonModule.m_XLDeviceInfo[nWork5].DeviceID[0];
                                    udtAdd.TextData[0] = CommonModule.m_XLDeviceInfo[nWork5].TextData[0];
                                    udtAdd.StartRange = CommonModule.m_XLDeviceInfo[nWork5].StartRange;
                                    udtAdd.EndRange = CommonModule.m_XLDeviceInfo[nWork5].EndRange;

                                    // 操作予定、送信用データ
                                    SetPrepareMeasureInfoToXdeviceX(ref udtAdd, CommonModule.m_XLDeviceInfo[nWork5]);

                                    udtAdd.UWaveGroupID = new int[1];
                                    udtAdd.UWaveTChannel = new string[1];
                                    udtAdd.UWaveTDeviceID = new string[1];
                                    udtAdd.UWaveTDriveMode = new int[1];
                                    udtAdd.UWaveGroupID[0] = CommonModule.m_XLDeviceInfo[nWork5].UWaveGroupID[0];
                                    udtAdd.UWaveTChannel[0] = CommonModule.m_XLDeviceInfo[nWork5].UWaveTChannel[0];
                                    udtAdd.UWaveTDeviceID[0] = CommonModule.m_XLDeviceInfo[nWork5].UWaveTDeviceID[0];
                                    udtAdd.UWaveTDriveMode[0] = CommonModule.m_XLDeviceInfo[nWork5].UWaveTDriveMode[0];

                                    // The row at nWork5 is replaced in place, like the device
                                    // above, so no other index moves during this pass.
                                    CommonModule.m_XLDeviceInfo.RemoveAt(nWork5);
                                    CommonModule.m_XLDeviceInfo.Insert(nWork5, udtAdd);
                                }
                            }
                        }

                        // 結果データ位置を境界に削除ボタンの制御を行う
                        button_XLDeviceDelete.Enabled = false;

                        // Excel 入力 - 手順タブ操作可能に更新
                        EnableProcedureConfig();

                    }

                }

            }

        }

    }
}

/*
 * Loads one stored task into the add-task dialog so it can be edited. InitEditTaskDlgControls
 * reads entry nIndex of the shared CommonModule group lists and copies it into the form's controls
 * and into CommonModule's working device and function-switch lists. The path first splits on
 * CommonModule.m_nTaskProcess (0 for the Excel panels, 1 for key emulation) and then on the task
 * type, which decides whether each device goes to the individual, Excel or KeyEmu list. While
 * these lists are rebuilt, every device and switch ID is marked in CommonModule's in-use flags.
 * The shared lists and list views are cleared before they are refilled, and the helper checks run
 * only after all of them are rebuilt.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace itpak
{
    public partial class AddTaskDlg : Form
    {
        /// <summary>
        /// Fills every control from CommonModule.m_editGroupNameList[nIndex] and
        /// CommonModule.m_editGroupDataList[nIndex], so nIndex must be a valid index into both
        /// lists. It also has side effects on CommonModule: the six working lists are cleared and
        /// rebuilt, and the in-use flags for every ID in the task are set. For an Excel task that
        /// is not individual, CommonModule.m_WorkSheetArray must already hold the sheet names of
        /// the master book.
        /// </summary>
        private void InitEditTaskDlgControls(int nIndex)
        {
            // タスク名
            this.textbox_TaskName.Text = CommonModule.m_editGroupNameList[nIndex];

            //タスク種別
            this.m_nTaskType = CommonModule.m_editGroupDataList[nIndex].TaskType;
            // The items are added in this fixed order so that a combo index equals the stored task
            // type: 0 sequential, 1 batch, 2 individual. A stored value outside -1..2 makes the
            // SelectedIndex setter throw ArgumentOutOfRangeException.
            this.comboBox_TaskType.Items.Clear();
            this.comboBox_TaskType.Items.Add(ResourceModule.gSequential);
            this.comboBox_TaskType.Items.Add(ResourceModule.gBatch);
            this.comboBox_TaskType.Items.Add(ResourceModule.gIndividual);
            this.comboBox_TaskType.SelectedIndex = this.m_nTaskType;

            // Runs once m_nTaskType and the type combo are set, and before the Excel or KeyEmu
            // controls below are filled.
            this.UpdateTaskProcessPanel();

            // Excel設定
            if (CommonModule.m_nTaskProcess == 0) {
                // The book, sheet, range, direction and data-assignment controls exist only at
                // task level for sequential and batch tasks. For an individual task (type 2), each
                // device carries its own book, sheet and range instead; those are copied per
                // device in the device loop below.
                if (this.m_nTaskType != 2) {
                    // Excelファイル設定
                    // マルチ型連想配列の方法変更(ExcelFileName → ExcelBookName)
                    string excelBookName = CommonModule.m_editGroupDataList[nIndex].ExcelBookName[0];
                    // Element [0] holds the task-level book. For individual tasks the same arrays
                    // are indexed per device.
                    this.textbox_MasterBookName.Text = excelBookName;
                    m_sToolTipMsg.SetToolTip(this.textbox_MasterBookName, excelBookName); //ファイル名が長い場合はツールチップで全文を表示す
                    this.m_preXLBookName = excelBookName;  // 直近のシート欄の確定項目保持  スタックダイアログ自動表示に使用する

                    // シート名設定
                    this.button_SelectCellRange.Enabled = true;
                    // The range-selection buttons and the sheet combo are enabled here because a
                    // book is known. The sheet list is rebuilt from scratch so that no entries
                    // from an earlier book remain.
                    this.EleHostButton_SelectCellRange.Enabled = true;
                    this.combobox_SheetName.Enabled = true;
                    this.combobox_SheetName.Items.Clear();
                    // UBound returns the upper bound of the first dimension, so the loop runs
                    // inclusively up to it. For a zero-length array it returns -1 and no sheet is
                    // added.
                    int nMaxIndex = Information.UBound(CommonModule.m_WorkSheetArray, 1);
                    for (int i = 0; i <= nMaxIndex; ++i) {
                        this.combobox_SheetName.Items.Add(CommonModule.m_WorkSheetArray[i]);
                    }

                    // コンボボックスのドロップダウンアイテムの幅の自動調整
                    System.Drawing.Graphics grp = this.combobox_SheetName.CreateGraphics();
                    // Measures every sheet name in the combo's font and keeps the widest one. For
                    // example, widths of 80.4 and 120.6 give 120.6, and ToInteger rounds that to
                    // 121. The drop-down is then wide enough to show the longest name without
                    // cutting it off.
                    float flWidth = 0;
                    foreach (string str in this.combobox_SheetName.Items) {
                        flWidth = Math.Max(flWidth, grp.MeasureString(str, this.combobox_SheetName.Font).Width);
                    }
                    this.combobox_SheetName.DropDownWidth = Conversions.ToInteger(flWidth);

                    // シート名設定
                    this.combobox_SheetName.SelectedIndex = this.combobox_SheetName.FindString(CommonModule.m_editGroupDataList[nIndex].ExcelSheetName[0]);
                    // FindString returns -1 when no item starts with the stored sheet name. The
                    // combo then has no selection, but m_preXLSheetName still records the stored
                    // name.
                    this.m_preXLSheetName = CommonModule.m_editGroupDataList[nIndex].ExcelSheetName[0];  // 直近のシート欄の確定項目保持 

                    // セル範囲入力欄
                    this.textbox_CellRangeStart.Text = CommonModule.m_editGroupDataList[nIndex].CellRangeStart[0];
                    // The start and end cells are copied as stored text, without checking them
                    // against the sheet.
                    this.textbox_CellRangeEnd.Text = CommonModule.m_editGroupDataList[nIndex].CellRangeEnd[0];

                    // ExcelErea
                    if (CommonModule.m_editGroupDataList[nIndex].CellDirection[0] == 0)  // 下方向
                      {
                        // Only a stored direction of 0 selects the first entry. Any other value,
                        // not just 1, selects the second.
                        this.combobox_XLDirection.SelectedIndex = 0;
                    }
                    else // 右方向
                      {
                        this.combobox_XLDirection.SelectedIndex = 1;
                    }
                    // Assigning Value throws ArgumentOutOfRangeException if the stored offset is
                    // outside the control's Minimum..Maximum.
                    this.NumericUpDown_CellOffset.Value = CommonModule.m_editGroupDataList[nIndex].CellOffset[0];
                    // データ設置
                    this.m_nDataAssign = CommonModule.m_editGroupDataList[nIndex].DeviceAssign;
                    // The three radio buttons are set explicitly in each case so that exactly one
                    // is checked. A stored value that matches none of the three DataSet members
                    // leaves the buttons and the dependent controls as they were. m_nDataAssign is
                    // read again in the device loop below to decide the in-use flags.
                    switch (this.m_nDataAssign) {
                        case (int)DataSet.NonAssign: {   // データ設置なし
                                this.radiobutton_NoAssign.Checked = true;
                                this.radiobutton_AssignColumn.Checked = false;
                                this.radiobutton_AssignRow.Checked = false;
                                // False is passed for NonAssign and true for both assign modes, so
                                // the controls tied to data assignment follow the chosen mode.
                                EnableControlNoAssignSelected(false);
                                break;
                            }
                        case (int)DataSet.AssignColumn: {  // 同列に設置
                                this.radiobutton_NoAssign.Checked = false;
                                this.radiobutton_AssignColumn.Checked = true;
                                this.radiobutton_AssignRow.Checked = false;
                                EnableControlNoAssignSelected(true);
                                break;
                            }
                        case (int)DataSet.AssignRow: {     // 同行に設置
                                this.radiobutton_NoAssign.Checked = false;
                                this.radiobutton_AssignColumn.Checked = false;
                                this.radiobutton_AssignRow.Checked = true;
                                EnableControlNoAssignSelected(true);
                                break;
                            }
                    }
                    // Excelからのデータ設置先をタスクで再構築する時にシートも選択しておく(VF関数用のFW状態取得のため全域保持し直し) GetMasterBookRowColumnメソッド内でシートを選択してから起動
                    CommonModule.FormMain.SelectWorkSheet(this.textbox_MasterBookName.Text, Conversions.ToString(this.combobox_SheetName.SelectedItem));
                }
            }
            else if (CommonModule.m_nTaskProcess == 1) {
                // In KeyEmu mode the stored control code and data format are used directly as
                // combo indices.
                this.combobox_KeyEmuControlCode.SelectedIndex = CommonModule.m_editGroupDataList[nIndex].ControlCode;
                this.combobox_KeyEmuDataFormat.SelectedIndex = CommonModule.m_editGroupDataList[nIndex].DataFormat;
                // 日時入力設定
                if (Conversions.ToBoolean(CommonModule.m_editGroupDataList[nIndex].DateTimeEnable)) {
                    // The stored flag is converted with Visual Basic rules. The type combo, the
                    // separator label and the separator combo are enabled only when it is true.
                    CheckBox_DateTimeEnable.Checked = true;
                    ComboBox_DateTimeType.Enabled = true;
                    label_DateTimeSeparator.Enabled = true;
                    combobox_DateTimeSeparator.Enabled = true;
                }
                else {
                    CheckBox_DateTimeEnable.Checked = false;
                    ComboBox_DateTimeType.Enabled = false;
                    label_DateTimeSeparator.Enabled = false;
                    combobox_DateTimeSeparator.Enabled = false;
                }
                // The date-time type and separator selections are restored whatever the enable
                // state, so the stored choices are still there if the user enables date-time input
                // later.
                ComboBox_DateTimeType.SelectedIndex = CommonModule.m_editGroupDataList[nIndex].DateTimeType;
                combobox_DateTimeSeparator.SelectedIndex = CommonModule.m_editGroupDataList[nIndex].DataTimeSeparator;

                // The stored decimal-point detail is not restored here; the label starts empty.
                this.label_DataFormatDetail.Text = "";              //キーエミュ小数点を消去
                                                                    //  小数点コンボボックスの入力方法
                if (m_nTaskType == 2) {  // 個別型
                    // The individual type passes false and the sequential and batch types pass
                    // true, so the optional KeyEmu controls follow the task type.
                    EnableControlOptionalIndivisualSelected(false);
                }
                else {                   // 逐次型、一括型
                    EnableControlOptionalIndivisualSelected(true);
                }

            }

            // データ項目
            this.listview_XLDevices.Items.Clear();             //測定器一覧
            // All nine list views are cleared in both modes, so no rows from another mode or an
            // earlier task stay visible.
            this.listview_XLMesures.Items.Clear();             //サブリスト測定項目(Excel)
            this.listview_KeyMesures.Items.Clear();            //サブリスト測定項目(KeyEmu)
            this.listview_IndiviMesures.Items.Clear();         //サブリスト測定項目(個別型)
            this.listview_XLFSW.Items.Clear();                 // Excel ファンクションスイッチ
            this.listview_KeyEmuDevices.Items.Clear();         // KeyEmu 測定器一覧
            this.listview_KeyEmuFSW.Items.Clear();             // KeyEmu ファンクションスイッチ
            this.listview_IndividualDevice.Items.Clear();      // 個別型 測定器一覧
            this.listview_IndividualFSW.Items.Clear();         // 個別型 ファンクションスイッチ

            // These are the shared working lists that the device and switch loops below refill.
            // Once this method returns, any code that reads them sees only this task's entries.
            // m_XLDateTimeDeviceInfo is cleared here but is not refilled by this method.
            CommonModule.m_XLDeviceInfo.Clear();
            CommonModule.m_XLFSWInfo.Clear();
            CommonModule.m_KeyEmuDeviceInfo.Clear();
            CommonModule.m_KeyEmuFSWInfo.Clear();
            CommonModule.m_IndividualDeviceInfo.Clear();
            CommonModule.m_XLDateTimeDeviceInfo.Clear();

            // Every edit and delete button starts disabled because the freshly cleared lists have
            // no selected row.
            this.button_XLDeviceDelete.Enabled = false;        //測定器削除(Excel)
            this.button_KeyEmuDeviceDelete.Enabled = false;    //測定器削除(KeyEmu)
            this.button_IndividualDeviceDelete.Enabled = false;//測定器削除(個別型)
            this.button_XLDeviceFSWDelete.Enabled = false;     //ファンクションスイッチ削除(Excel)
            this.button_KeyEmuDeviceFSWDelete.Enabled = false; //ファンクションスイッチ削除(KeyEmu)
            this.button_XLDeviceEdit.Enabled = false;          //測定器項目編集(ExEmu)キーエミュと共用
            this.button_KeyEmuDeviceEdit.Enabled = false;      //測定器項目編集(KeyEmu)
            this.button_IndividualDeviceEdit.Enabled = false;  //測定器項目編集(個別型)
            this.button_XLDeviceFSWEdit.Enabled = false;       //Fw編集(Excel)
            this.button_KeyEmuDeviceFSWEdit.Enabled = false;   //Fw編集(KeyEmu)

            // 2011-12-02 Autoは途中で拡張できないのでここで記憶し再開時に入力値を持ち込む
            List<CommonModule.DATETIME_DEVICEDATA> pSaveDateTimeDeviceInfo = new List<CommonModule.DATETIME_DEVICEDATA>();
            // This local list collects the date-time devices (type 99) in a separate pass before
            // the main device loop.
            pSaveDateTimeDeviceInfo.Clear();
            pSaveDateTimeDeviceInfo.Clear();

            // DeviceCount is a count, so the last index is one less. A count of 3 gives indices
            // 0..2, and a count of 0 gives -1, which skips the loop.
            int nLastDevice = CommonModule.m_editGroupDataList[nIndex].DeviceCount - 1;
            for (int j = 0; j <= nLastDevice; ++j) {
                // UW-Time測定器(Excel)  2011-12-02  for AUTO
                if (CommonModule.m_editGroupDataList[nIndex].DeviceType[j] == 99) {
                    // Builds a date-time record that keeps the device ID, the UWave fields and the
                    // cell range from the stored task.
                    CommonModule.DATETIME_DEVICEDATA pSaveDateTimeDevice = new CommonModule.DATETIME_DEVICEDATA() {
                        DeviceID = CommonModule.m_editGroupDataList[nIndex].DeviceID[j][0]
                    };
                    // The first two characters of the ID select the Type: IT gives ITN, UW gives
                    // UWR and DP gives DP1. Any other prefix leaves Type unset. Substring throws
                    // ArgumentOutOfRangeException if the ID is shorter than two characters.
                    if (CommonModule.m_editGroupDataList[nIndex].DeviceID[j][0].Substring(0, 2) == "IT") { pSaveDateTimeDevice.Type = "ITN"; }
                    else if (CommonModule.m_editGroupDataList[nIndex].DeviceID[j][0].Substring(0, 2) == "UW") { pSaveDateTimeDevice.Type = "UWR"; }
                    else if (CommonModule.m_editGroupDataList[nIndex].DeviceID[j][0].Substring(0, 2) == "DP") { pSaveDateTimeDevice.Type = "DP1"; }
                    pSaveDateTimeDevice.GroupID = CommonModule.m_editGroupDataList[nIndex].UWaveGroupID[j][0];
                    pSaveDateTimeDevice.UWaveTChannel = CommonModule.m_editGroupDataList[nIndex].UWaveTChannel[j][0];
                    pSaveDateTimeDevice.UWaveTDeviceID = CommonModule.m_editGroupDataList[nIndex].UWaveTDeviceID[j][0];
                    pSaveDateTimeDevice.UWaveTDriveMode = CommonModule.m_editGroupDataList[nIndex].UWaveTDriveMode[j][0];
                    // The index is one-based. The device at j = 0 is stored as 1.
                    pSaveDateTimeDevice.AssignDataTimeIndex = j + 1;
                    pSaveDateTimeDevice.StartRange = CommonModule.m_editGroupDataList[nIndex].CellAssignStart[j];
                    pSaveDateTimeDevice.EndRange = CommonModule.m_editGroupDataList[nIndex].CellAssignEnd[j];
                    pSaveDateTimeDeviceInfo.Add(pSaveDateTimeDevice);
                }
            }

            // A second pass over the same devices. Each stored device becomes exactly one entry,
            // in the individual, Excel or KeyEmu list.
            int DeviceCount = CommonModule.m_editGroupDataList[nIndex].DeviceCount - 1;
            for (int i2 = 0; i2 <= DeviceCount; ++i2) {
                // 渡された引数からノードデータを読みこんで描画する
                // 引数を見て、個別型、キーエミュ、それ以外でモードを分けながら描画
                if (CommonModule.m_nTaskProcess == 0) {
                    // Reads the stored TaskType, which is the value already copied into
                    // m_nTaskType at the start of the method.
                    if (CommonModule.m_editGroupDataList[nIndex].TaskType == 2) {  // 個別型
                        CommonModule.INDIVIDUALDEVICEINFO_LIST pIndividualDevice = new CommonModule.INDIVIDUALDEVICEINFO_LIST();
                        int ic;
                        int imax;
                        // ITNデバイスあるいはUWaveTのとき
                        if (CommonModule.m_editGroupDataList[nIndex].DeviceType[i2] == 0 || CommonModule.m_editGroupDataList[nIndex].DeviceType[i2] == 10 || CommonModule.m_editGroupDataList[nIndex].DeviceType[i2] == 20) {
                            pIndividualDevice.DeviceID = new string[1];
                            pIndividualDevice.TextData = new string[1];
                            pIndividualDevice.UWaveGroupID = new int[1];
                            pIndividualDevice.UWaveTChannel = new string[1];
                            pIndividualDevice.UWaveTDeviceID = new string[1];
                            pIndividualDevice.UWaveTDriveMode = new int[1];
                            pIndividualDevice.DeviceID[0] = CommonModule.m_editGroupDataList[nIndex].DeviceID[i2][0];
                            pIndividualDevice.TextData[0] = CommonModule.m_editGroupDataList[nIndex].TextData[i2][0];
                            if (CommonModule.m_editGroupDataList[nIndex].DeviceType[i2] == 10) {
                                pIndividualDevice.UWaveGroupID[0] = CommonModule.m_editGroupDataList[nIndex].UWaveGroupID[i2][0];
                                pIndividualDevice.UWaveTChannel[0] = CommonModule.m_editGroupDataList[nIndex].UWaveTChannel[i2][0];
                                pIndividualDevice.UWaveTDeviceID[0] = CommonModule.m_editGroupDataList[nIndex].UWaveTDeviceID[i2][0];
                                pIndividualDevice.UWaveTDriveMode[0] = CommonModule.m_editGroupDataList[nIndex].UWaveTDriveMode[i2][0];
                                // 使用中UWaveTデバイスフラグ更新
                                CommonModule.SetUWaveTDeviceUsed(CommonModule.m_editGroupDataList[nIndex].UWaveGroupID[i2][0], int.Parse(CommonModule.m_editGroupDataList[nIndex].UWaveTChannel[i2][0]), true);
                            }
                            else if (CommonModule.m_editGroupDataList[nIndex].DeviceType[i2] == 20) {
                                pIndividualDevice.UWaveGroupID[0] = 0;
                                pIndividualDevice.UWaveTChannel[0] = "00";
                                pIndividualDevice.UWaveTDeviceID[0] = "";
                                pIndividualDevice.UWaveTDriveMode[0] = 0;
                                // 使用中UWaveTデバイスフラグ更新
                                CommonModule.SetDP1DeviceUsed(CommonModule.m_editGroupDataList[nIndex].DeviceID[i2][0], true);
                            }
                            else {
                                pIndividualDevice.UWaveGroupID[0] = 0;
                                pIndividualDevice.UWaveTChannel[0] = "00";
                                pIndividualDevice.UWaveTDeviceID[0] = "";
                                pIndividualDevice.UWaveTDriveMode[0] = 0;
                                // 使用中ユニットフラグ更新
                                CommonModule.SetITDeviceUsed(CommonModule.m_editGroupDataList[nIndex].DeviceID[i2][0], true);
                            }
                        }
                        else if (CommonModule.m_editGroupDataList[nIndex].DeviceType[i2] == 1) {
                            // Type 1 holds several IDs. DeviceIDCount decides how many, so a count
                            // of 3 copies indices 0..2 and marks each of those IDs in the FSW
                            // in-use flags. Any device type other than 0, 10, 20 and 1 leaves the
                            // ID, text and UWave arrays unassigned in this path.
                            imax = CommonModule.m_editGroupDataList[nIndex].DeviceIDCount[i2];
                            pIndividualDevice.DeviceID = new string[imax];
                            pIndividualDevice.TextData = new string[imax];
                            int imax2 = imax - 1;
                            for (int i3 = 0; i3 <= imax2; ++i3) {
                                pIndividualDevice.DeviceID[i3] = CommonModule.m_editGroupDataList[nIndex].DeviceID[i2][i3];
                                pIndividualDevice.TextData[i3] = CommonModule.m_editGroupDataList[nIndex].TextData[i2][i3];
                                // 使用中FSWデバイスフラグ更新
                                CommonModule.SetFSWDeviceUsed(CommonModule.m_editGroupDataList[nIndex].DeviceID[i2][i3], true);
                            }
                            pIndividualDevice.UWaveGroupID = new int[1];
                            pIndividualDevice.UWaveTChannel = new string[1];
                            pIndividualDevice.UWaveTDeviceID = new string[1];
                            pIndividualDevice.UWaveTDriveMode = new int[1];
                            pIndividualDevice.UWaveGroupID[0] = 0;
                            pIndividualDevice.UWaveTChannel[0] = "00";
                            pIndividualDevice.UWaveTDeviceID[0] = "";
                            pIndividualDevice.UWaveTDriveMode[0] = 0;
                        }
                        // EXCEL情報
                        pIndividualDevice.ExcelBookName = CommonModule.m_editGroupDataList[nIndex].ExcelBookName[i2];
                        pIndividualDevice.ExcelSheetName = CommonModule.m_editGroupDataList[nIndex].ExcelSheetName[i2];
                        pIndividualDevice.CellRangeStart = CommonModule.m_editGroupDataList[nIndex].CellRangeStart[i2];
                        pIndividualDevice.CellRangeEnd = CommonModule.m_editGroupDataList[nIndex].CellRangeEnd[i2];
                        pIndividualDevice.CellDirection = CommonModule.m_editGroupDataList[nIndex].CellDirection[i2];
                        pIndividualDevice.CellOffset = CommonModule.m_editGroupDataList[nIndex].CellOffset[i2];
                        // DEVICE情報
                        pIndividualDevice.DeviceType = CommonModule.m_editGroupDataList[nIndex].DeviceType[i2];
                        pIndividualDevice.DeviceIDCount = CommonModule.m_editGroupDataList[nIndex].DeviceIDCount[i2];
                        // FSW情報
                        pIndividualDevice.FSWInfo = new CommonModule.FSWFUNCTION_LIST[CommonModule.m_editGroupDataList[nIndex].FSWCount[i2]];
                        int ic2 = CommonModule.m_editGroupDataList[nIndex].FSWCount[i2] - 1;
                        for (ic = 0; ic <= ic2; ++ic) {
                            pIndividualDevice.FSWCount = CommonModule.m_editGroupDataList[nIndex].FSWCount[i2];
                            pIndividualDevice.FSWInfo[ic].FSWID = CommonModule.m_editGroupDataList[nIndex].FSWID[i2][ic];
                            pIndividualDevice.FSWInfo[ic].FSWFunction = CommonModule.m_editGroupDataList[nIndex].FSWFunction[i2][ic];
                            // 使用中FSWデバイスフラグ更新
                            CommonModule.SetFSWDeviceUsed(CommonModule.m_editGroupDataList[nIndex].FSWID[i2][ic], true);
                        }
                        // 装置準備測定
                        ic = CommonModule.m_editGroupDataList[nIndex].DeviceType[i2];
                        if (ic == 0 || ic == 10 || ic == 20) {
                            // The record is passed by ref together with the stored task and the
                            // device index, so any change the call makes is kept when the record
                            // is added on the next line.
                            SetPrepareMeasureInfoToIdevice(ref pIndividualDevice, CommonModule.m_editGroupDataList[nIndex], i2);
                        }
                        CommonModule.m_IndividualDeviceInfo.Add(pIndividualDevice);
                    }
                    else {
                        // Sequential and batch Excel tasks build an Excel device record. It has no
                        // per-device book or sheet; it has a cell assignment range and a date-time
                        // link.
                        CommonModule.XLDEVICEINFO_LIST pXLDeviceInfo = new CommonModule.XLDEVICEINFO_LIST();
                        int ic3;
                        int imax3;
                        if (CommonModule.m_editGroupDataList[nIndex].DeviceType[i2] == 0 || CommonModule.m_editGroupDataList[nIndex].DeviceType[i2] == 10 || CommonModule.m_editGroupDataList[nIndex].DeviceType[i2] == 20) {
                            pXLDeviceInfo.DeviceID = new string[1];
                            pXLDeviceInfo.TextData = new string[1];
                            pXLDeviceInfo.DeviceID[0] = CommonModule.m_editGroupDataList[nIndex].DeviceID[i2][0];
                            pXLDeviceInfo.TextData[0] = CommonModule.m_editGroupDataList[nIndex].TextData[i2][0];
                            pXLDeviceInfo.UWaveGroupID = new int[1];
                            pXLDeviceInfo.UWaveTChannel = new string[1];
                            pXLDeviceInfo.UWaveTDeviceID = new string[1];
                            pXLDeviceInfo.UWaveTDriveMode = new int[1];
                            if (CommonModule.m_editGroupDataList[nIndex].DeviceType[i2] == 10) {
                                pXLDeviceInfo.UWaveGroupID[0] = CommonModule.m_editGroupDataList[nIndex].UWaveGroupID[i2][0];
                                pXLDeviceInfo.UWaveTChannel[0] = CommonModule.m_editGroupDataList[nIndex].UWaveTChannel[i2][0];
                                pXLDeviceInfo.UWaveTDeviceID[0] = CommonModule.m_editGroupDataList[nIndex].UWaveTDeviceID[i2][0];
                                pXLDeviceInfo.UWaveTDriveMode[0] = CommonModule.m_editGroupDataList[nIndex].UWaveTDriveMode[i2][0];
                                // 使用中UWaveTデバイスフラグ更新
                                if (m_nTaskType == 0 && m_nDataAssign != (int)DataSet.NonAssign) {
                                    CommonModule.SetUWaveTDeviceUsed(CommonModule.m_editGroupDataList[nIndex].UWaveGroupID[i2][0], int.Parse(CommonModule.m_editGroupDataList[nIndex].UWaveTChannel[i2][0]), false);
                                }
                                else {
                                    CommonModule.SetUWaveTDeviceUsed(CommonModule.m_editGroupDataList[nIndex].UWaveGroupID[i2][0], int.Parse(CommonModule.m_editGroupDataList[nIndex].UWaveTChannel[i2][0]), true);
                                }
                            }
                            else if (CommonModule.m_editGroupDataList[nIndex].DeviceType[i2] == 20) {
                                pXLDeviceInfo.UWaveGroupID[0] = 0;
                                pXLDeviceInfo.UWaveTChannel[0] = "00";
                                pXLDeviceInfo.UWaveTDeviceID[0] = "";
                                pXLDeviceInfo.UWaveTDriveMode[0] = 0;
                                // 使用中DP1デバイスフラグ更新
                                if (m_nTaskType == 0 && m_nDataAssign != (int)DataSet.NonAssign) {
                                    CommonModule.SetDP1DeviceUsed(CommonModule.m_editGroupDataList[nIndex].DeviceID[i2][0], false);
                                }
                                else {
                                    CommonModule.SetDP1DeviceUsed(CommonModule.m_editGroupDataList[nIndex].DeviceID[i2][0], true);
                                }
                            }
                            else {
                                pXLDeviceInfo.UWaveGroupID[0] = 0;
                                pXLDeviceInfo.UWaveTChannel[0] = "00";
                                pXLDeviceInfo.UWaveTDeviceID[0] = "";
                                pXLDeviceInfo.UWaveTDriveMode[0] = 0;
                                // 使用中ユニットフラグ更新
                                if (m_nTaskType == 0 && m_nDataAssign != (int)DataSet.NonAssign) {
                                    CommonModule.SetITDeviceUsed(CommonModule.m_editGroupDataList[nIndex].DeviceID[i2][0], false);
                                }
                                else {
                                    CommonModule.SetITDeviceUsed(CommonModule.m_editGroupDataList[nIndex].DeviceID[i2][0], true);
                                }
                            }
                        }
                        else if (CommonModule.m_editGroupDataList[nIndex].DeviceType[i2] == 2 || CommonModule.m_editGroupDataList[nIndex].DeviceType[i2] == 12 || CommonModule.m_editGroupDataList[nIndex].DeviceType[i2] == 22) {
                            pXLDeviceInfo.DeviceID = new string[1];
                            pXLDeviceInfo.TextData = new string[1];
                            pXLDeviceInfo.DeviceID[0] = CommonModule.m_editGroupDataList[nIndex].DeviceID[i2][0];
                            pXLDeviceInfo.TextData[0] = CommonModule.m_editGroupDataList[nIndex].TextData[i2][0];
                            pXLDeviceInfo.UWaveGroupID = new int[1];
                            pXLDeviceInfo.UWaveTChannel = new string[1];
                            pXLDeviceInfo.UWaveTDeviceID = new string[1];
                            pXLDeviceInfo.UWaveTDriveMode = new int[1];
                            if (CommonModule.m_editGroupDataList[nIndex].DeviceType[i2] == 12) {
                                pXLDeviceInfo.UWaveGroupID[0] = CommonModule.m_editGroupDataList[nIndex].UWaveGroupID[i2][0];
                                pXLDeviceInfo.UWaveTChannel[0] = CommonModule.m_editGroupDataList[nIndex].UWaveTChannel[i2][0];
                                pXLDeviceInfo.UWaveTDeviceID[0] = CommonModule.m_editGroupDataList[nIndex].UWaveTDeviceID[i2][0];
                                pXLDeviceInfo.UWaveTDriveMode[0] = CommonModule.m_editGroupDataList[nIndex].UWaveTDriveMode[i2][0];
                                // 使用中UWaveTデバイスフラグ更新
                                CommonModule.SetUWaveTDeviceUsed(CommonModule.m_editGroupDataList[nIndex].UWaveGroupID[i2][0], int.Parse(CommonModule.m_editGroupDataList[nIndex].UWaveTChannel[i2][0]), true);
                            }
                            else if (CommonModule.m_editGroupDataList[nIndex].DeviceType[i2] == 22) {
                                pXLDeviceInfo.UWaveGroupID[0] = 0;
                                pXLDeviceInfo.UWaveTChannel[0] = "00";
                                pXLDeviceInfo.UWaveTDeviceID[0] = "";
                                pXLDeviceInfo.UWaveTDriveMode[0] = 0;
                                // 使用中UWaveTデバイスフラグ更新
                                CommonModule.SetDP1DeviceUsed(CommonModule.m_editGroupDataList[nIndex].DeviceID[i2][0], true);
                            }
                            else {
                                pXLDeviceInfo.UWaveGroupID[0] = 0;
                                pXLDeviceInfo.UWaveTChannel[0] = "00";
                                pXLDeviceInfo.UWaveTDeviceID[0] = "";
                                pXLDeviceInfo.UWaveTDriveMode[0] = 0;
                                // 使用中ユニットフラグ更新
                                CommonModule.SetITDeviceUsed(CommonModule.m_editGroupDataList[nIndex].DeviceID[i2][0], true);
                            }
                        }
                        else if (CommonModule.m_editGroupDataList[nIndex].DeviceType[i2] == 1) {
                            // Types 1 and 3 both copy DeviceIDCount IDs and texts and mark every
                            // ID in the FSW in-use flags. Their UWave arrays are filled with 0,
                            // "00", an empty string and 0.
                            imax3 = CommonModule.m_editGroupDataList[nIndex].DeviceIDCount[i2];
                            pXLDeviceInfo.DeviceID = new string[imax3];
                            pXLDeviceInfo.TextData = new string[imax3];
                            int imax4 = imax3 - 1;
                            for (ic3 = 0; ic3 <= imax4; ++ic3) {
                                pXLDeviceInfo.DeviceID[ic3] = CommonModule.m_editGroupDataList[nIndex].DeviceID[i2][ic3];
                                pXLDeviceInfo.TextData[ic3] = CommonModule.m_editGroupDataList[nIndex].TextData[i2][ic3];
                                // 使用中FSWデバイスフラグ更新
                                CommonModule.SetFSWDeviceUsed(CommonModule.m_editGroupDataList[nIndex].DeviceID[i2][ic3], true);
                            }
                            pXLDeviceInfo.UWaveGroupID = new int[1];
                            pXLDeviceInfo.UWaveTChannel = new string[1];
                            pXLDeviceInfo.UWaveTDeviceID = new string[1];
                            pXLDeviceInfo.UWaveTDriveMode = new int[1];
                            pXLDeviceInfo.UWaveGroupID[0] = 0;
                            pXLDeviceInfo.UWaveTChannel[0] = "00";
                            pXLDeviceInfo.UWaveTDeviceID[0] = "";
                            pXLDeviceInfo.UWaveTDriveMode[0] = 0;
                        }
                        else if (CommonModule.m_editGroupDataList[nIndex].DeviceType[i2] == 3) {
                            imax3 = CommonModule.m_editGroupDataList[nIndex].DeviceIDCount[i2];
                            pXLDeviceInfo.DeviceID = new string[imax3];
                            pXLDeviceInfo.TextData = new string[imax3];
                            int imax5 = imax3 - 1;
                            for (ic3 = 0; ic3 <= imax5; ++ic3) {
                                pXLDeviceInfo.DeviceID[ic3] = CommonModule.m_editGroupDataList[nIndex].DeviceID[i2][ic3];
                                pXLDeviceInfo.TextData[ic3] = CommonModule.m_editGroupDataList[nIndex].TextData[i2][ic3];
                                // 使用中FSWデバイスフラグ更新
                                CommonModule.SetFSWDeviceUsed(CommonModule.m_editGroupDataList[nIndex].DeviceID[i2][ic3], true);
                            }
                            pXLDeviceInfo.UWaveGroupID = new int[1];
                            pXLDeviceInfo.UWaveTChannel = new string[1];
                            pXLDeviceInfo.UWaveTDeviceID = new string[1];
                            pXLDeviceInfo.UWaveTDriveMode = new int[1];
                            pXLDeviceInfo.UWaveGroupID[0] = 0;
                            pXLDeviceInfo.UWaveTChannel[0] = "00";
                            pXLDeviceInfo.UWaveTDeviceID[0] = "";
                            pXLDeviceInfo.UWaveTDriveMode[0] = 0;
                        }
                        else if (CommonModule.m_editGroupDataList[nIndex].DeviceType[i2] == 99) {
                            // A type 99 device copies its single ID and all of its stored UWave
                            // fields. No in-use flag is changed for it here.
                            pXLDeviceInfo.DeviceID = new string[1];
                            pXLDeviceInfo.TextData = new string[1];
                            pXLDeviceInfo.DeviceID[0] = CommonModule.m_editGroupDataList[nIndex].DeviceID[i2][0];
                            pXLDeviceInfo.TextData[0] = CommonModule.m_editGroupDataList[nIndex].TextData[i2][0];
                            pXLDeviceInfo.UWaveGroupID = new int[1];
                            pXLDeviceInfo.UWaveTChannel = new string[1];
                            pXLDeviceInfo.UWaveTDeviceID = new string[1];
                            pXLDeviceInfo.UWaveTDriveMode = new int[1];
                            pXLDeviceInfo.UWaveGroupID[0] = CommonModule.m_editGroupDataList[nIndex].UWaveGroupID[i2][0];
                            pXLDeviceInfo.UWaveTChannel[0] = CommonModule.m_editGroupDataList[nIndex].UWaveTChannel[i2][0];
                            pXLDeviceInfo.UWaveTDeviceID[0] = CommonModule.m_editGroupDataList[nIndex].UWaveTDeviceID[i2][0];
                            pXLDeviceInfo.UWaveTDriveMode[0] = CommonModule.m_editGroupDataList[nIndex].UWaveTDriveMode[i2][0];
                        }
                        // 2010-07-05 added
                        pXLDeviceInfo.AssignDataTime = CommonModule.m_editGroupDataList[nIndex].AssignDateTimeDevice[i2];
                        // EXCEL情報
                        pXLDeviceInfo.StartRange = CommonModule.m_editGroupDataList[nIndex].CellAssignStart[i2];
                        pXLDeviceInfo.EndRange = CommonModule.m_editGroupDataList[nIndex].CellAssignEnd[i2];
                        // DEVICE情報
                        pXLDeviceInfo.DeviceType = CommonModule.m_editGroupDataList[nIndex].DeviceType[i2];
                        pXLDeviceInfo.DeviceIDCount = CommonModule.m_editGroupDataList[nIndex].DeviceIDCount[i2];
                        ic3 = CommonModule.m_editGroupDataList[nIndex].DeviceType[i2];
                        // Prepare-measure data is set for the six single-ID types. Types 1, 3 and
                        // 99 skip this step.
                        if (ic3 == 0 || ic3 == 10 || ic3 == 20 || ic3 == 2 || ic3 == 12 || ic3 == 22) {
                            // 装置準備測定
                            SetPrepareMeasureInfoToXdevice(ref pXLDeviceInfo, CommonModule.m_editGroupDataList[nIndex], i2);
                        }
                        CommonModule.m_XLDeviceInfo.Add(pXLDeviceInfo);
                    }
                }
                else if (CommonModule.m_nTaskProcess == 1) {
                    // KeyEmu handles types 0, 10 and 20 the same way as the Excel path, except
                    // that the flag depends only on the task type: a sequential task marks the
                    // device false and batch or individual marks it true. Data assignment is not
                    // consulted here. Type 1 copies all of its IDs, as above.
                    CommonModule.KEYEMUDEVICEINFO_LIST pKeyEmuDeviceInfo = new CommonModule.KEYEMUDEVICEINFO_LIST();
                    int ic4;
                    int imax6;
                    // ITNデバイスあるいはUWaveTのとき
                    if (CommonModule.m_editGroupDataList[nIndex].DeviceType[i2] == 0 || CommonModule.m_editGroupDataList[nIndex].DeviceType[i2] == 10 || CommonModule.m_editGroupDataList[nIndex].DeviceType[i2] == 20) {
                        pKeyEmuDeviceInfo.DeviceID = new string[1];
                        pKeyEmuDeviceInfo.TextData = new string[1];
                        pKeyEmuDeviceInfo.DeviceID[0] = CommonModule.m_editGroupDataList[nIndex].DeviceID[i2][0];
                        pKeyEmuDeviceInfo.TextData[0] = CommonModule.m_editGroupDataList[nIndex].TextData[i2][0];
                        pKeyEmuDeviceInfo.UWaveGroupID = new int[1];
                        pKeyEmuDeviceInfo.UWaveTChannel = new string[1];
                        pKeyEmuDeviceInfo.UWaveTDeviceID = new string[1];
                        pKeyEmuDeviceInfo.UWaveTDriveMode = new int[1];
                        if (CommonModule.m_editGroupDataList[nIndex].DeviceType[i2] == 10) {
                            pKeyEmuDeviceInfo.UWaveGroupID[0] = CommonModule.m_editGroupDataList[nIndex].UWaveGroupID[i2][0];
                            pKeyEmuDeviceInfo.UWaveTChannel[0] = CommonModule.m_editGroupDataList[nIndex].UWaveTChannel[i2][0];
                            pKeyEmuDeviceInfo.UWaveTDeviceID[0] = CommonModule.m_editGroupDataList[nIndex].UWaveTDeviceID[i2][0];
                            pKeyEmuDeviceInfo.UWaveTDriveMode[0] = CommonModule.m_editGroupDataList[nIndex].UWaveTDriveMode[i2][0];
                            // 使用中UWaveTデバイスフラグ更新
                            if (m_nTaskType == 0) {
                                CommonModule.SetUWaveTDeviceUsed(CommonModule.m_editGroupDataList[nIndex].UWaveGroupID[i2][0], int.Parse(CommonModule.m_editGroupDataList[nIndex].UWaveTChannel[i2][0]), false);
                            }
                            else {
                                CommonModule.SetUWaveTDeviceUsed(CommonModule.m_editGroupDataList[nIndex].UWaveGroupID[i2][0], int.Parse(CommonModule.m_editGroupDataList[nIndex].UWaveTChannel[i2][0]), true);
                            }
                        }
                        else if (CommonModule.m_editGroupDataList[nIndex].DeviceType[i2] == 20) {
                            pKeyEmuDeviceInfo.UWaveGroupID[0] = 0;
                            pKeyEmuDeviceInfo.UWaveTChannel[0] = "00";
                            pKeyEmuDeviceInfo.UWaveTDeviceID[0] = "";
                            pKeyEmuDeviceInfo.UWaveTDriveMode[0] = 0;
                            // 使用中DP1デバイスフラグ更新
                            if (m_nTaskType == 0) {
                                CommonModule.SetDP1DeviceUsed(CommonModule.m_editGroupDataList[nIndex].DeviceID[i2][0], false);
                            }
                            else {
                                CommonModule.SetDP1DeviceUsed(CommonModule.m_editGroupDataList[nIndex].DeviceID[i2][0], true);
                            }
                        }
                        else {
                            pKeyEmuDeviceInfo.UWaveGroupID[0] = 0;
                            pKeyEmuDeviceInfo.UWaveTChannel[0] = "00";
                            pKeyEmuDeviceInfo.UWaveTDeviceID[0] = "";
                            pKeyEmuDeviceInfo.UWaveTDriveMode[0] = 0;
                            // 使用中ユニットフラグ更新
                            if (m_nTaskType == 0) {
                                CommonModule.SetITDeviceUsed(CommonModule.m_editGroupDataList[nIndex].DeviceID[i2][0], false);
                            }
                            else {
                                CommonModule.SetITDeviceUsed(CommonModule.m_editGroupDataList[nIndex].DeviceID[i2][0], true);
                            }
                        }
                    }
                    else if (CommonModule.m_editGroupDataList[nIndex].DeviceType[i2] == 1) {
                        imax6 = CommonModule.m_editGroupDataList[nIndex].DeviceIDCount[i2];
                        pKeyEmuDeviceInfo.DeviceID = new string[imax6];
                        pKeyEmuDeviceInfo.TextData = new string[imax6];
                        int imax7 = imax6 - 1;
                        for (ic4 = 0; ic4 <= imax7; ++ic4) {
                            pKeyEmuDeviceInfo.DeviceID[ic4] = CommonModule.m_editGroupDataList[nIndex].DeviceID[i2][ic4];
                            pKeyEmuDeviceInfo.TextData[ic4] = CommonModule.m_editGroupDataList[nIndex].TextData[i2][ic4];
                            // 使用中FSWデバイスフラグ更新
                            CommonModule.SetFSWDeviceUsed(CommonModule.m_editGroupDataList[nIndex].DeviceID[i2][ic4], true);
                        }
                        pKeyEmuDeviceInfo.UWaveGroupID = new int[1];
                        pKeyEmuDeviceInfo.UWaveTChannel = new string[1];
                        pKeyEmuDeviceInfo.UWaveTDeviceID = new string[1];
                        pKeyEmuDeviceInfo.UWaveTDriveMode = new int[1];
                        pKeyEmuDeviceInfo.UWaveGroupID[0] = 0;
                        pKeyEmuDeviceInfo.UWaveTChannel[0] = "00";
                        pKeyEmuDeviceInfo.UWaveTDeviceID[0] = "";
                        pKeyEmuDeviceInfo.UWaveTDriveMode[0] = 0;
                    }
                    // Type and ID count are copied for every device, even when its type matched
                    // neither branch above.
                    pKeyEmuDeviceInfo.DeviceType = CommonModule.m_editGroupDataList[nIndex].DeviceType[i2];
                    pKeyEmuDeviceInfo.DeviceIDCount = CommonModule.m_editGroupDataList[nIndex].DeviceIDCount[i2];
                    ic4 = CommonModule.m_editGroupDataList[nIndex].DeviceType[i2];
                    // As in the individual path, only types 0, 10 and 20 get prepare-measure data,
                    // through the ref parameter.
                    if (ic4 == 0 || ic4 == 10 || ic4 == 20) {
                        // 装置準備測定
                        SetPrepareMeasureInfoToKeyEmuDevice(ref pKeyEmuDeviceInfo, CommonModule.m_editGroupDataList[nIndex], i2);
                    }

                    CommonModule.m_KeyEmuDeviceInfo.Add(pKeyEmuDeviceInfo);
                }
            }

            // ファンクションスイッチ
            if (CommonModule.m_nTaskProcess == 0) {  // excel
                // Task-level switches sit in row [0] of the switch arrays. An individual Excel
                // task skips this step because its switches were already attached to each device
                // in the device loop.
                if (CommonModule.m_editGroupDataList[nIndex].TaskType != 2) { // 逐次型と一括型 個別型にFWはない
                    int iAdd;
                    iAdd = CommonModule.m_editGroupDataList[nIndex].FSWCount[0] - 1;
                    // Each task-level switch is added to m_XLFSWInfo and marked in use. A
                    // FSWCount[0] of 0 gives a loop bound of -1, so no switch is added.
                    for (int i4 = 0; i4 <= iAdd; ++i4) {
                        CommonModule.FSWFUNCTION_LIST pFSWUnitInfo = new CommonModule.FSWFUNCTION_LIST();
                        pFSWUnitInfo.FSWID = CommonModule.m_editGroupDataList[nIndex].FSWID[0][i4];
                        pFSWUnitInfo.FSWFunction = CommonModule.m_editGroupDataList[nIndex].FSWFunction[0][i4];
                        CommonModule.m_XLFSWInfo.Add(pFSWUnitInfo);
                        // 使用中ユニットフラグ更新
                        CommonModule.SetFSWDeviceUsed(CommonModule.m_editGroupDataList[nIndex].FSWID[0][i4], true);
                    }
                }
            }
            else if (CommonModule.m_nTaskProcess == 1) {  // keyemu
                // In KeyEmu mode the task-level switches are loaded for every task type,
                // individual included, into m_KeyEmuFSWInfo.
                int iAdd1 = CommonModule.m_editGroupDataList[nIndex].FSWCount[0] - 1;
                for (int i5 = 0; i5 <= iAdd1; ++i5) {
                    CommonModule.FSWFUNCTION_LIST pFSWUnitInfo = new CommonModule.FSWFUNCTION_LIST();
                    pFSWUnitInfo.FSWID = CommonModule.m_editGroupDataList[nIndex].FSWID[0][i5];
                    pFSWUnitInfo.FSWFunction = CommonModule.m_editGroupDataList[nIndex].FSWFunction[0][i5];
                    CommonModule.m_KeyEmuFSWInfo.Add(pFSWUnitInfo);
                    // 使用中FSWデバイスフラグ更新
                    CommonModule.SetFSWDeviceUsed(CommonModule.m_editGroupDataList[nIndex].FSWID[0][i5], true);
                }
            }
            // Processes pending window messages before the checks run. The checks follow only once
            // every device and switch list has been rebuilt.
            Application.DoEvents();  //ファンクションスイッチが反映されるまで待つ20130510
            // Receives the dialog itself and the task type restored above, and runs after both
            // shared device lists and switch lists are complete.
            m_addTaskHelper.CheckUnitAndFwTaskForExcel(this, m_nTaskType);
            ChkAfterUpdateDevAndFwList();
            // 動作スキップ機能 タスク10で使用
            if (CommonModule.m_nTaskProcess == 0) {
                // The three function-key options are stored in order: query, cancel, skip. Each is
                // used directly as a combo index.
                this.combobox_VFKey_Query.SelectedIndex = CommonModule.m_editGroupDataList[nIndex].FunctionKeyOption[0];
                this.combobox_VFKey_Cancel.SelectedIndex = CommonModule.m_editGroupDataList[nIndex].FunctionKeyOption[1];
                this.combobox_VFKey_Skip.SelectedIndex = CommonModule.m_editGroupDataList[nIndex].FunctionKeyOption[2];
                // KeyEmu
            }
            else if (CommonModule.m_nTaskProcess == 1) {
                // KeyEmu has its own query combo and reads only the first stored option.
                this.combobox_VFKey_Query_KeyEmu.SelectedIndex = CommonModule.m_editGroupDataList[nIndex].FunctionKeyOption[0];
            }
        }
    }
}

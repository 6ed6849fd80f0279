/*
 * Loads a project configuration file into the static state of CommonModule, reading values by
 * section and key through GetPrivateProfileStringFnc and GetPrivateProfileIntFnc. Project-wide
 * settings come first from the COMMON_INFO section, and the group count read there sizes the group
 * arrays. Each group's name, also read from COMMON_INFO, then serves as the section that holds
 * that group's task keys, while its FSW entries sit in a section named FSW_INFO plus the one-based
 * group number. m_nTaskProcess, read once, picks the same layout for every group: 0 reads Excel
 * book, sheet and cell settings, and 1 reads key input settings. Each group loads inside its own
 * try, so a failing group is logged and flagged with State = false while the rest still load.
 */
using System;
using System.Text;


using System.Security.Cryptography;

namespace itpak
{
    public static partial class CommonModule
    {

        /// <summary>
        /// Returns 1 when the header reads and the group loop complete, even if some groups were
        /// flagged as failed. Returns 0 when an exception escapes the per-group handler, for
        /// example when a negative group count reaches the array allocations. Nothing is rolled
        /// back on failure: project fields and arrays assigned before the exception keep their new
        /// values. strPath is passed unchanged to every read, and the shared encoding flag is set
        /// before the first read and reset in the finally block.
        /// </summary>
        public static int LoadITPAKConfigFile(string strPath)
        {
            // result only becomes 1 as the last step of the outer try, so any exception that
            // reaches the outer catch leaves it at 0.
            int result = 0;
            result = 0;
            // Passed to the logger in both catch blocks, so exceptions from a single group and
            // from the whole load are logged under the same method name.
            const string strFUNCNAME = "CommonModule.LoadITPAKConfigFile";
            try
            {
                // The detected encoding is kept in shared module state rather than passed to the
                // read helpers, and it is set before any key is read. The finally block puts it
                // back to true however the load ends.
                m_isUTF16LE = itpak.Solronix.MultiLangFile.IsUTF16LEEncode(strPath);
                // The current group index goes back to 0 because the group arrays are replaced
                // below, and an index kept from a previous project could exceed the new, possibly
                // shorter, list.
                m_nCurGroupID = 0;
                // プロジェクトコメント
                System.Text.StringBuilder pBuff = new System.Text.StringBuilder(DESCRIPTION_LENGTH);
                // The buffer's capacity, DESCRIPTION_LENGTH, is passed as the size argument, and
                // "" is the default, so a project without a comment key stores an empty comment.
                GetPrivateProfileStringFnc(COMMON_INFO, COMMON_KEY_PROJECTCOMMENT, "", pBuff, pBuff.Capacity, strPath);
                m_sProjectComment = pBuff.ToString();
                // グループ総数
                int nGroupCount = GetPrivateProfileIntFnc(COMMON_INFO, COMMON_KEY_GROUPCOUNT, 0, strPath);
                // タスク動作モード
                m_nTaskProcess = GetPrivateProfileIntFnc(COMMON_INFO, COMMON_KEY_PROCESS, 0, strPath);
                // プロジェクトの繰り返し機能動作モード
                m_nProjectRepeatEnable = GetPrivateProfileIntFnc(COMMON_INFO, COMMON_KEY_REPEATENABLE, 0, strPath);
                // プロジェクトの繰り返し回数（1以上）
                m_nProjectRepeatCount = GetPrivateProfileIntFnc(COMMON_INFO, COMMON_KEY_REPEATCOUNT, 0, strPath);
                // プロジェクトの繰り返しを行う時の移動方向
                m_nProjectRepeatDirection = GetPrivateProfileIntFnc(COMMON_INFO, COMMON_KEY_REPEATDIRECTION, 0, strPath);
                // プロジェクトの繰り返しを行う時の移動量（1以上）
                m_nProjectRepeatOffset = GetPrivateProfileIntFnc(COMMON_INFO, COMMON_KEY_REPEATOFFSET, 0, strPath);
                // Excel計量渦ウ畂難捄ユ[ドによるエラーを無視して継続するモード（Excel調合・工場モード時）
                m_nIgnoreDaqError = GetPrivateProfileIntFnc(COMMON_INFO, COMMON_KEY_IGNOREDAQERROR, 0, strPath);


                // 一時停止モード時に上限時間以上をそのまま一時停止状態を続けると、経過時間の再開時に余分に最大一秒前後計時してしまうので、そうならないように時間補正をするタイマーを設ける。
                // Excel計量渦ウ畂難捄ユ[ド用の機能だが、他のシステム種別でも有効にしてある。

                // 経過時間の誤差対策機能を有効にするかどうか
                m_nElapsedTimerEnable = GetPrivateProfileIntFnc(COMMON_INFO, COMMON_KEY_ELAPSEDTIMERENABLE, 0, strPath);
                // 最大誤差計測回数（これを超えると機能を無効にする）
                m_nElapsedTimerMaxCount = GetPrivateProfileIntFnc(COMMON_INFO, COMMON_KEY_ELAPSEDTIMERMAXCOUNT, 5, strPath);
                // 使用中のタイマーモジュールの動作周期（周波数=32768Hz動作の水晶発振器を使ったGPIO関係で使われるもの）
                m_nTimeIntervalHH = GetPrivateProfileIntFnc(COMMON_INFO, COMMON_KEY_TIMERINTERVAL_HH, 0, strPath);
                // Together with the HH key above, the timer interval comes as four separate
                // integer keys. Each defaults to 0 and is stored as read, with no range check and
                // no combining into one value.
                m_nTimeIntervalMM = GetPrivateProfileIntFnc(COMMON_INFO, COMMON_KEY_TIMERINTERVAL_MM, 0, strPath);
                m_nTimeIntervalSS = GetPrivateProfileIntFnc(COMMON_INFO, COMMON_KEY_TIMERINTERVAL_SS, 0, strPath);
                m_nTimeIntervalFF = GetPrivateProfileIntFnc(COMMON_INFO, COMMON_KEY_TIMERINTERVAL_FF, 0, strPath);
                // 文字列中の小数点をOSロケールの値で置き換える
                int nReplaceDsp = GetPrivateProfileIntFnc(COMMON_INFO, REPLACEDECIMALSEPALATOR, 1, strPath);

                int i;
                // Read buffers are allocated once and reused for every group, device and ID. Each
                // read is turned into a string before the same buffer is read into again, so each
                // stored string comes from its own key. The group name buffer holds 33 characters,
                // and cell address buffers hold 21.
                System.Text.StringBuilder pBuffDummy = new System.Text.StringBuilder(33);
                // グループ名
                string sGroupName;
                // タスクの種類
                int nTaskType;
                System.Text.StringBuilder pBuffFileName = new System.Text.StringBuilder(FILENAME_LENGTH);
                string sBookName;
                System.Text.StringBuilder pBuffSheetName = new System.Text.StringBuilder(COMMON_LENGTH);
                string sSheetName;
                System.Text.StringBuilder pBuffCellRangeStart = new System.Text.StringBuilder(21);
                string sCellRangeStart;
                System.Text.StringBuilder pBuffCellRangeEnd = new System.Text.StringBuilder(21);
                string sCellRangeEnd;
                // 計量機等の個数
                int nDeviceCount;
                // 計量機等の機器種別
                int nDeviceType;
                // 所属する計量機等のID個数
                int nDeviceIDCount;
                // 計量機等のID文字列（ASCII文字のみ使用）
                System.Text.StringBuilder pBuffDeviceID = new System.Text.StringBuilder(21);
                string localsDeviceID;
                // 計量機等のIDに対応するテキストデータ（種別が通常計量機 AndAlso index > 0 時は固定文字列）
                System.Text.StringBuilder pBuffTextData = new System.Text.StringBuilder(33);
                string localsTextData;
                // 計量機等の値を書き込むExcelセルの番地（左上角）
                System.Text.StringBuilder pBuffCellAssignStart = new System.Text.StringBuilder(21);
                string localsCellAssignStart;
                // 計量機等の値を書き込むExcelセルの番地（右下角）
                System.Text.StringBuilder pBuffCellAssignEnd = new System.Text.StringBuilder(21);
                string localsCellAssignEnd;
                // UWaveデバイスに割り当てる送受信チャンネル
                System.Text.StringBuilder pBuffUWaveTChannel = new System.Text.StringBuilder(3);
                string localsUWaveTChannel;
                // UWaveデバイスのデバイスID
                System.Text.StringBuilder pBuffUWaveTDeviceID = new System.Text.StringBuilder(21);
                string localsUWaveTDeviceID;
                // UWaveデバイスの送信駆動モード
                System.Text.StringBuilder pBuffUWaveTDriveMode = new System.Text.StringBuilder(3);
                // The FSW locals hold one block count, ID and function at a time. They are filled
                // from the group's FSW section, not from the section named after the group.
                int nFSWCount;
                int nFSWIDCount;
                System.Text.StringBuilder pBuffFSWID = new System.Text.StringBuilder(21);
                string localsFSWID;
                int localnFSWFunction;
                string localsFSWSection;

                // All four arrays take the group count read from COMMON_INFO. A count of 0 leaves
                // them empty and skips the loop entirely. A negative count throws at this
                // allocation, and the outer catch then returns 0. The two edit arrays are only
                // allocated at the same length here; the loop fills only m_GroupNameList and
                // m_GroupDataList.
                m_GroupNameList = new string[nGroupCount];
                m_GroupDataList = new GROUP_DATA[nGroupCount];
                m_editGroupNameList = new string[nGroupCount];
                m_editGroupDataList = new GROUP_DATA[nGroupCount];

                // i is zero-based, but every key built from it uses i + 1. For example, the first
                // group's name comes from COMMON_KEY_GROUPNAME followed by "1", and it is stored
                // at index 0.
                for (i = 0; i <= nGroupCount - 1; i++)
                {
                    // This inner try confines a bad group to itself. An exception in any read,
                    // allocation or parse for this group stops the group's remaining reads, but
                    // the loop continues with the next index.
                    try
                    {
                        // State is set to true before any read, so it stays true only if every
                        // later step of this iteration completes; the catch below sets it to
                        // false.
                        m_GroupDataList[i].State = true;
                        // Excelファイルとのやりとり
                        // グループ名
                        string argsKey = COMMON_KEY_GROUPNAME + (i + 1).ToString();
                        // The name is stored and also used as the section for all of this group's
                        // task keys. With a missing name key, the "" default means the group's
                        // keys are looked up under an empty section name.
                        GetPrivateProfileStringFnc(COMMON_INFO, argsKey, "", pBuffDummy, pBuffDummy.Capacity, strPath);
                        sGroupName = pBuffDummy.ToString();
                        m_GroupNameList[i] = sGroupName;

                        // タスクの種類
                        nTaskType = GetPrivateProfileIntFnc(sGroupName, TASK_KEY_TYPE, 0, strPath);
                        // TaskType comes from the group's own section, and in the Excel branch it
                        // decides how many FSW blocks are read. If m_nTaskProcess is neither 0 nor
                        // 1, neither branch runs, and the group keeps only State, its name and
                        // TaskType.
                        m_GroupDataList[i].TaskType = nTaskType;
                        // Excel連紊d量渦ウ以外のタスク
                        // コンフィグファイルからExcelファイルの名称・シート名・アドレス範囲・基準セルからのオフセット値・セルの進行方向を取得

                        if (m_nTaskProcess == 0)
                        {
                            // 処理対象となるExcelファイルの個数
                            int nExcelCount = GetPrivateProfileIntFnc(sGroupName, TASK_EXCEL_KEY_EXCELCOUNT, 0, strPath);
                            // ExcelCount sizes six parallel arrays, and entry j of each describes
                            // the same book. With ExcelCount 2, for example, the book, sheet,
                            // range start, range end, direction and offset keys with suffix 1 fill
                            // index 0, and those with suffix 2 fill index 1. A negative count
                            // throws here and flags the group as failed.
                            m_GroupDataList[i].ExcelCount = nExcelCount;
                            m_GroupDataList[i].ExcelBookName = new string[nExcelCount];
                            m_GroupDataList[i].ExcelSheetName = new string[nExcelCount];
                            m_GroupDataList[i].CellRangeStart = new string[nExcelCount];
                            m_GroupDataList[i].CellRangeEnd = new string[nExcelCount];
                            m_GroupDataList[i].CellDirection = new int[nExcelCount];
                            m_GroupDataList[i].CellOffset = new int[nExcelCount];
                            for (int j = 0; j <= nExcelCount - 1; j++)
                            {
                                string argsKey1 = TASK_EXCEL_KEY_BOOKNAME + (j + 1).ToString();
                                string argsKey2 = TASK_EXCEL_KEY_SHEETNAME + (j + 1).ToString();
                                string argsKey3 = TASK_EXCEL_KEY_CELLRANGE_START + (j + 1).ToString();
                                string argsKey4 = TASK_EXCEL_KEY_CELLRANGE_END + (j + 1).ToString();
                                string argsKey5 = TASK_EXCEL_KEY_CELLDIRECTION + (j + 1).ToString();
                                string argsKey6 = TASK_EXCEL_KEY_CELLOFFSET + (j + 1).ToString();


                                // The book, sheet, range start and range end go into four separate
                                // buffers, so all six reads for entry j finish before any buffer
                                // is converted to a string.
                                GetPrivateProfileStringFnc(sGroupName, argsKey1, "", pBuffFileName, pBuffFileName.Capacity, strPath);
                                GetPrivateProfileStringFnc(sGroupName, argsKey2, "", pBuffSheetName, pBuffSheetName.Capacity, strPath);
                                GetPrivateProfileStringFnc(sGroupName, argsKey3, "", pBuffCellRangeStart, pBuffCellRangeStart.Capacity, strPath);
                                GetPrivateProfileStringFnc(sGroupName, argsKey4, "", pBuffCellRangeEnd, pBuffCellRangeEnd.Capacity, strPath);
                                // Direction and offset default to 0 when absent and are stored as
                                // read, without checking them against any set of directions or
                                // ranges.
                                int nCellDirectionTemp = GetPrivateProfileIntFnc(sGroupName, argsKey5, 0, strPath);
                                int nCellOffsetTemp = GetPrivateProfileIntFnc(sGroupName, argsKey6, 0, strPath);
                                sBookName = pBuffFileName.ToString();
                                m_GroupDataList[i].ExcelBookName[j] = sBookName;
                                sSheetName = pBuffSheetName.ToString();
                                m_GroupDataList[i].ExcelSheetName[j] = sSheetName;
                                sCellRangeStart = pBuffCellRangeStart.ToString();
                                m_GroupDataList[i].CellRangeStart[j] = sCellRangeStart;
                                sCellRangeEnd = pBuffCellRangeEnd.ToString();
                                m_GroupDataList[i].CellRangeEnd[j] = sCellRangeEnd;
                                m_GroupDataList[i].CellDirection[j] = nCellDirectionTemp;
                                m_GroupDataList[i].CellOffset[j] = nCellOffsetTemp;
                            }
                            // 計量機等
                            // タスク終了後の機器への指令
                            int nDeviceAssign = GetPrivateProfileIntFnc(sGroupName, TASK_EXCEL_KEY_DEVICEASSIGN, 0, strPath);
                            // DeviceAssign is one value per group, not per device, and it is read
                            // before the device count.
                            m_GroupDataList[i].DeviceAssign = nDeviceAssign;

                            // 計量機等の個数
                            nDeviceCount = GetPrivateProfileIntFnc(sGroupName, "DeviceCount", 0, strPath);
                            // DeviceCount sizes every per-device array below, and all of them are
                            // indexed by the same j. A negative count throws at the first
                            // allocation and flags the group as failed.
                            m_GroupDataList[i].DeviceCount = nDeviceCount;
                            // 新規
                            m_GroupDataList[i].AssignDateTimeDevice = new int[nDeviceCount];
                            m_GroupDataList[i].DeviceType = new int[nDeviceCount];
                            m_GroupDataList[i].DeviceIDCount = new int[nDeviceCount];
                            // The jagged arrays start with one null inner array per device. Only
                            // the type branches below give them lengths, so each device's inner
                            // arrays depend on its type.
                            m_GroupDataList[i].DeviceID = new string[nDeviceCount][];
                            m_GroupDataList[i].TextData = new string[nDeviceCount][];
                            m_GroupDataList[i].CellAssignStart = new string[nDeviceCount];
                            m_GroupDataList[i].CellAssignEnd = new string[nDeviceCount];
                            m_GroupDataList[i].UWaveGroupID = new int[nDeviceCount][];
                            m_GroupDataList[i].UWaveTChannel = new string[nDeviceCount][];
                            m_GroupDataList[i].UWaveTDeviceID = new string[nDeviceCount][];
                            m_GroupDataList[i].UWaveTDriveMode = new int[nDeviceCount][];
                            // Receives the group by ref with the same device count. It is called
                            // after the per-device arrays exist and before the loop fills device j
                            // and calls GetPrepareMeaseureInfo for it.
                            CreateMeaseureInfoInstance(ref m_GroupDataList[i], nDeviceCount);
                            for (int j = 0; j <= nDeviceCount - 1; j++)
                            {
                                // DeviceIDCount is stored for every device, but only types 1 and 3
                                // use it to size their ID and text arrays. The other handled types
                                // get one slot whatever it holds.
                                string argsKey7 = "DeviceIDCount" + (j + 1).ToString();
                                nDeviceIDCount = GetPrivateProfileIntFnc(sGroupName, argsKey7, 0, strPath);
                                m_GroupDataList[i].DeviceIDCount[j] = nDeviceIDCount;
                                string argsKey19 = "AssignDateTimeDevice" + (j + 1).ToString();
                                int nAssignDaeTimeDevice = GetPrivateProfileIntFnc(sGroupName, argsKey19, 0, strPath);
                                // Both branches store the value exactly as read, so the stored
                                // value is the same whether it is 0 or not.
                                if (nAssignDaeTimeDevice == 0)
                                {
                                    m_GroupDataList[i].AssignDateTimeDevice[j] = 0;
                                }
                                else
                                {
                                    m_GroupDataList[i].AssignDateTimeDevice[j] = nAssignDaeTimeDevice;
                                }
                                // 持ち込み計測器以外
                                string argsKey2 = "DeviceType" + (j + 1).ToString();
                                // DeviceType picks one of four handled groups: 0, 2, 20 and 22; 1
                                // and 3; 10 and 12; and 99. For any other type, DeviceID[j],
                                // TextData[j] and the UWave inner arrays stay null, although the
                                // cell addresses and GetPrepareMeaseureInfo are still read and
                                // called.
                                nDeviceType = GetPrivateProfileIntFnc(sGroupName, argsKey2, 0, strPath);
                                m_GroupDataList[i].DeviceType[j] = nDeviceType;
                                // Single-ID types read one ID from the key with suffix (j+1)_1,
                                // for example DeviceID2_1 for the second device. TextData[j] gets
                                // one slot, but nothing is read into it, so it holds null.
                                if (nDeviceType == 0 | nDeviceType == 2 | nDeviceType == 20 | nDeviceType == 22)
                                {
                                    // When the inner array is still null, Array.Resize creates a
                                    // new array of the requested length, so no separate allocation
                                    // is needed.
                                    Array.Resize(ref m_GroupDataList[i].DeviceID[j], 1);
                                    Array.Resize(ref m_GroupDataList[i].TextData[j], 1);
                                    string argsKey12 = "DeviceID" + (j + 1) + "_" + 1.ToString();
                                    GetPrivateProfileStringFnc(sGroupName, argsKey12, "", pBuffDeviceID, pBuffDeviceID.Capacity, strPath);
                                    localsDeviceID = pBuffDeviceID.ToString();
                                    m_GroupDataList[i].DeviceID[j][0] = localsDeviceID;
                                    // Uwaveの受信子機以外であるので、固定値を使う
                                    Array.Resize(ref m_GroupDataList[i].UWaveGroupID[j], 1);
                                    Array.Resize(ref m_GroupDataList[i].UWaveTChannel[j], 1);
                                    Array.Resize(ref m_GroupDataList[i].UWaveTDeviceID[j], 1);
                                    Array.Resize(ref m_GroupDataList[i].UWaveTDriveMode[j], 1);
                                    // Filling slot 0 with group ID 0, channel "00", an empty
                                    // device ID and drive mode 0 gives every UWave inner array an
                                    // index 0 for this device, whatever its type.
                                    m_GroupDataList[i].UWaveGroupID[j][0] = 0;
                                    m_GroupDataList[i].UWaveTChannel[j][0] = "00";
                                    m_GroupDataList[i].UWaveTDeviceID[j][0] = "";
                                    m_GroupDataList[i].UWaveTDriveMode[j][0] = 0;
                                }
                                else if (nDeviceType == 1 | nDeviceType == 3)
                                {
                                    // For multi-ID types, the ID and text arrays take
                                    // DeviceIDCount. A count of 0 leaves both empty and skips the
                                    // loop. A negative count makes Array.Resize throw, which flags
                                    // the whole group as failed and leaves its later devices
                                    // unread.
                                    Array.Resize(ref m_GroupDataList[i].DeviceID[j], nDeviceIDCount);
                                    Array.Resize(ref m_GroupDataList[i].TextData[j], nDeviceIDCount);
                                    for (int n = 0; n <= nDeviceIDCount - 1; n++)
                                    {
                                        // IDs and texts pair by position. The third entry of
                                        // device 1, for example, reads DeviceID1_3 and TextData1_3
                                        // into DeviceID[0][2] and TextData[0][2].
                                        string argsKey13 = "DeviceID" + (j + 1) + "_" + (n + 1).ToString();
                                        GetPrivateProfileStringFnc(sGroupName, argsKey13, "", pBuffDeviceID, pBuffDeviceID.Capacity, strPath);
                                        localsDeviceID = pBuffDeviceID.ToString();
                                        m_GroupDataList[i].DeviceID[j][n] = localsDeviceID;
                                        string argsKey16 = "TextData" + (j + 1) + "_" + (n + 1).ToString();
                                        GetPrivateProfileStringFnc(sGroupName, argsKey16, "", pBuffTextData, pBuffTextData.Capacity, strPath);
                                        localsTextData = pBuffTextData.ToString();
                                        m_GroupDataList[i].TextData[j][n] = localsTextData;
                                    }
                                    // Uwaveの受信子機以外であるので、固定値を使う
                                    Array.Resize(ref m_GroupDataList[i].UWaveGroupID[j], 1);
                                    Array.Resize(ref m_GroupDataList[i].UWaveTChannel[j], 1);
                                    Array.Resize(ref m_GroupDataList[i].UWaveTDeviceID[j], 1);
                                    Array.Resize(ref m_GroupDataList[i].UWaveTDriveMode[j], 1);
                                    m_GroupDataList[i].UWaveGroupID[j][0] = 0;
                                    m_GroupDataList[i].UWaveTChannel[j][0] = "00";
                                    m_GroupDataList[i].UWaveTDeviceID[j][0] = "";
                                    m_GroupDataList[i].UWaveTDriveMode[j][0] = 0;
                                }
                                else if (nDeviceType == 10 | nDeviceType == 12)
                                {
                                    // Types 10 and 12 read one ID, just as the single-ID types do.
                                    // Here, though, the UWave slot is filled from the file and
                                    // from that ID instead of from fixed values.
                                    Array.Resize(ref m_GroupDataList[i].DeviceID[j], 1);
                                    Array.Resize(ref m_GroupDataList[i].TextData[j], 1);
                                    string argsKey12 = "DeviceID" + (j + 1) + "_" + 1.ToString();
                                    GetPrivateProfileStringFnc(sGroupName, argsKey12, "", pBuffDeviceID, pBuffDeviceID.Capacity, strPath);
                                    localsDeviceID = pBuffDeviceID.ToString();
                                    m_GroupDataList[i].DeviceID[j][0] = localsDeviceID;
                                    Array.Resize(ref m_GroupDataList[i].UWaveGroupID[j], 1);
                                    Array.Resize(ref m_GroupDataList[i].UWaveTChannel[j], 1);
                                    Array.Resize(ref m_GroupDataList[i].UWaveTDeviceID[j], 1);
                                    Array.Resize(ref m_GroupDataList[i].UWaveTDriveMode[j], 1);
                                    // グループプロトコルでのグループID
                                    m_GroupDataList[i].UWaveGroupID[j][0] = GetGroupIDFromDeviceID(localsDeviceID);
                                    // デバイスに割り当てる送受信チャンネル
                                    string argsKey14 = "UWaveTChannel" + (j + 1) + "_" + 1.ToString();
                                    // The channel buffer holds only 3 characters, and the result
                                    // is stored as a string rather than parsed to a number.
                                    GetPrivateProfileStringFnc(sGroupName, argsKey14, "", pBuffUWaveTChannel, pBuffUWaveTChannel.Capacity, strPath);
                                    localsUWaveTChannel = pBuffUWaveTChannel.ToString();
                                    m_GroupDataList[i].UWaveTChannel[j][0] = localsUWaveTChannel;
                                    // UWaveデバイスのデバイスID
                                    string argsKey15 = "UWaveTDeviceID" + (j + 1) + "_" + 1.ToString();
                                    GetPrivateProfileStringFnc(sGroupName, argsKey15, "", pBuffUWaveTDeviceID, pBuffUWaveTDeviceID.Capacity, strPath);
                                    localsUWaveTDeviceID = pBuffUWaveTDeviceID.ToString();
                                    m_GroupDataList[i].UWaveTDeviceID[j][0] = localsUWaveTDeviceID;
                                    // UWaveデバイスの送信駆動モード
                                    string argsKey17 = "UWaveTDriveMode" + (j + 1) + "_" + 1.ToString();
                                    // The drive mode is read as text rather than with
                                    // GetPrivateProfileIntFnc, so an empty value can be told apart
                                    // and turned into 0 below.
                                    GetPrivateProfileStringFnc(sGroupName, argsKey17, "", pBuffUWaveTDriveMode, pBuffUWaveTDriveMode.Capacity, strPath);
                                    string sUWaveTDriveMode = pBuffUWaveTDriveMode.ToString();
                                    // Empty text stores 0. Any other text must parse as an
                                    // integer. If it does not, int.Parse throws, and the per-group
                                    // catch flags the whole group and leaves its remaining devices
                                    // unread.
                                    if (!string.IsNullOrEmpty(sUWaveTDriveMode))
                                    {
                                        m_GroupDataList[i].UWaveTDriveMode[j][0] = int.Parse(sUWaveTDriveMode);
                                    }
                                    else
                                    {
                                        m_GroupDataList[i].UWaveTDriveMode[j][0] = 0;
                                    }
                                }
                                else if (nDeviceType == 99)
                                {
                                    // Type 99 runs the same steps as types 10 and 12 in this
                                    // branch. The key input branch below has no case for type 99.
                                    Array.Resize(ref m_GroupDataList[i].DeviceID[j], 1);
                                    Array.Resize(ref m_GroupDataList[i].TextData[j], 1);
                                    string argsKey12 = "DeviceID" + (j + 1) + "_" + 1.ToString();
                                    GetPrivateProfileStringFnc(sGroupName, argsKey12, "", pBuffDeviceID, pBuffDeviceID.Capacity, strPath);
                                    localsDeviceID = pBuffDeviceID.ToString();
                                    m_GroupDataList[i].DeviceID[j][0] = localsDeviceID;
                                    Array.Resize(ref m_GroupDataList[i].UWaveGroupID[j], 1);
                                    Array.Resize(ref m_GroupDataList[i].UWaveTChannel[j], 1);
                                    Array.Resize(ref m_GroupDataList[i].UWaveTDeviceID[j], 1);
                                    Array.Resize(ref m_GroupDataList[i].UWaveTDriveMode[j], 1);
                                    m_GroupDataList[i].UWaveGroupID[j][0] = GetGroupIDFromDeviceID(localsDeviceID);
                                    string argsKey14 = "UWaveTChannel" + (j + 1) + "_" + 1.ToString();
                                    GetPrivateProfileStringFnc(sGroupName, argsKey14, "", pBuffUWaveTChannel, pBuffUWaveTChannel.Capacity, strPath);
                                    localsUWaveTChannel = pBuffUWaveTChannel.ToString();
                                    m_GroupDataList[i].UWaveTChannel[j][0] = localsUWaveTChannel;
                                    string argsKey15 = "UWaveTDeviceID" + (j + 1) + "_" + 1.ToString();
                                    GetPrivateProfileStringFnc(sGroupName, argsKey15, "", pBuffUWaveTDeviceID, pBuffUWaveTDeviceID.Capacity, strPath);
                                    localsUWaveTDeviceID = pBuffUWaveTDeviceID.ToString();
                                    m_GroupDataList[i].UWaveTDeviceID[j][0] = localsUWaveTDeviceID;
                                    string argsKey17 = "UWaveTDriveMode" + (j + 1) + "_" + 1.ToString();
                                    GetPrivateProfileStringFnc(sGroupName, argsKey17, "", pBuffUWaveTDriveMode, pBuffUWaveTDriveMode.Capacity, strPath);
                                    string sUWaveTDriveMode = pBuffUWaveTDriveMode.ToString();
                                    if (!string.IsNullOrEmpty(sUWaveTDriveMode))
                                    {
                                        m_GroupDataList[i].UWaveTDriveMode[j][0] = int.Parse(sUWaveTDriveMode);
                                    }
                                    else
                                    {
                                        m_GroupDataList[i].UWaveTDriveMode[j][0] = 0;
                                    }
                                }
                                // 計量機等の値を書き込むExcelセルの番地
                                string argsKey8 = TASK_EXCEL_KEY_DEVICEASSIGNSTART + (j + 1).ToString();
                                // Cell addresses are read for every device, handled type or not,
                                // from keys with the one-based device number as suffix. Absent
                                // keys store "".
                                string argsKey9 = TASK_EXCEL_KEY_DEVICEASSIGNEND + (j + 1).ToString();
                                GetPrivateProfileStringFnc(sGroupName, argsKey8, "", pBuffCellAssignStart, pBuffCellAssignStart.Capacity, strPath);
                                GetPrivateProfileStringFnc(sGroupName, argsKey9, "", pBuffCellAssignEnd, pBuffCellAssignEnd.Capacity, strPath);
                                localsCellAssignStart = pBuffCellAssignStart.ToString();
                                m_GroupDataList[i].CellAssignStart[j] = localsCellAssignStart;
                                localsCellAssignEnd = pBuffCellAssignEnd.ToString();
                                m_GroupDataList[i].CellAssignEnd[j] = localsCellAssignEnd;
                                // Called once per device, after the device's type fields and cell
                                // addresses are stored. It receives the group's section name, the
                                // path, the device index and the decimal separator setting read at
                                // the top, which defaults to 1.
                                GetPrepareMeaseureInfo(sGroupName, strPath, m_GroupDataList[i], j, nReplaceDsp);
                            }

                            // Task type 2 reads one FSW block per device, and any other task type
                            // reads a single block. With type 2 and DeviceCount 3, for example,
                            // FSWCount1 to FSWCount3 are read; with type 0, only FSWCount1 is.
                            // Type 2 with zero devices gives no blocks.
                            if (m_GroupDataList[i].TaskType == 2)
                            {
                                nFSWCount = m_GroupDataList[i].DeviceCount;
                            }
                            else
                            {
                                nFSWCount = 1;
                            }
                            m_GroupDataList[i].FSWCount = new int[nFSWCount];
                            m_GroupDataList[i].FSWID = new string[nFSWCount][];
                            m_GroupDataList[i].FSWFunction = new int[nFSWCount][];
                            // FSW keys sit in FSW_INFO plus the one-based group position, not in
                            // the section named after the group. FSW data therefore follows a
                            // group's position in the list, not its name.
                            localsFSWSection = FSW_INFO + (i + 1).ToString();
                            for (int j = 0; j <= nFSWCount - 1; j++)
                            {
                                string argsKey3 = "FSWCount" + (j + 1).ToString();
                                nFSWIDCount = GetPrivateProfileIntFnc(localsFSWSection, argsKey3, 0, strPath);
                                m_GroupDataList[i].FSWCount[j] = nFSWIDCount;
                                // Block j holds as many ID and function pairs as FSWCount(j+1)
                                // says. A count of 0 leaves both arrays empty, and a negative
                                // count throws and flags the group as failed.
                                Array.Resize(ref m_GroupDataList[i].FSWID[j], nFSWIDCount);
                                Array.Resize(ref m_GroupDataList[i].FSWFunction[j], nFSWIDCount);
                                for (int n = 0; n <= nFSWIDCount - 1; n++)
                                {
                                    // Keys pair by block and position; the first entry of block 2,
                                    // for example, reads FSWID2_1 and FSWFunction2_1 into index
                                    // [1][0].
                                    string argsKey10 = "FSWID" + (j + 1) + "_" + (n + 1).ToString();
                                    string argsKey11 = "FSWFunction" + (j + 1) + "_" + (n + 1).ToString();
                                    GetPrivateProfileStringFnc(localsFSWSection, argsKey10, "", pBuffFSWID, pBuffFSWID.Capacity, strPath);
                                    localnFSWFunction = GetPrivateProfileIntFnc(localsFSWSection, argsKey11, 0, strPath);
                                    localsFSWID = pBuffFSWID.ToString();
                                    m_GroupDataList[i].FSWID[j][n] = localsFSWID;
                                    m_GroupDataList[i].FSWFunction[j][n] = localnFSWFunction;
                                }
                            }
                            // There are exactly three options, from VFFunction1 to VFFunction3. A
                            // value above 8 is replaced with 0, so 9 becomes 0 while 8 is kept.
                            // Negative values are not checked and are stored as read.
                            m_GroupDataList[i].FunctionKeyOption = new int[3];
                            for (int j = 0; j <= 2; j++)
                            {
                                string argsKey18 = "VFFunction" + (j + 1).ToString();
                                int nFunctionKeyOption = GetPrivateProfileIntFnc(sGroupName, argsKey18, 0, strPath);
                                if (nFunctionKeyOption > 8)
                                {
                                    nFunctionKeyOption = 0;
                                }
                                m_GroupDataList[i].FunctionKeyOption[j] = nFunctionKeyOption;
                            }
                        }
                        // キー入力機能
                        else if (m_nTaskProcess == 1)
                        {
                            // 制御コード
                            int nControlCode = GetPrivateProfileIntFnc(sGroupName, TASK_KEYEMU_KEY_CONTROLCODE, 0, strPath);
                            // In the key input branch, the control code, data format and date-time
                            // settings are single integers per group, each defaulting to 0. None
                            // of the Excel book fields are assigned in this branch, so those
                            // arrays are never allocated for key input groups.
                            m_GroupDataList[i].ControlCode = nControlCode;
                            // データフォーマット
                            int nDataFormat = GetPrivateProfileIntFnc(sGroupName, TASK_KEYEMU_KEY_DATAFORMAT, 0, strPath);
                            m_GroupDataList[i].DataFormat = nDataFormat;
                            // 日時付加有無
                            int nDateTimeEnable = GetPrivateProfileIntFnc(sGroupName, TASK_KEYEMU_KEY_DATETIMEENABLE, 0, strPath);
                            m_GroupDataList[i].DateTimeEnable = nDateTimeEnable;
                            // 日時形式
                            int nDateTimeType = GetPrivateProfileIntFnc(sGroupName, TASK_KEYEMU_KEY_DATETIMETYPE, 0, strPath);
                            m_GroupDataList[i].DateTimeType = nDateTimeType;
                            // 日時開始マーク
                            int nDataTimeSeparator = GetPrivateProfileIntFnc(sGroupName, TASK_KEYEMU_KEY_DATETIMESEPARATOR, 0, strPath);
                            m_GroupDataList[i].DataTimeSeparator = nDataTimeSeparator;
                            // 計量機等の個数
                            nDeviceCount = GetPrivateProfileIntFnc(sGroupName, "DeviceCount", 0, strPath);
                            // From here on, device loading mirrors the Excel branch, with three
                            // differences: type 99 has no case, no cell addresses are read, and no
                            // DeviceAssign is read. CellAssignStart and CellAssignEnd are still
                            // allocated, but their elements stay null.
                            m_GroupDataList[i].DeviceCount = nDeviceCount;
                            // 新規
                            m_GroupDataList[i].AssignDateTimeDevice = new int[nDeviceCount];
                            m_GroupDataList[i].DeviceType = new int[nDeviceCount];
                            m_GroupDataList[i].DeviceIDCount = new int[nDeviceCount];
                            m_GroupDataList[i].DeviceID = new string[nDeviceCount][];
                            m_GroupDataList[i].TextData = new string[nDeviceCount][];
                            m_GroupDataList[i].CellAssignStart = new string[nDeviceCount];
                            m_GroupDataList[i].CellAssignEnd = new string[nDeviceCount];
                            m_GroupDataList[i].UWaveGroupID = new int[nDeviceCount][];
                            m_GroupDataList[i].UWaveTChannel = new string[nDeviceCount][];
                            m_GroupDataList[i].UWaveTDeviceID = new string[nDeviceCount][];
                            m_GroupDataList[i].UWaveTDriveMode = new int[nDeviceCount][];
                            // Receives the group by ref, after the per-device arrays are allocated
                            // and before any device is read, just as in the Excel branch.
                            CreateMeaseureInfoInstance(ref m_GroupDataList[i], nDeviceCount);
                            for (int j = 0; j <= nDeviceCount - 1; j++)
                            {
                                string argsKey7 = "DeviceIDCount" + (j + 1).ToString();
                                nDeviceIDCount = GetPrivateProfileIntFnc(sGroupName, argsKey7, 0, strPath);
                                m_GroupDataList[i].DeviceIDCount[j] = nDeviceIDCount;
                                string argsKey19 = "AssignDateTimeDevice" + (j + 1).ToString();
                                int nAssignDaeTimeDevice = GetPrivateProfileIntFnc(sGroupName, argsKey19, 0, strPath);
                                if (nAssignDaeTimeDevice == 0)
                                {
                                    m_GroupDataList[i].AssignDateTimeDevice[j] = 0;
                                }
                                else
                                {
                                    m_GroupDataList[i].AssignDateTimeDevice[j] = nAssignDaeTimeDevice;
                                }
                                string argsKey2 = "DeviceType" + (j + 1).ToString();
                                nDeviceType = GetPrivateProfileIntFnc(sGroupName, argsKey2, 0, strPath);
                                m_GroupDataList[i].DeviceType[j] = nDeviceType;
                                // The same device type groups as in the Excel branch, with the
                                // same sizes and fixed UWave values. Only types 10 and 12 read
                                // UWave keys from the file.
                                if (nDeviceType == 0 | nDeviceType == 2 | nDeviceType == 20 | nDeviceType == 22)
                                {
                                    Array.Resize(ref m_GroupDataList[i].DeviceID[j], 1);
                                    Array.Resize(ref m_GroupDataList[i].TextData[j], 1);
                                    string argsKey12 = "DeviceID" + (j + 1) + "_" + 1.ToString();
                                    GetPrivateProfileStringFnc(sGroupName, argsKey12, "", pBuffDeviceID, pBuffDeviceID.Capacity, strPath);
                                    localsDeviceID = pBuffDeviceID.ToString();
                                    m_GroupDataList[i].DeviceID[j][0] = localsDeviceID;
                                    // Uwaveの受信子機以外であるので、固定値を使う
                                    Array.Resize(ref m_GroupDataList[i].UWaveGroupID[j], 1);
                                    Array.Resize(ref m_GroupDataList[i].UWaveTChannel[j], 1);
                                    Array.Resize(ref m_GroupDataList[i].UWaveTDeviceID[j], 1);
                                    Array.Resize(ref m_GroupDataList[i].UWaveTDriveMode[j], 1);
                                    m_GroupDataList[i].UWaveGroupID[j][0] = 0;
                                    m_GroupDataList[i].UWaveTChannel[j][0] = "00";
                                    m_GroupDataList[i].UWaveTDeviceID[j][0] = "";
                                    m_GroupDataList[i].UWaveTDriveMode[j][0] = 0;
                                }
                                else if (nDeviceType == 1 | nDeviceType == 3)
                                {
                                    // A negative DeviceIDCount throws here and flags the group,
                                    // and a count of 0 leaves empty ID and text arrays, as in the
                                    // Excel branch.
                                    Array.Resize(ref m_GroupDataList[i].DeviceID[j], nDeviceIDCount);
                                    Array.Resize(ref m_GroupDataList[i].TextData[j], nDeviceIDCount);
                                    for (int n = 0; n <= nDeviceIDCount - 1; n++)
                                    {
                                        string argsKey13 = "DeviceID" + (j + 1) + "_" + (n + 1).ToString();
                                        GetPrivateProfileStringFnc(sGroupName, argsKey13, "", pBuffDeviceID, pBuffDeviceID.Capacity, strPath);
                                        localsDeviceID = pBuffDeviceID.ToString();
                                        m_GroupDataList[i].DeviceID[j][n] = localsDeviceID;
                                        string argsKey16 = "TextData" + (j + 1) + "_" + (n + 1).ToString();
                                        GetPrivateProfileStringFnc(sGroupName, argsKey16, "", pBuffTextData, pBuffTextData.Capacity, strPath);
                                        localsTextData = pBuffTextData.ToString();
                                        m_GroupDataList[i].TextData[j][n] = localsTextData;
                                    }
                                    // Uwaveの計量機以外であるので、固定値を使う
                                    Array.Resize(ref m_GroupDataList[i].UWaveGroupID[j], 1);
                                    Array.Resize(ref m_GroupDataList[i].UWaveTChannel[j], 1);
                                    Array.Resize(ref m_GroupDataList[i].UWaveTDeviceID[j], 1);
                                    Array.Resize(ref m_GroupDataList[i].UWaveTDriveMode[j], 1);
                                    m_GroupDataList[i].UWaveGroupID[j][0] = 0;
                                    m_GroupDataList[i].UWaveTChannel[j][0] = "00";
                                    m_GroupDataList[i].UWaveTDeviceID[j][0] = "";
                                    m_GroupDataList[i].UWaveTDriveMode[j][0] = 0;
                                }
                                else if (nDeviceType == 10 | nDeviceType == 12)
                                {
                                    // Types 10 and 12 derive the group ID from the single device
                                    // ID and read the channel, device ID and drive mode from keys
                                    // with suffix (j+1)_1.
                                    Array.Resize(ref m_GroupDataList[i].DeviceID[j], 1);
                                    Array.Resize(ref m_GroupDataList[i].TextData[j], 1);
                                    string argsKey12 = "DeviceID" + (j + 1) + "_" + 1.ToString();
                                    GetPrivateProfileStringFnc(sGroupName, argsKey12, "", pBuffDeviceID, pBuffDeviceID.Capacity, strPath);
                                    localsDeviceID = pBuffDeviceID.ToString();
                                    m_GroupDataList[i].DeviceID[j][0] = localsDeviceID;
                                    Array.Resize(ref m_GroupDataList[i].UWaveGroupID[j], 1);
                                    Array.Resize(ref m_GroupDataList[i].UWaveTChannel[j], 1);
                                    Array.Resize(ref m_GroupDataList[i].UWaveTDeviceID[j], 1);
                                    Array.Resize(ref m_GroupDataList[i].UWaveTDriveMode[j], 1);
                                    // グループプロトコルでのグループID
                                    m_GroupDataList[i].UWaveGroupID[j][0] = GetGroupIDFromDeviceID(localsDeviceID);
                                    // デバイスに割り当てる送受信チャンネル
                                    string argsKey14 = "UWaveTChannel" + (j + 1) + "_" + 1.ToString();
                                    GetPrivateProfileStringFnc(sGroupName, argsKey14, "", pBuffUWaveTChannel, pBuffUWaveTChannel.Capacity, strPath);
                                    localsUWaveTChannel = pBuffUWaveTChannel.ToString();
                                    m_GroupDataList[i].UWaveTChannel[j][0] = localsUWaveTChannel;
                                    // UWaveデバイスのデバイスID
                                    string argsKey15 = "UWaveTDeviceID" + (j + 1) + "_" + 1.ToString();
                                    GetPrivateProfileStringFnc(sGroupName, argsKey15, "", pBuffUWaveTDeviceID, pBuffUWaveTDeviceID.Capacity, strPath);
                                    localsUWaveTDeviceID = pBuffUWaveTDeviceID.ToString();
                                    m_GroupDataList[i].UWaveTDeviceID[j][0] = localsUWaveTDeviceID;
                                    // The drive mode, which SaveITPAKConfigFile writes in key input projects too
                                    string argsKey17 = "UWaveTDriveMode" + (j + 1) + "_" + 1.ToString();
                                    GetPrivateProfileStringFnc(sGroupName, argsKey17, "", pBuffUWaveTDriveMode, pBuffUWaveTDriveMode.Capacity, strPath);
                                    string sUWaveTDriveMode = pBuffUWaveTDriveMode.ToString();
                                    // As in the Excel branch, empty text gives 0, while text that
                                    // is not an integer throws from int.Parse and flags the whole
                                    // group.
                                    m_GroupDataList[i].UWaveTDriveMode[j][0] = string.IsNullOrEmpty(sUWaveTDriveMode) ? 0 : int.Parse(sUWaveTDriveMode);
                                }
                                // Called once per device, after the type fields are stored. No
                                // cell address keys are read in this mode before the call.
                                GetPrepareMeaseureInfo(sGroupName, strPath, m_GroupDataList[i], j, nReplaceDsp);
                            }
                            // Key input groups always read exactly one FSW block, from FSWCount1
                            // in the group's FSW section, whatever TaskType holds.
                            nFSWCount = 1;
                            m_GroupDataList[i].FSWCount = new int[nFSWCount];
                            m_GroupDataList[i].FSWID = new string[nFSWCount][];
                            m_GroupDataList[i].FSWFunction = new int[nFSWCount][];
                            localsFSWSection = FSW_INFO + (i + 1).ToString();
                            for (int j = 0; j <= nFSWCount - 1; j++)
                            {
                                string argsKey3 = "FSWCount" + (j + 1).ToString();
                                nFSWIDCount = GetPrivateProfileIntFnc(localsFSWSection, argsKey3, 0, strPath);
                                m_GroupDataList[i].FSWCount[j] = nFSWIDCount;
                                // A negative FSWCount1 throws in Array.Resize and flags the group.
                                // A count of 0 gives empty ID and function arrays.
                                Array.Resize(ref m_GroupDataList[i].FSWID[j], nFSWIDCount);
                                Array.Resize(ref m_GroupDataList[i].FSWFunction[j], nFSWIDCount);
                                for (int n = 0; n <= nFSWIDCount - 1; n++)
                                {
                                    string argsKey10 = "FSWID" + (j + 1) + "_" + (n + 1).ToString();
                                    string argsKey11 = "FSWFunction" + (j + 1) + "_" + (n + 1).ToString();
                                    GetPrivateProfileStringFnc(localsFSWSection, argsKey10, "", pBuffFSWID, pBuffFSWID.Capacity, strPath);
                                    localnFSWFunction = GetPrivateProfileIntFnc(localsFSWSection, argsKey11, 0, strPath);
                                    localsFSWID = pBuffFSWID.ToString();
                                    m_GroupDataList[i].FSWID[j][n] = localsFSWID;
                                    m_GroupDataList[i].FSWFunction[j][n] = localnFSWFunction;
                                }
                            }
                            // Key input groups get a single option fixed at 0, and no VFFunction
                            // keys are read for them.
                            m_GroupDataList[i].FunctionKeyOption = new int[1];
                            m_GroupDataList[i].FunctionKeyOption[0] = 0;
                        }
                    }
                    catch (Exception ex)
                    {
                        // The exception is logged under this method's name, and only this group is
                        // flagged. Fields already assigned for the group keep their values, and
                        // the loop moves on to the next group.
                        Solronix.ComLogger.Log.Exception(strFUNCNAME, ex);
                        // Because State was set to true at the start of the iteration, a group
                        // reads false here only if something in its own loading threw.
                        m_GroupDataList[i].State = false;
                    }
                }

                // Reached even when some groups failed, so a return value of 1 does not mean every
                // group loaded; each group's State tells that apart.
                result = 1;
            }
            catch (Exception ex)
            {
                // Reached when an exception escapes the group loop's handling, such as a negative
                // group count or a failure while reading the common section. Arrays already
                // replaced before the failure keep their new contents.
                Solronix.ComLogger.Log.Exception(strFUNCNAME, ex);
                result = 0;
            }
            finally
            {
                // Runs on success and on failure alike, so the shared encoding flag is true after
                // every call, whatever was detected for this file.
                m_isUTF16LE = true;
            }

            return result;
        }
    }
}

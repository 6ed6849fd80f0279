/*
 * Loads one device's preset and recorder settings from an INI-style project file into GROUP_DATA
 * arrays, and writes the whole project configuration back out through profile-string calls.
 * CreateMeaseureInfoInstance sizes the per-device arrays for a group. GetPrepareMeaseureInfo then
 * fills one device slot of them from a section of an existing file, reading each key through
 * GetPrepareProfileString, whose buffer grows until the value fits. SaveITPAKConfigFile goes the
 * other way: it recreates the file with an "it3" extension, writes the common settings, then one
 * section per group plus an FSW section per group, taking every value from the shared static state
 * of CommonModule. Reading needs the arrays allocated and DeviceType filled first, and saving
 * needs m_GroupDataList and m_GroupNameList kept in step.
 */
using System;
using System.Text;
using Microsoft.VisualBasic.CompilerServices;

namespace itpak
{
    public static partial class CommonModule
    {
        /// <summary>
        /// Allocates the eleven per-device arrays for the preset and recorder fields, each with
        /// nDeviceCount entries, so that GetPrepareMeaseureInfo can fill them by device index.
        /// Arrays already on data, such as DeviceType, are not touched. A count of zero gives empty
        /// arrays and skips the loop. A negative count throws OverflowException at the first
        /// allocation, before any field is assigned.
        /// </summary>
        public static void CreateMeaseureInfoInstance(ref GROUP_DATA data, int nDeviceCount)
        {
            data.PreSetFlg = new bool[nDeviceCount];
            data.PreCommand = new string[nDeviceCount];
            data.PresetVal = new string[nDeviceCount];
            data.KousaUpVal = new string[nDeviceCount];
            data.KousaDnVal = new string[nDeviceCount];
            data.PreSeUnit = new string[nDeviceCount];
            data.ST_Serial = new string[nDeviceCount];
            data.ST_Code = new string[nDeviceCount];
            data.ST_Model = new string[nDeviceCount];
            data.ST_UserMngNo = new string[nDeviceCount];
            // ST_FileNone is the only array given explicit values, and every entry ends up false.
            // The string arrays start with null entries and PreSetFlg starts all false.
            data.ST_FileNone = new bool[nDeviceCount];
            int nCnt = 0;

            for (nCnt = 0; nCnt < nDeviceCount; nCnt++)
            {
                data.ST_FileNone[nCnt] = false;
            }
        }

        /// <summary>
        /// Reads one key into retStr, enlarging the buffer until the whole value fits.
        /// </summary>
        private static int GetPrepareProfileString(string section, string key, ref StringBuilder retStr, string path)
        {
            // retStr.Capacity is passed as the buffer size, so the read is never told the buffer
            // is larger than it is. A new StringBuilder() starts at 16 characters.
            int ret = GetPrivateProfileStringFnc(section, key, "", retStr, retStr.Capacity, path);
            // The loop treats a returned count of Capacity - 1 or more as a value that may have
            // been cut off. With capacity 16 and a 20-character value, a read reporting 15 meets
            // 15 >= 15, so the buffer doubles to 32. The next read reports 20, and 20 < 31 ends
            // the loop. A value exactly Capacity - 1 long also costs one extra read.
            while (ret >= retStr.Capacity - 1)
            {
                // A new, larger builder replaces the old one. Because retStr is passed by ref, the
                // caller ends up holding this builder and the final text.
                retStr = new StringBuilder(retStr.Capacity * 2);
                ret = GetPrivateProfileStringFnc(section, key, "", retStr, retStr.Capacity, path);
            }
            // ret is the count from the last read, the one that fit; the callers here use only the
            // text left in retStr.
            return ret;
        }

        /// <summary>
        /// Reads the preset and recorder settings of the device at index offset, from section
        /// strGroupNameSection of the file at strPath, into data's arrays. Every key is a base name
        /// followed by offset + 1, "_" and 1, so offset 0 reads keys ending in "1_1" and offset 2
        /// keys ending in "3_1". The arrays must already have more than offset entries, and
        /// data.DeviceType[offset] must already hold the type, because it decides whether the
        /// recorder fields are read.
        /// </summary>
        private static void GetPrepareMeaseureInfo(string strGroupNameSection, string strPath, GROUP_DATA data, int offset, int decimalSeparator)
        {
            // Preset設定の有効・無効
            string ReadKey = TASK_KEY_PRE_SETTING + Conversions.ToString(offset + 1) + "_" + Conversions.ToString(1);
            // Each key gets a fresh builder at default capacity, so every read starts from an
            // empty buffer.
            StringBuilder retStr = new StringBuilder();
            int ret = GetPrepareProfileString(strGroupNameSection, ReadKey, ref retStr, strPath);

            // Only the exact text "1" turns the preset on. A missing key reads as the empty
            // default and gives false, as do "0", "true" or " 1".
            data.PreSetFlg[offset] = retStr.ToString().Equals("1") ? true : false;

            // プリセットコマンド
            ReadKey = TASK_KEY_PRE_CMD + Conversions.ToString(offset + 1) + "_" + Conversions.ToString(1);
            retStr = new StringBuilder();
            ret = GetPrepareProfileString(strGroupNameSection, ReadKey, ref retStr, strPath);

            // The command text is stored as read, with no conversion; a missing key gives an empty
            // string.
            data.PreCommand[offset] = retStr.ToString();

            // プリセット値
            // プリセット値上
            // プリセット値下

            var decimalBuff = m_nReplaceDecimalSeparator;
            // The separator setting passed in by the caller replaces the global
            // m_nReplaceDecimalSeparator only around the three numeric reads below. The previous
            // value is held in decimalBuff.
            m_nReplaceDecimalSeparator = decimalSeparator;

            try
            {
                ReadKey = TASK_KEY_PRE_PRESETVAL + Conversions.ToString(offset + 1) + "_" + Conversions.ToString(1);
                retStr = new StringBuilder();
                ret = GetPrepareProfileString(strGroupNameSection, ReadKey, ref retStr, strPath);
                // The raw preset, upper and lower values are each passed through
                // ConvertCulturetToStanDard with their own label string, while the swapped
                // separator setting is in effect.
                data.PresetVal[offset] = itpak.Solronix.CommonModuleHelper.ConvertCulturetToStanDard(retStr.ToString(), "Preset1", null);

                ReadKey = TASK_KEY_PRE_KOUSA_UP_VAL + Conversions.ToString(offset + 1) + "_" + Conversions.ToString(1);
                retStr = new StringBuilder();
                ret = GetPrepareProfileString(strGroupNameSection, ReadKey, ref retStr, strPath);
                data.KousaUpVal[offset] = itpak.Solronix.CommonModuleHelper.ConvertCulturetToStanDard(retStr.ToString(), "KousaP1Up", null);

                ReadKey = TASK_KEY_PRE_KOUSA_DN_VAL + Conversions.ToString(offset + 1) + "_" + Conversions.ToString(1);
                retStr = new StringBuilder();
                ret = GetPrepareProfileString(strGroupNameSection, ReadKey, ref retStr, strPath);
                data.KousaDnVal[offset] = itpak.Solronix.CommonModuleHelper.ConvertCulturetToStanDard(retStr.ToString(), "KousaP1Dn", null);
            }
            finally
            {
                // Runs whether or not a conversion throws, so the global separator is back to its
                // earlier value before any exception leaves this method. The exception itself
                // still propagates to the caller, since there is no catch.
                m_nReplaceDecimalSeparator = decimalBuff;
            }

            //  プリセット値 単位
            ReadKey = TASK_KEY_PRE_UNIT + Conversions.ToString(offset + 1) + "_" + Conversions.ToString(1);
            retStr = new StringBuilder();
            ret = GetPrepareProfileString(strGroupNameSection, ReadKey, ref retStr, strPath);
            // The unit is read outside the try block and stored as plain text.
            data.PreSeUnit[offset] = retStr.ToString();

            // HIOKI SF　記録計レイアウト情報 
            if (data.DeviceType[offset] == 0 | data.DeviceType[offset] == 10 | data.DeviceType[offset] == 20 | data.DeviceType[offset] == 2 | data.DeviceType[offset] == 12 | data.DeviceType[offset] == 22)
            {
                // Serial, code, model and user management number are read only for device types 0,
                // 2, 10, 12, 20 and 22. For any other type these four entries keep what they held,
                // which is null right after CreateMeaseureInfoInstance. The | operator evaluates
                // all six comparisons but gives the same result as ||.
                ReadKey = TASK_KEY_ST_SERIAL + Conversions.ToString(offset + 1) + "_" + Conversions.ToString(1);          // 記録計シリアル番号
                retStr = new StringBuilder();
                ret = GetPrepareProfileString(strGroupNameSection, ReadKey, ref retStr, strPath);
                data.ST_Serial[offset] = retStr.ToString();

                ReadKey = TASK_KEY_ST_CODE + Conversions.ToString(offset + 1) + "_" + Conversions.ToString(1); // 記録計機器コード
                retStr = new StringBuilder();
                ret = GetPrepareProfileString(strGroupNameSection, ReadKey, ref retStr, strPath);
                data.ST_Code[offset] = retStr.ToString();

                ReadKey = TASK_KEY_ST_MODEL + Conversions.ToString(offset + 1) + "_" + Conversions.ToString(1);           // 記録計型名
                retStr = new StringBuilder();
                ret = GetPrepareProfileString(strGroupNameSection, ReadKey, ref retStr, strPath);
                data.ST_Model[offset] = retStr.ToString();

                ReadKey = TASK_KEY_ST_USERMNG + Conversions.ToString(offset + 1) + "_" + Conversions.ToString(1);           // 記録計ユーザ管理NO
                retStr = new StringBuilder();
                ret = GetPrepareProfileString(strGroupNameSection, ReadKey, ref retStr, strPath);
                data.ST_UserMngNo[offset] = retStr.ToString();
            }
        }

        //
        // *****************************************************
        //   ITpak構成情報ファイルを更新する
        // *****************************************************
        //
        public static int SaveITPAKConfigFile(string strPath)
        {
            // Returns 1 when all groups were written without an exception, and 0 when the file
            // could not be created or any later step threw.
            int functionReturnValue = 0;

            functionReturnValue = 0;

            int nGroupCount = 0;
            int nCnt = 0;
            int nLimit = 0;
            string ReadKey = null;
            string WriteData = null;
            string GroupName = null;
            int nLimit2 = 0;
            int nCnt2 = 0;
            {
                // Name passed to the logger so that a logged exception can be traced to this
                // method.
                const string strErrFuncName = "CommonModule.SaveITPAKConfigFile";

                // ファイルパスの保存
                m_strCurProjectName = System.IO.Path.ChangeExtension(strPath, "it3");
                // The path is forced to the "it3" extension and stored as the current project
                // before anything is written, so "line1.txt" becomes "line1.it3".
                // m_strCurProjectName keeps this name even if the save later fails.
                strPath = m_strCurProjectName;

                // Any existing file at that path is deleted first, so no key from an older save
                // survives in the new file.
                if (Microsoft.VisualBasic.FileIO.FileSystem.FileExists(strPath))
                {
                    Microsoft.VisualBasic.FileIO.FileSystem.DeleteFile(strPath);
                }

                // ITpak構成情報ヘッダーファイル作成
                m_isUTF16LE = true;
                // m_isUTF16LE is set before the file is created with its "[Common Info]" header,
                // so it stays true even when creation fails. On failure the method returns 0
                // before the try block and before the file name is shown.
                if (!itpak.Solronix.MultiLangFile.CreateIniUTF16LE(strPath, "[Common Info]"))
                {
                    functionReturnValue = 0;
                    return functionReturnValue;
                }

                // The window shows the new project file name as soon as the header file exists,
                // even if later writes fail.
                FormMain.ViewProjectFileName(strPath);

                // Everything from here is written into the file just created. An exception at any
                // point leaves that file holding only the keys written before it.
                try
                {
                    // プロジェクトコメント
                    WriteData = ("\"" + m_sProjectComment + "\"");
                    // Every value in this method is wrapped in double quotes before writing, so a
                    // comment abc is stored as the quoted text "abc".
                    WritePrivateProfileStringFnc(COMMON_INFO, COMMON_KEY_PROJECTCOMMENT, WriteData, strPath);

                    // 処理方法
                    WriteData = ("\"" + m_nTaskProcess.ToString() + "\"");
                    WritePrivateProfileStringFnc(COMMON_INFO, COMMON_KEY_PROCESS, WriteData, strPath);

                    // 繰り返し計測の有効・無効
                    WriteData = ("\"" + m_nProjectRepeatEnable.ToString() + "\"");
                    WritePrivateProfileStringFnc(COMMON_INFO, COMMON_KEY_REPEATENABLE, WriteData, strPath);

                    // 繰り返し計測の回数
                    WriteData = ("\"" + m_nProjectRepeatCount.ToString() + "\"");
                    WritePrivateProfileStringFnc(COMMON_INFO, COMMON_KEY_REPEATCOUNT, WriteData, strPath);

                    // 繰り返し計測の方向
                    WriteData = ("\"" + m_nProjectRepeatDirection.ToString() + "\"");
                    WritePrivateProfileStringFnc(COMMON_INFO, COMMON_KEY_REPEATDIRECTION, WriteData, strPath);

                    // 繰り返し計測のオフセット
                    WriteData = ("\"" + m_nProjectRepeatOffset.ToString() + "\"");
                    WritePrivateProfileStringFnc(COMMON_INFO, COMMON_KEY_REPEATOFFSET, WriteData, strPath);

                    // データ収集エラー無視設定
                    WriteData = ("\"" + m_nIgnoreDaqError.ToString() + "\"");
                    WritePrivateProfileStringFnc(COMMON_INFO, COMMON_KEY_IGNOREDAQERROR, WriteData, strPath);

                    // 経過時間計測タイマー機能の有効・無効
                    WriteData = ("\"" + m_nElapsedTimerEnable.ToString() + "\"");
                    WritePrivateProfileStringFnc(COMMON_INFO, COMMON_KEY_ELAPSEDTIMERENABLE, WriteData, strPath);

                    // 初期化
                    if (!m_bElapsedTimerOn)
                    {
                        // When m_bElapsedTimerOn is false, the timer settings are reset to a
                        // maximum count of 5 and an interval of 0 h 0 m 5 s 0. These resets change
                        // the shared fields themselves, not only what is written, so later code
                        // sees the defaults too.
                        m_nElapsedTimerMaxCount = 5;
                        m_nTimeIntervalHH = 0;
                        m_nTimeIntervalMM = 0;
                        m_nTimeIntervalSS = 5;
                        m_nTimeIntervalFF = 0;
                    }

                    // 経過時間計測タイマー機能の最大計測回数
                    WriteData = ("\"" + m_nElapsedTimerMaxCount.ToString() + "\"");
                    WritePrivateProfileStringFnc(COMMON_INFO, COMMON_KEY_ELAPSEDTIMERMAXCOUNT, WriteData, strPath);

                    // 経過時間計測タイマー機能の時間間隔(HH)
                    WriteData = ("\"" + m_nTimeIntervalHH.ToString() + "\"");
                    WritePrivateProfileStringFnc(COMMON_INFO, COMMON_KEY_TIMERINTERVAL_HH, WriteData, strPath);

                    // 経過時間計測タイマー機能の時間間隔(MM)
                    WriteData = ("\"" + m_nTimeIntervalMM.ToString() + "\"");
                    WritePrivateProfileStringFnc(COMMON_INFO, COMMON_KEY_TIMERINTERVAL_MM, WriteData, strPath);

                    // 経過時間計測タイマー機能の時間間隔(SS)
                    WriteData = ("\"" + m_nTimeIntervalSS.ToString() + "\"");
                    WritePrivateProfileStringFnc(COMMON_INFO, COMMON_KEY_TIMERINTERVAL_SS, WriteData, strPath);

                    // 経過時間計測タイマー機能の時間間隔(FF)
                    WriteData = ("\"" + m_nTimeIntervalFF.ToString() + "\"");
                    WritePrivateProfileStringFnc(COMMON_INFO, COMMON_KEY_TIMERINTERVAL_FF, WriteData, strPath);

                    // 任意の小数点
                    WriteData = ("\"" + m_nReplaceDecimalSeparator.ToString() + "\"");
                    // Saves the current global separator setting, the same field that
                    // GetPrepareMeaseureInfo swaps temporarily.
                    WritePrivateProfileStringFnc(COMMON_INFO, REPLACEDECIMALSEPALATOR, WriteData, strPath);

                    // グループ数
                    nLimit = m_GroupDataList.Length;
                    // The group count comes from m_GroupDataList.Length, so m_GroupNameList must
                    // have at least that many names or the loop throws at the first missing one.
                    // Zero groups writes the count and no group sections.
                    WriteData = ("\"" + nLimit.ToString() + "\"");
                    WritePrivateProfileStringFnc(COMMON_INFO, COMMON_KEY_GROUPCOUNT, WriteData, strPath);

                    // Groups are numbered from 1 in key names: group index 0 is stored as
                    // GroupName1 in the common section, and its settings go into a section named
                    // by the group name itself.
                    for (nGroupCount = 0; nGroupCount <= nLimit - 1; nGroupCount++)
                    {
                        // グループ名
                        ReadKey = (COMMON_KEY_GROUPNAME + Conversions.ToString(nGroupCount + 1));
                        // The group name is used twice: quoted as a value in the common section,
                        // and unquoted as the section name for the group's own keys. Two groups
                        // with the same name therefore write into one section.
                        WriteData = ("\"" + m_GroupNameList[nGroupCount] + "\"");
                        GroupName = m_GroupNameList[nGroupCount];
                        WritePrivateProfileStringFnc(COMMON_INFO, ReadKey, WriteData, strPath);

                        // タスク種類
                        WriteData = ("\"" + m_GroupDataList[nGroupCount].TaskType.ToString() + "\"");
                        // TaskType is written for every group. The keys after it depend on
                        // m_nTaskProcess, and any value other than 0 or 1 leaves the group with
                        // only this key.
                        WritePrivateProfileStringFnc(GroupName, TASK_KEY_TYPE, WriteData, strPath);

                        // m_nTaskProcess 0 writes the Excel layout, device, FSW and VF keys; the
                        // branch for 1 writes the keyboard emulator, device and FSW keys.
                        if (m_nTaskProcess == 0)
                        {
                            // Excel出力時
                            // Excelのファイル数
                            WriteData = ("\"" + m_GroupDataList[nGroupCount].ExcelCount.ToString() + "\"");
                            // ExcelCount decides how many sets of book, sheet, cell range,
                            // direction and offset follow, keyed 1 to ExcelCount. Each of those
                            // arrays needs at least ExcelCount entries.
                            WritePrivateProfileStringFnc(GroupName, TASK_EXCEL_KEY_EXCELCOUNT, WriteData, strPath);

                            // Excelのブック名/シート名
                            for (nCnt = 0; nCnt <= m_GroupDataList[nGroupCount].ExcelCount - 1; nCnt++)
                            {
                                // Each key name is a base name plus nCnt + 1, so the second Excel
                                // entry (nCnt 1) uses keys ending in 2.
                                string TASK_EXCEL_KEY_BOOKNAME_WITHCONVERSION = TASK_EXCEL_KEY_BOOKNAME + Conversions.ToString(nCnt + 1);
                                string TASK_EXCEL_KEY_SHEETNAME_WITHCONVERSION = TASK_EXCEL_KEY_SHEETNAME + Conversions.ToString(nCnt + 1);
                                string TASK_EXCEL_KEY_CELLRANGE_START_WITHCONVERSION = TASK_EXCEL_KEY_CELLRANGE_START + Conversions.ToString(nCnt + 1);
                                string TASK_EXCEL_KEY_CELLRANGE_END_WITHCONVERSION = TASK_EXCEL_KEY_CELLRANGE_END + Conversions.ToString(nCnt + 1);
                                string TASK_EXCEL_KEY_CELLDIRECTION_WITHCONVERSION = TASK_EXCEL_KEY_CELLDIRECTION + Conversions.ToString(nCnt + 1);
                                string TASK_EXCEL_KEY_CELLOFFSET_WITHCONVERSION = TASK_EXCEL_KEY_CELLOFFSET + Conversions.ToString(nCnt + 1);

                                WriteData = ("\"" + m_GroupDataList[nGroupCount].ExcelBookName[nCnt] + "\"");
                                WritePrivateProfileStringFnc(GroupName, TASK_EXCEL_KEY_BOOKNAME_WITHCONVERSION, WriteData, strPath);

                                WriteData = ("\"" + m_GroupDataList[nGroupCount].ExcelSheetName[nCnt] + "\"");
                                WritePrivateProfileStringFnc(GroupName, TASK_EXCEL_KEY_SHEETNAME_WITHCONVERSION, WriteData, strPath);

                                WriteData = ("\"" + m_GroupDataList[nGroupCount].CellRangeStart[nCnt] + "\"");
                                WritePrivateProfileStringFnc(GroupName, TASK_EXCEL_KEY_CELLRANGE_START_WITHCONVERSION, WriteData, strPath);

                                WriteData = ("\"" + m_GroupDataList[nGroupCount].CellRangeEnd[nCnt] + "\"");
                                WritePrivateProfileStringFnc(GroupName, TASK_EXCEL_KEY_CELLRANGE_END_WITHCONVERSION, WriteData, strPath);

                                WriteData = ("\"" + m_GroupDataList[nGroupCount].CellDirection[nCnt].ToString() + "\"");
                                WritePrivateProfileStringFnc(GroupName, TASK_EXCEL_KEY_CELLDIRECTION_WITHCONVERSION, WriteData, strPath);

                                WriteData = ("\"" + m_GroupDataList[nGroupCount].CellOffset[nCnt].ToString() + "\"");
                                WritePrivateProfileStringFnc(GroupName, TASK_EXCEL_KEY_CELLOFFSET_WITHCONVERSION, WriteData, strPath);
                            }

                            // 機器割付設定
                            WriteData = ("\"" + m_GroupDataList[nGroupCount].DeviceAssign.ToString() + "\"");
                            // DeviceAssign and DeviceCount are group-level keys written once, and
                            // DeviceCount then bounds the device loop below.
                            WritePrivateProfileStringFnc(GroupName, TASK_EXCEL_KEY_DEVICEASSIGN, WriteData, strPath);

                            // 機器割付枠設定Sync
                            WriteData = ("\"" + m_GroupDataList[nGroupCount].DeviceCount.ToString() + "\"");
                            // This key is a literal name rather than a constant; the keyboard
                            // branch writes the same literal.
                            WritePrivateProfileStringFnc(GroupName, "DeviceCount", WriteData, strPath);

                            // 各DeviceIDの数、機器種類、機種名設定、
                            for (nCnt2 = 0; nCnt2 <= m_GroupDataList[nGroupCount].DeviceCount - 1; nCnt2++)
                            {
                                // For device slot nCnt2 the keys end in nCnt2 + 1. DeviceIDCount,
                                // AssignDateTimeDevice and DeviceType are written for every device
                                // before the type-specific keys.
                                ReadKey = "DeviceIDCount" + Conversions.ToString(nCnt2 + 1);
                                WriteData = "\"" + Conversions.ToString(m_GroupDataList[nGroupCount].DeviceIDCount[nCnt2]) + "\"";
                                WritePrivateProfileStringFnc(GroupName, ReadKey, WriteData, strPath);

                                ReadKey = "AssignDateTimeDevice" + Conversions.ToString(nCnt2 + 1);
                                WriteData = "\"" + m_GroupDataList[nGroupCount].AssignDateTimeDevice[nCnt2].ToString() + "\"";
                                WritePrivateProfileStringFnc(GroupName, ReadKey, WriteData, strPath);

                                ReadKey = "DeviceType" + Conversions.ToString(nCnt2 + 1);
                                WriteData = "\"" + Conversions.ToString(m_GroupDataList[nGroupCount].DeviceType[nCnt2]) + "\"";
                                WritePrivateProfileStringFnc(GroupName, ReadKey, WriteData, strPath);

                                // The device type chooses which ID keys follow. Types 0, 2, 20 and
                                // 22 write one DeviceID. Types 1 and 3 write DeviceIDCount pairs
                                // of DeviceID and TextData. Types 10 and 12 write DeviceID plus
                                // the UWaveT channel, device ID and drive mode, and type 99 writes
                                // the same without the drive mode. Any other type writes no ID
                                // keys.
                                if (m_GroupDataList[nGroupCount].DeviceType[nCnt2] == 0 | m_GroupDataList[nGroupCount].DeviceType[nCnt2] == 2)
                                {
                                    // HIOKI SF
                                    ReadKey = "DeviceID" + Conversions.ToString(nCnt2 + 1) + "_" + Conversions.ToString(1);
                                    // Only the first entry of this device's ID array is saved,
                                    // under the suffix "_1".
                                    WriteData = "\"" + m_GroupDataList[nGroupCount].DeviceID[nCnt2][0] + "\"";
                                    WritePrivateProfileStringFnc(GroupName, ReadKey, WriteData, strPath);
                                }
                                else if (m_GroupDataList[nGroupCount].DeviceType[nCnt2] == 1 | m_GroupDataList[nGroupCount].DeviceType[nCnt2] == 3)
                                {
                                    // HIOKI Memory Hilogger
                                    for (nCnt = 0; nCnt <= m_GroupDataList[nGroupCount].DeviceIDCount[nCnt2] - 1; nCnt++)
                                    {
                                        // Keys take a second index here: device 2's third ID
                                        // (nCnt2 1, nCnt 2) is stored as DeviceID2_3 and
                                        // TextData2_3. Both inner arrays need DeviceIDCount
                                        // entries.
                                        ReadKey = "DeviceID" + Conversions.ToString(nCnt2 + 1) + "_" + Conversions.ToString(nCnt + 1);
                                        WriteData = "\"" + m_GroupDataList[nGroupCount].DeviceID[nCnt2][nCnt] + "\"";
                                        WritePrivateProfileStringFnc(GroupName, ReadKey, WriteData, strPath);

                                        ReadKey = "TextData" + Conversions.ToString(nCnt2 + 1) + "_" + Conversions.ToString(nCnt + 1);
                                        WriteData = "\"" + m_GroupDataList[nGroupCount].TextData[nCnt2][nCnt] + "\"";
                                        WritePrivateProfileStringFnc(GroupName, ReadKey, WriteData, strPath);
                                    }
                                }
                                else if (m_GroupDataList[nGroupCount].DeviceType[nCnt2] == 10 | m_GroupDataList[nGroupCount].DeviceType[nCnt2] == 12)
                                {
                                    // 無線LAN
                                    ReadKey = "DeviceID" + Conversions.ToString(nCnt2 + 1) + "_" + Conversions.ToString(1);
                                    WriteData = "\"" + m_GroupDataList[nGroupCount].DeviceID[nCnt2][0] + "\"";
                                    WritePrivateProfileStringFnc(GroupName, ReadKey, WriteData, strPath);
                                    // UWaveT
                                    ReadKey = "UWaveTChannel" + Conversions.ToString(nCnt2 + 1) + "_" + Conversions.ToString(1);
                                    WriteData = "\"" + m_GroupDataList[nGroupCount].UWaveTChannel[nCnt2][0] + "\"";
                                    WritePrivateProfileStringFnc(GroupName, ReadKey, WriteData, strPath);
                                    ReadKey = "UWaveTDeviceID" + Conversions.ToString(nCnt2 + 1) + "_" + Conversions.ToString(1);
                                    WriteData = "\"" + m_GroupDataList[nGroupCount].UWaveTDeviceID[nCnt2][0] + "\"";
                                    WritePrivateProfileStringFnc(GroupName, ReadKey, WriteData, strPath);
                                    ReadKey = "UWaveTDriveMode" + Conversions.ToString(nCnt2 + 1) + "_" + Conversions.ToString(1);
                                    WriteData = "\"" + m_GroupDataList[nGroupCount].UWaveTDriveMode[nCnt2][0] + "\"";
                                    WritePrivateProfileStringFnc(GroupName, ReadKey, WriteData, strPath);

                                }
                                else if (m_GroupDataList[nGroupCount].DeviceType[nCnt2] == 20 | m_GroupDataList[nGroupCount].DeviceType[nCnt2] == 22)
                                {
                                    // USB
                                    ReadKey = "DeviceID" + Conversions.ToString(nCnt2 + 1) + "_" + Conversions.ToString(1);
                                    WriteData = "\"" + m_GroupDataList[nGroupCount].DeviceID[nCnt2][0] + "\"";
                                    WritePrivateProfileStringFnc(GroupName, ReadKey, WriteData, strPath);
                                }
                                else if (m_GroupDataList[nGroupCount].DeviceType[nCnt2] == 99) //UWaveTミックス
                                {
                                    // USB
                                    ReadKey = "DeviceID" + Conversions.ToString(nCnt2 + 1) + "_" + Conversions.ToString(1);
                                    // Type 99 stores the device ID, UWaveT channel and UWaveT
                                    // device ID, but no UWaveTDriveMode key.
                                    WriteData = "\"" + m_GroupDataList[nGroupCount].DeviceID[nCnt2][0] + "\"";
                                    WritePrivateProfileStringFnc(GroupName, ReadKey, WriteData, strPath);
                                    // UWaveT
                                    ReadKey = "UWaveTChannel" + Conversions.ToString(nCnt2 + 1) + "_" + Conversions.ToString(1);
                                    WriteData = "\"" + m_GroupDataList[nGroupCount].UWaveTChannel[nCnt2][0] + "\"";
                                    WritePrivateProfileStringFnc(GroupName, ReadKey, WriteData, strPath);
                                    ReadKey = "UWaveTDeviceID" + Conversions.ToString(nCnt2 + 1) + "_" + Conversions.ToString(1);
                                    WriteData = "\"" + m_GroupDataList[nGroupCount].UWaveTDeviceID[nCnt2][0] + "\"";
                                    WritePrivateProfileStringFnc(GroupName, ReadKey, WriteData, strPath);
                                }

                                // 機器割付枠セルAssign開始～終了
                                string TASK_EXCEL_KEY_DEVICEASSIGNSTART_WITHCONVERSION = TASK_EXCEL_KEY_DEVICEASSIGNSTART + Conversions.ToString(nCnt2 + 1);
                                // The start and end assign cells are written per device, and only
                                // in the Excel branch.
                                string TASK_EXCEL_KEY_DEVICEASSIGNEND_WITHCONVERSION = TASK_EXCEL_KEY_DEVICEASSIGNEND + Conversions.ToString(nCnt2 + 1);
                                WriteData = "\"" + m_GroupDataList[nGroupCount].CellAssignStart[nCnt2] + "\"";
                                WritePrivateProfileStringFnc(GroupName, TASK_EXCEL_KEY_DEVICEASSIGNSTART_WITHCONVERSION, WriteData, strPath);

                                WriteData = "\"" + m_GroupDataList[nGroupCount].CellAssignEnd[nCnt2] + "\"";
                                WritePrivateProfileStringFnc(GroupName, TASK_EXCEL_KEY_DEVICEASSIGNEND_WITHCONVERSION, WriteData, strPath);

                                // After the device's other keys, WritePrepareMeaseureInfo is
                                // called with the same group section, file and device index.
                                WritePrepareMeaseureInfo(GroupName, strPath, m_GroupDataList[nGroupCount], nCnt2);

                            }

                            // FSW情報

                            if (m_GroupDataList[nGroupCount].TaskType == 2)
                            {
                                // When TaskType is 2 the FSW loop covers one FSW set per device,
                                // otherwise a single set. With TaskType 2 and DeviceCount 3 it
                                // writes FSWCount1 to FSWCount3, so FSWCount needs that many
                                // entries.
                                nLimit2 = m_GroupDataList[nGroupCount].DeviceCount;
                            }
                            else
                            {
                                nLimit2 = 1;
                            }
                            // FSW data goes into its own section, FSW_INFO followed by the group's
                            // number from 1, rather than into the group-name section.
                            string ReadKey2 = FSW_INFO + Conversions.ToString(nGroupCount + 1);
                            for (nCnt2 = 0; nCnt2 <= nLimit2 - 1; nCnt2++)
                            {
                                ReadKey = "FSWCount" + Conversions.ToString(nCnt2 + 1);
                                WriteData = "\"" + m_GroupDataList[nGroupCount].FSWCount[nCnt2].ToString() + "\"";
                                WritePrivateProfileStringFnc(ReadKey2, ReadKey, WriteData, strPath);

                                // Each FSW set writes FSWCount pairs of FSWID and FSWFunction,
                                // keyed FSWID1_1, FSWID1_2 and so on. A count of 0 writes only the
                                // FSWCount key.
                                for (nCnt = 0; nCnt <= m_GroupDataList[nGroupCount].FSWCount[nCnt2] - 1; nCnt++)
                                {
                                    ReadKey = "FSWID" + Conversions.ToString(nCnt2 + 1) + "_" + Conversions.ToString(nCnt + 1);
                                    WriteData = "\"" + m_GroupDataList[nGroupCount].FSWID[nCnt2][nCnt].ToString() + "\"";
                                    WritePrivateProfileStringFnc(ReadKey2, ReadKey, WriteData, strPath);

                                    ReadKey = "FSWFunction" + Conversions.ToString(nCnt2 + 1) + "_" + Conversions.ToString(nCnt + 1);
                                    WriteData = "\"" + m_GroupDataList[nGroupCount].FSWFunction[nCnt2][nCnt].ToString() + "\"";
                                    WritePrivateProfileStringFnc(ReadKey2, ReadKey, WriteData, strPath);
                                }
                            }

                            // VFユーティリティ機能割割付設定
                            for (nCnt = 0; nCnt <= 2; nCnt++)
                            {
                                // Exactly three VF function keys, VFFunction1 to VFFunction3, are
                                // written from FunctionKeyOption indexes 0 to 2, so that array
                                // needs at least three entries.
                                ReadKey = "VFFunction" + Conversions.ToString(nCnt + 1);
                                WriteData = "\"" + m_GroupDataList[nGroupCount].FunctionKeyOption[nCnt].ToString() + "\"";
                                WritePrivateProfileStringFnc(GroupName, ReadKey, WriteData, strPath);
                            }
                            // VFユーティリティ機能割割付設定　ここまで
                        }
                        else if (m_nTaskProcess == 1)
                        {
                            // キーボードエミュレーター出力時
                            // 制御文字コード
                            WriteData = ("\"" + m_GroupDataList[nGroupCount].ControlCode.ToString() + "\"");
                            // The keyboard emulator branch writes the control code, data format
                            // and date-time settings as group-level keys before the device count.
                            WritePrivateProfileStringFnc(GroupName, TASK_KEYEMU_KEY_CONTROLCODE, WriteData, strPath);

                            // データ形式
                            WriteData = ("\"" + m_GroupDataList[nGroupCount].DataFormat.ToString() + "\"");
                            WritePrivateProfileStringFnc(GroupName, TASK_KEYEMU_KEY_DATAFORMAT, WriteData, strPath);

                            // 日時データ
                            WriteData = ("\"" + m_GroupDataList[nGroupCount].DateTimeEnable.ToString() + "\"");
                            WritePrivateProfileStringFnc(GroupName, TASK_KEYEMU_KEY_DATETIMEENABLE, WriteData, strPath);

                            // 日時形式
                            WriteData = ("\"" + m_GroupDataList[nGroupCount].DateTimeType.ToString() + "\"");
                            WritePrivateProfileStringFnc(GroupName, TASK_KEYEMU_KEY_DATETIMETYPE, WriteData, strPath);

                            // 日時区切り文字
                            WriteData = ("\"" + m_GroupDataList[nGroupCount].DataTimeSeparator.ToString() + "\"");
                            WritePrivateProfileStringFnc(GroupName, TASK_KEYEMU_KEY_DATETIMESEPARATOR, WriteData, strPath);

                            // 各DeviceIDの数、機器種類、機種名設定、
                            // 機器割付枠設定Sync
                            WriteData = ("\"" + m_GroupDataList[nGroupCount].DeviceCount.ToString() + "\"");
                            WritePrivateProfileStringFnc(GroupName, "DeviceCount", WriteData, strPath);

                            // This device loop matches the Excel one, except that it has no type
                            // 99 branch and writes no assign cell keys. A type 99 device here gets
                            // only its ID count, date-time flag, type and the
                            // WritePrepareMeaseureInfo call.
                            for (nCnt2 = 0; nCnt2 <= m_GroupDataList[nGroupCount].DeviceCount - 1; nCnt2++)
                            {
                                ReadKey = "DeviceIDCount" + Conversions.ToString(nCnt2 + 1);
                                WriteData = "\"" + Conversions.ToString(m_GroupDataList[nGroupCount].DeviceIDCount[nCnt2]) + "\"";
                                WritePrivateProfileStringFnc(GroupName, ReadKey, WriteData, strPath);

                                ReadKey = "AssignDateTimeDevice" + Conversions.ToString(nCnt2 + 1);
                                WriteData = "\"" + m_GroupDataList[nGroupCount].AssignDateTimeDevice[nCnt2].ToString() + "\"";
                                WritePrivateProfileStringFnc(GroupName, ReadKey, WriteData, strPath);

                                ReadKey = "DeviceType" + Conversions.ToString(nCnt2 + 1);
                                WriteData = "\"" + Conversions.ToString(m_GroupDataList[nGroupCount].DeviceType[nCnt2]) + "\"";
                                WritePrivateProfileStringFnc(GroupName, ReadKey, WriteData, strPath);

                                if (m_GroupDataList[nGroupCount].DeviceType[nCnt2] == 0 | m_GroupDataList[nGroupCount].DeviceType[nCnt2] == 2)
                                {
                                    // HIOKI SF
                                    ReadKey = "DeviceID" + Conversions.ToString(nCnt2 + 1) + "_" + Conversions.ToString(1);
                                    WriteData = "\"" + m_GroupDataList[nGroupCount].DeviceID[nCnt2][0].ToString() + "\"";
                                    WritePrivateProfileStringFnc(GroupName, ReadKey, WriteData, strPath);
                                }
                                else if (m_GroupDataList[nGroupCount].DeviceType[nCnt2] == 1 | m_GroupDataList[nGroupCount].DeviceType[nCnt2] == 3)
                                {
                                    // HIOKI Memory Hilogger
                                    for (nCnt = 0; nCnt <= m_GroupDataList[nGroupCount].DeviceIDCount[nCnt2] - 1; nCnt++)
                                    {
                                        ReadKey = "DeviceID" + Conversions.ToString(nCnt2 + 1) + "_" + Conversions.ToString(nCnt + 1);
                                        WriteData = "\"" + m_GroupDataList[nGroupCount].DeviceID[nCnt2][nCnt].ToString() + "\"";
                                        WritePrivateProfileStringFnc(GroupName, ReadKey, WriteData, strPath);

                                        ReadKey = "TextData" + Conversions.ToString(nCnt2 + 1) + "_" + Conversions.ToString(nCnt + 1);
                                        WriteData = "\"" + m_GroupDataList[nGroupCount].TextData[nCnt2][nCnt].ToString() + "\"";
                                        WritePrivateProfileStringFnc(GroupName, ReadKey, WriteData, strPath);
                                    }
                                }
                                else if (m_GroupDataList[nGroupCount].DeviceType[nCnt2] == 10 | m_GroupDataList[nGroupCount].DeviceType[nCnt2] == 12)
                                {
                                    // 無線LAN
                                    ReadKey = "DeviceID" + Conversions.ToString(nCnt2 + 1) + "_" + Conversions.ToString(1);
                                    WriteData = "\"" + m_GroupDataList[nGroupCount].DeviceID[nCnt2][0].ToString() + "\"";
                                    WritePrivateProfileStringFnc(GroupName, ReadKey, WriteData, strPath);
                                    // UWaveT
                                    ReadKey = "UWaveTChannel" + Conversions.ToString(nCnt2 + 1) + "_" + Conversions.ToString(1);
                                    WriteData = "\"" + m_GroupDataList[nGroupCount].UWaveTChannel[nCnt2][0].ToString() + "\"";
                                    WritePrivateProfileStringFnc(GroupName, ReadKey, WriteData, strPath);
                                    ReadKey = "UWaveTDeviceID" + Conversions.ToString(nCnt2 + 1) + "_" + Conversions.ToString(1);
                                    WriteData = "\"" + m_GroupDataList[nGroupCount].UWaveTDeviceID[nCnt2][0].ToString() + "\"";
                                    WritePrivateProfileStringFnc(GroupName, ReadKey, WriteData, strPath);
                                    ReadKey = "UWaveTDriveMode" + Conversions.ToString(nCnt2 + 1) + "_" + Conversions.ToString(1);
                                    WriteData = "\"" + m_GroupDataList[nGroupCount].UWaveTDriveMode[nCnt2][0].ToString() + "\"";
                                    WritePrivateProfileStringFnc(GroupName, ReadKey, WriteData, strPath);
                                }
                                else if (m_GroupDataList[nGroupCount].DeviceType[nCnt2] == 20 | m_GroupDataList[nGroupCount].DeviceType[nCnt2] == 22)
                                {
                                    // USB
                                    ReadKey = "DeviceID" + Conversions.ToString(nCnt2 + 1) + "_" + Conversions.ToString(1);
                                    WriteData = "\"" + m_GroupDataList[nGroupCount].DeviceID[nCnt2][0].ToString() + "\"";
                                    WritePrivateProfileStringFnc(GroupName, ReadKey, WriteData, strPath);
                                }

                                WritePrepareMeaseureInfo(GroupName, strPath, m_GroupDataList[nGroupCount], nCnt2);

                            }

                            // This branch writes a single FSW set whatever TaskType is, keyed
                            // FSWCount1 and FSWID1_n.
                            nLimit2 = 1;

                            string ReadKey2 = FSW_INFO + Conversions.ToString(nGroupCount + 1);
                            for (nCnt2 = 0; nCnt2 <= nLimit2 - 1; nCnt2++)
                            {
                                ReadKey = "FSWCount" + Conversions.ToString(nCnt2 + 1);
                                WriteData = "\"" + m_GroupDataList[nGroupCount].FSWCount[nCnt2].ToString() + "\"";
                                WritePrivateProfileStringFnc(ReadKey2, ReadKey, WriteData, strPath);

                                for (nCnt = 0; nCnt <= m_GroupDataList[nGroupCount].FSWCount[nCnt2] - 1; nCnt++)
                                {
                                    ReadKey = "FSWID" + Conversions.ToString(nCnt2 + 1) + "_" + Conversions.ToString(nCnt + 1);
                                    WriteData = "\"" + m_GroupDataList[nGroupCount].FSWID[nCnt2][nCnt].ToString() + "\"";
                                    WritePrivateProfileStringFnc(ReadKey2, ReadKey, WriteData, strPath);

                                    ReadKey = "FSWFunction" + Conversions.ToString(nCnt2 + 1) + "_" + Conversions.ToString(nCnt + 1);
                                    WriteData = "\"" + m_GroupDataList[nGroupCount].FSWFunction[nCnt2][nCnt].ToString() + "\"";
                                    WritePrivateProfileStringFnc(ReadKey2, ReadKey, WriteData, strPath);
                                }
                            }
                        }
                    }

                    // Reached only when every group has been written without an exception.
                    functionReturnValue = 1;
                }
                catch (Exception ex)
                {
                    // Any exception from the writes is logged with this method's name and turned
                    // into a return of 0 instead of reaching the caller. The partly written file
                    // is left on disk.
                    itpak.Solronix.ComLogger.Log.Exception(strErrFuncName, ex);
                    functionReturnValue = 0;
                }
                return functionReturnValue;
            }

        }

    }
}

/*
 * Works out which two-way measuring devices belong to the current task and runs each device's
 * pre-set command (ZeroSet, Preset or PeakReset) on its own thread. The device list comes from the
 * shared CommonModule group tables, read either from Excel cell settings or from key-emulation
 * links. Results are sorted into OK and NG lists, and each success is written to a measure log.
 * Static helpers check connected devices against the serial number, product code, model and unit
 * stored per device, read device output information in parallel, and group Excel measurement
 * values through KMeans before writing them back. Init must supply the ComExcel instance before
 * AutoSortExcelMesureData runs.
 */
using itpak.SetApl_Module;
using itpak.SetApl_WPF;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading.Tasks;

namespace itpak.Solronix
{
    /// <summary>
    /// Instances are used in two ways: the six-argument constructor fills one per device so that
    /// ExecutePreSet can run on a pool thread, and a parameterless instance serves only to call
    /// GetExecutePreSetErr.
    /// </summary>
    public class FormGuidanceHelper
    {
        //20151020 Mod Excel一括出力対応
        static private Solronix.ComExcel m_comExcel;

        //デバイス操作用
        string m_logfileName;
        /// <summary>
        /// These fields are set only by the six-argument constructor and read only by
        /// ExecutePreSet, so each background task works on its own copy of the device's settings.
        /// </summary>
        string m_devId;
        string m_cmdName;
        MeasureLog.OPE_TYPE m_opeType;
        PrepaeSetInfo m_setInfo;
        bool m_conChgFlg;

        /// <summary>
        /// Leaves every field at its default; ExecuteConfirmPrepaeSetMulti uses such an instance
        /// only for GetExecutePreSetErr, which reads no fields.
        /// </summary>
        public FormGuidanceHelper() { }
        public FormGuidanceHelper(string logfileName, string devId, string cmdName, MeasureLog.OPE_TYPE opeType, PrepaeSetInfo setInfo, bool conChgFlg)
        {
            m_logfileName = logfileName;
            m_devId = devId;
            m_cmdName = cmdName;
            m_opeType = opeType;
            m_setInfo = setInfo;
            m_conChgFlg = conChgFlg;
        }
        /// <summary>
        /// 初期処理 
        /// </summary>
        /// <param name="comExce"></param>
        public static void Init(ComExcel comExce)
        {
            // Stores the reference as given; a later call replaces it for all users of the class.
            m_comExcel = comExce;
        }

        /// <summary>
        /// データ取込ダイアログ表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="nTaskIndex"></param>
        /// <returns></returns>
        public int DispExecutePrepaeSetDialog(object sender, int nTaskIndex)
        {
            // Returns 1 only if all four conditions hold: the group at nTaskIndex has TaskType 1,
            // m_nElapsedTimerEnable is 1, at least one device in the current task has PreSetFlg
            // set, and the user's answer is 1. Note that nTaskIndex is used here as a zero-based
            // index, while the device list comes from m_nCurGroupID through GetCurrentTaskInfo.
            if (CommonModule.m_GroupDataList[nTaskIndex].TaskType != 1)
            {
                return 0;
            }
            if (CommonModule.m_nElapsedTimerEnable != 1)
            {
                return 0;
            }
            // An offset of 0 reads each device at its current TargetIndex without stepping
            // forward.
            TwoWayTaskDeviceInfo tInfo = GetCurrentTaskInfo(0);
            bool preSetFlg = false;
            foreach (PrepaeSetInfo info in tInfo.PrepareSetList)
            {
                if (info.PreSetFlg)
                {
                    preSetFlg = true;
                    break;
                }
            }
            if (!preSetFlg)
            {
                return 0;
            }
            // Style 13 is passed through to DisplayQuestion; any result other than 1 counts as
            // declining and yields 0.
            if (CommonModule.DisplayQuestion(sender, ResourceModule.gConfirmPreSetMes, ResourceModule.gCaption2, 13) == 1)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// データ取込ダイアログ OKリトス 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="nTaskIndex"></param>
        /// <param name="okList"></param>
        /// <param name="ngList"></param>
        /// <returns></returns>
        public int ExecuteConfirmPrepaeSetMulti(object sender, int nTaskIndex, List<USB_ST_DATA> okList, List<USB_ST_DATA> ngList, bool conChgFlg)
        {
            string traceLogHead = "FormGuidanceHelper.ExecuteConfirmPrepaeSetMulti";
            // DevList, ExcelOrTaskNameList and PrepareSetList are read with the same index i, so
            // they are treated as parallel lists describing one device per position.
            TwoWayTaskDeviceInfo tInfo = GetCurrentTaskInfo(0);
            string devId;
            string logFileName;
            PrepaeSetInfo setInfo;
            USB_ST_DATA usbST = null;

            // Declared outside the loop, so a device whose PreCommand is not "0", "1" or "2"
            // reuses the name and type left by the previous device, or an empty name with ZEROSET
            // if it is the first.
            string cmdName = String.Empty;
            var opeType = MeasureLog.OPE_TYPE.ZEROSET;

            var taskList = new List<Task<int>>();
            var taskIndex = new List<int>();
            // Advanced once per device: skipped devices advance it during launch and launched
            // devices advance it when their task finishes. For example, with three devices and the
            // first one skipped, the bar receives 1, then 2 and 3 as the two tasks complete.
            var progreeValue = 1;

            WinProgressBarModel progressModel = ComFactory.WinProgressBarModel;

            int loopMax;
            // Holds the command name per device index so the error lookup after completion uses
            // the right command; slots for skipped devices stay null.
            var cmdNames = new string[tInfo.DevList.Count];
            for (int i = 0; i < tInfo.DevList.Count; i++)
            {
                devId = tInfo.DevList[i];
                logFileName = tInfo.ExcelOrTaskNameList[i];
                setInfo = tInfo.PrepareSetList[i];
                usbST = CommonModuleHelper.GetUsbSTData(setInfo.StrComPort);
                if (!setInfo.PreSetFlg)
                {
                    // データ取込しない デバイスはスキップ
                    progressModel.ProgressUpdate(progreeValue++);
                    continue;
                }
                if (setInfo.PreCommand.Equals("0"))
                {
                    cmdName = "ZeroSet";
                    opeType = MeasureLog.OPE_TYPE.ZEROSET;
                }
                else if (setInfo.PreCommand.Equals("1"))
                {
                    cmdName = "Preset";
                    opeType = MeasureLog.OPE_TYPE.PRESET;
                }
                else if (setInfo.PreCommand.Equals("2"))
                {
                    cmdName = "PeakReset";
                    opeType = MeasureLog.OPE_TYPE.PEEKRESET;
                }

                // A separate helper per device, created inside the loop, gives each lambda its own
                // captured instance; sharing one would let later iterations overwrite the fields
                // before earlier tasks read them.
                var helperSet = new FormGuidanceHelper(logFileName, devId, cmdName, opeType, setInfo, conChgFlg);
                cmdNames[i] = cmdName;
                var task = Task.Run(() =>
                {
                    return helperSet.ExecutePreSet();
                });
                taskList.Add(task);
                // taskIndex is kept in step with taskList, so position n in the task list maps
                // back to device index taskIndex[n].
                taskIndex.Add(i);
            }

            // Taken before the loop because both lists shrink by one on each pass.
            loopMax = taskList.Count;
            var comPortMan = new ComPortManage();
            var cons = new FormGuidanceHelper();
            var ret = 0;

            int tempRet = 0;
            for (int loopCnt = 0; loopCnt < loopMax; loopCnt++)
            {
                var taskArray = taskList.ToArray();
                // Processes tasks in the order they complete. Example: tasks for devices [0, 2,
                // 3]; if device 2 finishes first, WaitAny returns 1, tIndex becomes 2, and after
                // the removals the lists are [devices 0, 3].
                int index = Task.WaitAny(taskArray);
                int tIndex = taskIndex[index];

                setInfo = tInfo.PrepareSetList[tIndex];
                usbST = CommonModuleHelper.GetUsbSTData(setInfo.StrComPort);
                // If ExecutePreSet threw, Result rethrows as an AggregateException, which is not
                // caught in this method.
                tempRet = taskList[index].Result;

                // 999 marks a device that is not on a two-way port; it is added to neither list
                // but still advances the progress bar.
                if (tempRet != 999)
                {
                    // A log-write failure makes the whole method return -125, even if later
                    // devices succeed; that device is also added to neither list.
                    if (tempRet == -125)
                    {
                        // ログ保存失敗 ロックする
                        ret = -125;
                    }
                    else if (tempRet == 0)
                    {
                        // 正常
                        okList.Add(usbST);
                    }
                    else
                    {
                        // 異常
                        usbST.ErrCode = cons.GetExecutePreSetErr(setInfo.StrComPort, cmdNames[tIndex]);
                        ngList.Add(usbST);
                    }
                }
                progressModel.ProgressUpdate(progreeValue++);
                ComLogger.Log.Debug(traceLogHead, string.Format("{0} = Result = {1}", setInfo.StrComPort, taskList[index].Result));

                // 削除
                taskList.RemoveAt(index);
                // Removing the finished entry from both lists keeps them aligned and stops WaitAny
                // from returning the same completed task again.
                taskIndex.RemoveAt(index);
            }

            // Returns either 0 or -125; per-device failures are reported only through ngList.
            return ret;
        }

        /// <summary>
        /// 先行記録
        /// </summary>
        /// <returns></returns>
        public int ExecutePreSet()
        {
            // Return codes: 0 means the command succeeded and was logged, -125 means it succeeded
            // but the log write failed, 999 means the device was skipped, and any other value
            // comes from KikiSetter.
            string traceLogHead = "FormGuidanceHelper.ExecutePreSet";
            int ret = 0;

            var kikiSetter = new KikiSetter(null, m_devId, m_cmdName, 0);

            // Only devices on a two-way COM port are commanded; all others return 999 without
            // contacting the device.
            if (CommonModuleHelper.IsTwoWayComPortFromDevId(m_devId))
            {
                if (m_cmdName.Equals("Preset"))
                {
                    // Preset goes through item key "Preset1" together with the stored preset
                    // settings; GetExecutePreSetErr uses the same key for its error lookup.
                    ret = kikiSetter.SetAplDateOutputPrram(m_devId, m_cmdName, "Preset1", m_setInfo);
                    ComLogger.Log.Info(traceLogHead, string.Format("★{0} --> {1} {2}{3}", m_devId, m_cmdName, m_setInfo.PresetVal, m_setInfo.PreSeUnit));
                }
                else
                {
                    ret = kikiSetter.SetApl();
                    ComLogger.Log.Info(traceLogHead, string.Format("★{0} --> {1}", m_devId, m_cmdName));
                }
                // The log entry is written only after the command succeeds; if the write fails,
                // the success code becomes -125.
                if (ret == 0)
                {
                    // ログ記録
                    if (!MeasureLog.Write(m_logfileName, DateTime.Now, string.Empty, string.Empty, m_opeType, m_setInfo.StrComPort))
                    {
                        //-125をリターン
                        ret = -125;
                    }
                }
                // The connection mode switch runs whenever the flag is set, whether or not the
                // command or the log write succeeded; the parameter must be set before
                // SetDataConnectMode is called.
                if (m_conChgFlg)
                {
                    // 接続モード切り替え
                    kikiSetter.SetDataConnectModeParam(1, m_setInfo.StrComPort);
                    kikiSetter.SetDataConnectMode();
                }
            }
            else
            {
                ComLogger.Log.Debug(traceLogHead, "Skip " + m_cmdName + " = " + m_devId);
                ret = 999;
            }

            return ret;
        }

        /// <summary>
        /// エラー取得
        /// </summary>
        /// <param name="comPort"></param>
        /// <param name="cmdName"></param>
        /// <returns></returns>
        public string GetExecutePreSetErr(string comPort, string cmdName)
        {
            // Looks up the command group for the COM port and reads ValError from its item;
            // "Preset" maps to "Preset1" to match ExecutePreSet.
            var cPortMan = new ComPortManage();
            var grp = cPortMan.GetKikiGroup(comPort);
            var item = grp.GetGroupKey(cmdName);
            itpak.SetApl_Module.KikiItem kItem;
            if (cmdName.Equals("Preset"))
            {
                kItem = grp.GetKikiItemKey("Preset1");
            }
            else
            {
                kItem = grp.GetKikiItemKey(cmdName);
            }
            return kItem.ValError;
        }

        /// <summary>
        /// プリセット情報取得
        /// </summary>
        /// <param name="strComPort"></param>
        /// <returns></returns>
        public static PrepaeSetInfo GetCurPrepaeSetInfo(string strComPort)
        {
            // Returns the first current-task entry whose COM port matches exactly by string
            // equality, or null if none matches.
            PrepaeSetInfo getInfo = null;

            var tInfo = GetCurrentTaskInfo(0);
            foreach (PrepaeSetInfo info in tInfo.PrepareSetList)
            {
                if (info.StrComPort.Equals(strComPort))
                {
                    getInfo = info;
                    break;
                }
            }
            return getInfo;
        }

        /// <summary>
        /// カレントタスク情報取得
        /// </summary>
        /// <param name="curIndexOffset"></param>
        /// <returns></returns>
        public static TwoWayTaskDeviceInfo GetCurrentTaskInfo(int curIndexOffset)
        {
            TwoWayTaskDeviceInfo twList;

            // Group IDs are one-based, so they are converted with taskIndex - 1 below; when
            // m_nCurGroupID is 0 or less, group 1 is used.
            int taskIndex = 1;
            if (CommonModule.m_nCurGroupID > 0)
            {
                // カレントタスクを取得する
                taskIndex = CommonModule.m_nCurGroupID;
            }
            // A value of 0 selects the Excel path; any other value selects key emulation.
            if (CommonModule.m_nTaskProcess == 0)
            {                // EXCEL
                twList = GetExcelCurrentTaskDeviceList(taskIndex, curIndexOffset);
                // TaskType 2 takes the de-duplicated name list of every group. Other types give
                // each device the same name, built from this group's first Excel book. For
                // example, task "A" with book "C:\d\b.xls" gives "C:\d\A_b.xls" when
                // FormGuidanceMode is 0.
                if (CommonModule.m_GroupDataList[taskIndex - 1].TaskType == 2)
                {
                    twList.ExcelOrTaskNameList = GetCurTaskExcelNameList();
                }
                else
                {
                    var excelTask = CommonModule.m_GroupDataList[taskIndex - 1].ExcelBookName[0];
                    var taskName = CommonModule.m_GroupNameList[taskIndex - 1];
                    var newExcelOrTaskNameList = new List<string>();
                    for (int i = 0; i < twList.DevList.Count; i++)
                    {
                        // [TaskName]_[ExcelBookName] 作成
                        newExcelOrTaskNameList.Add(AddTaskName(taskName, excelTask));
                    }
                    twList.ExcelOrTaskNameList = newExcelOrTaskNameList;
                }
            }
            else
            {
                // キーエミュレーション
                twList = GetKeyEmuCurrentTaskDeviceList(taskIndex, curIndexOffset);
                var newKayEmuTaskNameList = new List<string>();
                for (int i = 0; i < twList.DevList.Count; i++)
                {
                    // Under key emulation, every device logs under the current project name.
                    newKayEmuTaskNameList.Add(CommonModule.m_strCurProjectName);
                }
                twList.ExcelOrTaskNameList = newKayEmuTaskNameList;
            }
            return twList;
        }

        /// <summary>
        /// [Excel]カレントタスクのデバイスリストを取得する
        /// </summary>
        /// <param name="taskIndex"></param>
        /// <returns></returns>
        private static TwoWayTaskDeviceInfo GetExcelCurrentTaskDeviceList(int taskIndex, int curIndexOffset)
        {
            var srcList = new TwoWayTaskDeviceInfo();

            // 取り込むデバイスが存在するかチェックする
            if (CommonModule.m_GroupDataList[taskIndex - 1].ExcelCellAddressBuf == null)
            {
                return srcList;
            }

            int excelCount = CommonModule.m_GroupDataList[taskIndex - 1].ExcelCellAddressBuf.Length;
            // Scans each Excel entry k of the group and skips those whose DeviceType is 99.
            for (int k = 0; k <= excelCount - 1; k++)
            {
                if (CommonModule.m_GroupDataList[taskIndex - 1].DeviceType[k] == 99)
                {
                    continue;
                }
                int tgtBufCnt = CommonModule.m_GroupDataList[taskIndex - 1].ExcelCellAddressBuf[k].Length;
                // The offset steps forward from the stored target index. Example: a buffer of
                // length 5, TargetIndex 4 and offset 1 give idx 5; since 6 > 5, the entry is
                // skipped.
                int idx = CommonModule.m_GroupDataList[taskIndex - 1].TargetIndex[k] + curIndexOffset;
                if (idx + 1 > tgtBufCnt)
                {
                    // 取り込まない
                    continue;
                }
                // Types 0, 10 and 20, and types 2, 22, 3 and 12, are both added when the first COM
                // port is set; cells of any other type are not added.
                if (CommonModule.m_GroupDataList[taskIndex - 1].ExcelCellAddressBuf[k][idx].DeviceType == 0 ||
                    CommonModule.m_GroupDataList[taskIndex - 1].ExcelCellAddressBuf[k][idx].DeviceType == 10 ||
                    CommonModule.m_GroupDataList[taskIndex - 1].ExcelCellAddressBuf[k][idx].DeviceType == 20)
                {
                    // ALLセット
                    if (!string.IsNullOrEmpty(CommonModule.m_GroupDataList[taskIndex - 1].ExcelCellAddressBuf[k][idx].COMPort[0]))
                    {
                        AddPrepaeSetInfoForExcel(ref CommonModule.m_GroupDataList[taskIndex - 1].ExcelCellAddressBuf[k][idx], srcList);
                    }
                }
                else if (CommonModule.m_GroupDataList[taskIndex - 1].ExcelCellAddressBuf[k][idx].DeviceType == 2 ||
                    CommonModule.m_GroupDataList[taskIndex - 1].ExcelCellAddressBuf[k][idx].DeviceType == 22 ||
                    CommonModule.m_GroupDataList[taskIndex - 1].ExcelCellAddressBuf[k][idx].DeviceType == 3 ||
                    CommonModule.m_GroupDataList[taskIndex - 1].ExcelCellAddressBuf[k][idx].DeviceType == 12)
                {
                    // COMポートが存在しない場合は対象外
                    if (!string.IsNullOrEmpty(CommonModule.m_GroupDataList[taskIndex - 1].ExcelCellAddressBuf[k][idx].COMPort[0]))
                    {
                        // 先行記録があり　COMポート
                        AddPrepaeSetInfoForExcel(ref CommonModule.m_GroupDataList[taskIndex - 1].ExcelCellAddressBuf[k][idx], srcList);
                    }
                }
            }

            return srcList;
        }

        /// <summary>
        /// プリセット情報リストの追加 (Excel)
        /// </summary>
        /// <param name="src"></param>
        /// <param name="dest"></param>
        private static void AddPrepaeSetInfoForExcel(ref CommonModule.EXCEL_CELLINFO src, TwoWayTaskDeviceInfo dest)
        {
            // Only the first device ID and first COM port of the cell are used. DevList and
            // PrepareSetList are appended together so they keep the same index.
            string devId = src.DeviceID[0];
            dest.DevList.Add(devId);

            var pre = new PrepaeSetInfo();
            pre.StrComPort = src.COMPort[0];
            pre.PreSetFlg = src.PreSetFlg;
            pre.PreCommand = src.PreCommand;
            pre.PresetVal = src.PresetVal;
            pre.KousaUpVal = src.KousaUpVal;
            pre.KousaDnVal = src.KousaDnVal;
            pre.PreSeUnit = src.PreSeUnit;

            dest.PrepareSetList.Add(pre);
        }

        /// <summary>
        /// [KeyEmu]カレントタスクのデバイスリストを取得
        /// </summary>
        /// <param name="taskIndex"></param>
        /// <returns></returns>
        private static TwoWayTaskDeviceInfo GetKeyEmuCurrentTaskDeviceList(int taskIndex, int curIndexOffset)
        {
            var srcList = new TwoWayTaskDeviceInfo();
            int idxCnt = 0;
            int startIdx = 0;
            // TaskType 0 reads one link at TargetIndex[0] plus the offset. All other types read
            // every entry of KeyEmuLinkBuf[0] from index 0 and ignore the offset.
            int taskType = CommonModule.m_GroupDataList[taskIndex - 1].TaskType;

            if (taskType == 0)
            {
                if (CommonModule.m_GroupDataList[taskIndex - 1].TargetIndex == null)
                {
                    return srcList;
                }
                startIdx = CommonModule.m_GroupDataList[taskIndex - 1].TargetIndex[0] + curIndexOffset;
                idxCnt = 1;
            }
            else if (taskType == 1)
            {
                       startIdx = 0;
                       if (CommonModule.m_GroupDataList[taskIndex - 1].KeyEmuLinkBuf == null)
                       {
                           return srcList;
                       }
                       idxCnt = CommonModule.m_GroupDataList[taskIndex - 1].KeyEmuLinkBuf[0].Length;
            }
            else
            {
                       startIdx = 0;
                       if (CommonModule.m_GroupDataList[taskIndex - 1].KeyEmuLinkBuf == null)
                       {
                           return srcList;
                       }
                       idxCnt = CommonModule.m_GroupDataList[taskIndex - 1].KeyEmuLinkBuf[0].Length;
            }

            for (int k = 0; k < idxCnt; k++)
            {
                // Only types 0, 10 and 20 qualify here, which is a narrower set than the Excel
                // path accepts.
                if (CommonModule.m_GroupDataList[taskIndex - 1].KeyEmuLinkBuf[0][startIdx].DeviceType == 0 ||
                    CommonModule.m_GroupDataList[taskIndex - 1].KeyEmuLinkBuf[0][startIdx].DeviceType == 10 ||
                    CommonModule.m_GroupDataList[taskIndex - 1].KeyEmuLinkBuf[0][startIdx].DeviceType == 20)
                {
                    // ALLセット
                    if (!string.IsNullOrEmpty(CommonModule.m_GroupDataList[taskIndex - 1].KeyEmuLinkBuf[0][startIdx].COMPort[0]))
                    {
                        AddPrepaeSetInfoForKeyEmu(ref CommonModule.m_GroupDataList[taskIndex - 1].KeyEmuLinkBuf[0][startIdx], srcList);
                    }
                }
                // startIdx moves forward on every pass, whether or not the entry is added.
                startIdx++;
            }
            return srcList;
        }

        /// <summary>
        /// プリセット情報リストの追加 (KeyEmu)
        /// </summary>
        /// <param name="src"></param>
        /// <param name="dest"></param>
        private static void AddPrepaeSetInfoForKeyEmu(ref CommonModule.KEYEMU_INFO src, TwoWayTaskDeviceInfo dest)
        {
            // Mirrors AddPrepaeSetInfoForExcel for key-emulation links, keeping DevList and
            // PrepareSetList parallel.
            string devId = src.DeviceID[0];
            dest.DevList.Add(devId);

            var pre = new PrepaeSetInfo();
            pre.StrComPort = src.COMPort[0];
            pre.PreSetFlg = src.PreSetFlg;
            pre.PreCommand = src.PreCommand;
            pre.PresetVal = src.PresetVal;
            pre.KousaUpVal = src.KousaUpVal;
            pre.KousaDnVal = src.KousaDnVal;
            pre.PreSeUnit = src.PreSeUnit;
            dest.PrepareSetList.Add(pre);
        }

        /// <summary>
        /// [Excel]グループ内のExcel情報を取得
        /// </summary>
        /// <returns></returns>
        public static List<string> GetCurTaskExcelNameList()
        {
            // Walks every group and every Excel book in it. The dictionary serves only as a
            // seen-set, so the first occurrence of each name is kept in order of discovery; for
            // example, two groups both named "A" with the same book give a single entry.
            var exceInfolList = new List<string>();

            var distList = new Dictionary<string, int>();

            for (int i = 0; i <= CommonModule.m_GroupDataList.Length - 1; i++)
            {
                for (int j = 0; j <= CommonModule.m_GroupDataList[i].ExcelCount - 1; j++)
                {
                    var excelBookName = CommonModule.m_GroupDataList[i].ExcelBookName[j];
                    var excelTaskName = AddTaskName(CommonModule.m_GroupNameList[i], excelBookName);

                    if (!distList.ContainsKey(excelTaskName))
                    {
                        exceInfolList.Add(excelTaskName);
                        distList.Add(excelTaskName, 1);
                    }
                }
            }

            return exceInfolList;
        }

        /// <summary>
        /// ExcelTaskNameを作成　[TaskName]+_+[Excelfilename]
        /// </summary>
        /// <param name="taskName"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static string AddTaskName(string taskName, string filePath)
        {
            // Builds directory + separator + optional "taskName_" + file name. When
            // FormGuidanceMode is not 0, the task prefix is left out, so "C:\d\b.xls" stays
            // "C:\d\b.xls". A bare "b.xls" has an empty directory, so the result starts with the
            // separator.
            var bui = new StringBuilder();

            bui.Append(System.IO.Path.GetDirectoryName(filePath));
            bui.Append(System.IO.Path.DirectorySeparatorChar);
            if (CommonModuleHelper.FormGuidanceMode == 0)
            {
                bui.Append(taskName);
                bui.Append("_");
            }
            bui.Append(Path.GetFileName(filePath));
            return bui.ToString();
        }

        /// <summary>
        /// タスクがプリセットかどうか
        /// </summary>
        /// <param name="prepareSetList"></param>
        /// <returns></returns>
        public static bool IsTaskPreset(List<PrepaeSetInfo> prepareSetList)
        {
            // Returns true as soon as any entry has a non-empty PresetVal; an empty list gives
            // false.
            bool ret = false;
            foreach (PrepaeSetInfo info in prepareSetList)
            {
                if (!string.IsNullOrEmpty(info.PresetVal))
                {
                    ret = true;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// 機器情報一致チェック 
        /// </summary>
        /// <param name="update"></param>
        /// <returns></returns>
        public static bool IsChekItnAndMeasuretDev(bool update, bool logFlg)
        {
            // ret is the verdict for one port and is reset on each pass; result turns false, and
            // stays false, once any port fails.
            var traceLogHead = "FormGuidanceHelper.IsChekItnAndMeasuretDev";
            bool ret = true;
            bool result = true;

            // The expected data comes from every group, keyed by device ID, with the first group's
            // entry winning for devices listed twice.
            var devDic = GetAllTaskInfo();
            CommonModule.USBIT_DATA itData;
            PrepaeSetInfo preSet;
            USB_ST_DATA usbSt;
            string comPort;

            var stDic = new Dictionary<string, USB_ST_DATA>();

            try
            {
                //20141209 接続した全てのCOMをチェック要
                ComPortManage.CurEnableCOMPortStrArray = CommonModuleHelper.CreateNinshikiComPortList();
                if (ComPortManage.IsOpenCom.Length != 0)
                {
                    // When update is set, device information is read fresh from all devices in
                    // parallel; otherwise the cached ST data for each port is used.
                    if (update)
                    {
                        stDic = GetBaseInfoMulti(devDic);
                    }
                    for (int i = 0; i < ComPortManage.OpenComNameArray.Length; i++)
                    {
                        comPort = ComPortManage.OpenComNameArray[i];

                        ret = true;
                        itData = CommonModuleHelper.GetUsbItData(comPort);
                        if (devDic.ContainsKey(itData.DeviceID))
                        {
                            // チェック
                            preSet = devDic[itData.DeviceID];
                            // With no stored serial number, a device fails only if its port is not
                            // in the enabled list; its fields are then blanked, so the log line
                            // below records empty values.
                            if (string.IsNullOrEmpty(preSet.SerialNo))
                            {
                                if (Array.IndexOf(ComPortManage.CurEnableCOMPortStrArray, comPort) == -1)
                                {
                                    // テキストの シリアルNOが無い Comポート設定が有効でない
                                    ret = false;
                                    preSet.SerialNo = string.Empty;
                                    preSet.ProductCode = string.Empty;
                                    preSet.Model = string.Empty;
                                }
                            }
                            else if (preSet.FileNone)
                            {
                                // xls class内のプリセット値がない（ファイルがNONE）
                                ComLogger.Log.Debug(traceLogHead, "機器情報チェックをスキップ");
                                ret = true;
                            }
                            else
                            {
                                if (update)
                                {
                                    if (stDic.ContainsKey(comPort))
                                    {
                                        usbSt = stDic[comPort];
                                    }
                                    else
                                    {
                                        usbSt = null;
                                    }
                                }
                                else
                                {
                                    usbSt = CommonModuleHelper.GetUsbSTData(comPort);
                                }

                                // Missing device information, for example when a parallel read
                                // returned nothing, counts as a mismatch.
                                if (usbSt == null)
                                {
                                    ret = false;
                                }
                                else if (!preSet.Model.Equals(usbSt.Model) ||
                                    !preSet.ProductCode.Equals(usbSt.ProductCode) ||
                                    !preSet.SerialNo.Equals(usbSt.SerialNo))
                                {
                                    // シリアル番号が　機種が　違う
                                    ret = false;
                                }
                            }
                            if (!ret)
                            {
                                result = false;
                                // The log goes to the current group, clamped to index 0, rather
                                // than to the group the mismatching device came from.
                                int excelOrTaskIndex = CommonModule.m_nCurGroupID - 1;
                                if (excelOrTaskIndex < 0)
                                {
                                    excelOrTaskIndex = 0;
                                }
                                if (logFlg)
                                {
                                    if (CommonModule.m_nTaskProcess == 0)
                                    {
                                        var excelTask = CommonModule.m_GroupDataList[excelOrTaskIndex].ExcelBookName[0];
                                        itpak.Solronix.MeasureLog.WriteMessage(AddTaskName(CommonModule.m_GroupNameList[excelOrTaskIndex], excelTask),
                                            ResourceModule.gMessage71,
                                            preSet.SerialNo,
                                            preSet.ProductCode,
                                            preSet.Model);
                                    }
                                    else
                                    {
                                        itpak.Solronix.MeasureLog.WriteMessage(CommonModule.m_GroupNameList[excelOrTaskIndex],
                                            ResourceModule.gMessage71,
                                            preSet.SerialNo,
                                            preSet.ProductCode,
                                            preSet.Model);
                                    }
                                }
                            }
                        }
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                ComLogger.Log.Exception(traceLogHead, ex);
                return false;
            }
        }

        /// <summary>
        /// 機器毎に通信を行い、機器情報取得(複数機器対応Ver)
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, USB_ST_DATA> GetBaseInfoMulti(Dictionary<string, PrepaeSetInfo> devDic)
        {
            var traceLogHead = "FormGuidanceHelper.GetBaseInfoMulti";

            string comPort;
            var taskList = new List<Task<List<string>>>();
            var taskIndex = new List<int>();
            var getDic = new Dictionary<string, USB_ST_DATA>();
            try
            {
                // Starts a read only for task ports whose device appears in devDic with a
                // non-empty stored serial number; this matches the devices that
                // IsChekItnAndMeasuretDev compares.
                for (int i = 0; i < CommonModule.m_strTaskComPort.Count; i++)
                {
                    comPort = CommonModule.m_strTaskComPort[i].COMPort;
                    var itUsb = CommonModuleHelper.GetUsbItData(comPort);
                    if (devDic.ContainsKey(itUsb.DeviceID))
                    {
                        var preInfo = devDic[itUsb.DeviceID];
                        if (preInfo != null)
                        {
                            if (!string.IsNullOrEmpty(preInfo.SerialNo))
                            {
                                // Excel　キーエミュ
                                // 処理判定
                                var kGetter = new KikiGetter(comPort);
                                // kGetter is declared inside the loop, so each task captures its
                                // own getter.
                                var task = Task.Run(() =>
                                {
                                    return kGetter.BaseInfoRet();
                                });
                                taskList.Add(task);
                                taskIndex.Add(i);
                            }
                        }
                    }
                }

                var loopMax = taskList.Count;
                for (int loopCnt = 0; loopCnt < loopMax; loopCnt++)
                {
                    var taskArray = taskList.ToArray();
                    int index = Task.WaitAny(taskArray);
                    var tIndex = taskIndex[index];
                    comPort = CommonModule.m_strTaskComPort[tIndex].COMPort;
                    var ret = taskList[index].Result;
                    // A null result adds no entry, and the caller then treats that port as
                    // mismatched. Positions 0, 1 and 2 hold the serial number, product code and
                    // model.
                    if (ret != null)
                    {
                        // 結果格納
                        var copyUsbSt = new USB_ST_DATA();
                        copyUsbSt.SerialNo = ret[0];
                        copyUsbSt.ProductCode = ret[1];
                        copyUsbSt.Model = ret[2];
                        // Adding a COM port twice throws; the catch below then ends collection and
                        // returns the entries gathered so far.
                        getDic.Add(comPort, copyUsbSt);
                    }
                    // 削除
                    taskList.RemoveAt(index);
                    taskIndex.RemoveAt(index);
                }
            }
            catch (Exception ex)
            {
                ComLogger.Log.Exception(traceLogHead, ex);
            }
            return getDic;
        }

        /// <summary>
        /// 機器出力情報テキストの情報一致チェック
        /// </summary>
        /// <param name="comList"></param>
        /// <returns></returns>
        public static bool GetOutputInfoMulti(List<string> comList, List<bool> comEnableList, object sender, bool closeFlg)
        {
            var traceLogHead = "FormGuidanceHelper.GetOutputInfoMulti";

            bool result = true;
            string comPort;
            var taskList = new List<Task<List<string>>>();
            var taskIndex = new List<int>();

            try
            {
                // 開いたデバイスに未接続が存在したら開く
                if (!FormMainHelper.OpenOnlyTaskCom(comList, comEnableList, sender))
                {
                    return false;
                }

                for (int i = 0; i < comList.Count; i++)
                {
                    comPort = comList[i];
                    // Only two-way ports are queried; other ports are not checked and do not
                    // affect the result.
                    if (CommonModuleHelper.IsTwoWayComPort(comPort))
                    {
                        var kGetter = new KikiGetter(comPort);
                        var task = Task.Run(() =>
                        {
                            return kGetter.DataOutPutDispRet();
                        });
                        taskList.Add(task);
                        taskIndex.Add(i);
                    }
                }

                var loopMax = taskList.Count;
                for (int loopCnt = 0; loopCnt < loopMax; loopCnt++)
                {
                    var taskArray = taskList.ToArray();
                    int index = Task.WaitAny(taskArray);
                    var tIndex = taskIndex[index];
                    comPort = comList[tIndex];
                    var ret = taskList[index].Result;
                    if (ret != null)
                    {
                        // A non-empty fourth element marks a device whose output type does not
                        // match its model. An error dialog is shown for each such device, and the
                        // check continues with the remaining tasks.
                        if (!string.IsNullOrEmpty(ret[3]))
                        {
                            // 出力型式と接続機種が合っていない
                            result = false;
                            string message = ResourceModule.gMessage71 + "\r\n" + ResourceModule.gMessage72;
                            CommonModule.DisplayError(sender, message, ResourceModule.gCaption1);
                        }
                        else
                        {
                            USB_ST_DATA _USB_ST_DATA = CommonModuleHelper.GetUsbSTData(comPort);
                            // Stores the reported unit on the cached ST data; IsUnitTaskDev later
                            // compares it against the stored unit.
                            _USB_ST_DATA.Unit = ret[1];
                        }
                    }
                    // 削除
                    taskList.RemoveAt(index);
                    taskIndex.RemoveAt(index);
                }
                return result;
            }
            catch (Exception ex)
            {
                ComLogger.Log.Exception(traceLogHead, ex);
                return false;
            }
            finally
            {
                // The ports are closed on every exit path when closeFlg is set, including the
                // early return and the exception path.
                if (closeFlg)
                {
                    FormMainHelper.CloseCom();
                }
            }
        }

        /// <summary>
        /// カレントタスクの単位チェック
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        public static bool IsUnitTaskDev(object sender)
        {
            bool ret = true;
            var taskIndex = 0;
            CommonModule.USBIT_DATA itData;
            PrepaeSetInfo preSet;
            USB_ST_DATA usbSt;

            string comPort;
            string traceLogHead = "FormGuidanceHelper,IsUnitTaskDev";

            // A zero-based group index here, defaulting to 0, unlike the one-based taskIndex in
            // GetCurrentTaskInfo.
            if (CommonModule.m_nCurGroupID > 0)
            {
                taskIndex = CommonModule.m_nCurGroupID - 1;
            }

            var devDic = new Dictionary<string, PrepaeSetInfo>();
            // Only the current group's devices are collected, so devices on open ports that belong
            // to other groups are not checked.
            GetCurTaskInfo(taskIndex, devDic);

            string preUnit = string.Empty;
            string junUnit = string.Empty;

            if (ComPortManage.IsOpenCom.Length != 0)
            {
                for (int i = 0; i < ComPortManage.OpenComNameArray.Length; i++)
                {
                    comPort = ComPortManage.OpenComNameArray[i];
                    if (CommonModuleHelper.IsTwoWayComPort(comPort))
                    {
                        itData = CommonModuleHelper.GetUsbItData(comPort);
                        usbSt = CommonModuleHelper.GetUsbSTData(comPort); // 事前にチェックしているので存在するはず!
                        if (devDic.ContainsKey(itData.DeviceID))
                        {
                            // チェック
                            preSet = devDic[itData.DeviceID];
                            if (preSet.FileNone)
                            {
                                // xls class内のプリセット値がない（ファイルがNONE）
                                ComLogger.Log.Debug(traceLogHead, "単位チェックをスキップ");
                            }
                            else if (!preSet.PreSeUnit.Equals((usbSt.Unit)))
                            {
                                ret = false;
                                preUnit = preSet.PreSeUnit;
                                junUnit = usbSt.Unit;
                                break;
                            }
                        }
                    }
                }
            }

            if (!ret)
            {
                string message = string.Format(ResourceModule.gErrMessage13, CommonModuleHelper.ConvertUnitNone(junUnit), CommonModuleHelper.ConvertUnitNone(preUnit));
                CommonModule.DisplayError(sender, message, ResourceModule.gCaption1);
            }

            return ret;
        }

        /// <summary>
        /// GetAllTaskInfo 
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, PrepaeSetInfo> GetAllTaskInfo()
        {
            var devDic = new Dictionary<string, PrepaeSetInfo>();

            // Fills one shared dictionary from every group in order, so earlier groups take
            // priority for duplicate device IDs.
            for (int taskIndex = 0; taskIndex < CommonModule.m_GroupDataList.Length; taskIndex++)
            {
                GetCurTaskInfo(taskIndex, devDic);
            }

            return devDic;
        }

        /// <summary>
        /// GetCurTaskInfo
        /// </summary>
        /// <param name="taskIndex"></param>
        /// <param name="deskDec"></param>
        public static void GetCurTaskInfo(int taskIndex, Dictionary<string, PrepaeSetInfo> deskDec)
        {
            // Reads DeviceCount entries; device types 1, 3 and 99 are left out, unlike the Excel
            // path, which excludes only 99.
            var excelCount = CommonModule.m_GroupDataList[taskIndex].DeviceCount;

            for (int k = 0; k <= excelCount - 1; k++)
            {
                switch (CommonModule.m_GroupDataList[taskIndex].DeviceType[k])
                {
                    case 1:
                    case 3:
                    case 99:
                        continue;
                    default:
                        AddPrePareSetInfo(deskDec, CommonModule.m_GroupDataList[taskIndex], k);
                        break;
                }
            }
        }

        /// <summary>
        /// プリセット情報リストの追加 
        /// </summary>
        /// <param name="src"></param>
        /// <param name="dest"></param>
        private static void AddPrePareSetInfo(Dictionary<string, PrepaeSetInfo> destDic, CommonModule.GROUP_DATA src, int offset)
        {
            // Keys the entry by the first device ID at this position in the group.
            string devId = src.DeviceID[offset][0];
            var pre = new PrepaeSetInfo();

            // A group without a unit array gives an empty unit, not null.
            pre.PreSeUnit = src.PreSeUnit == null ? string.Empty : src.PreSeUnit[offset];

            // STデータを持たないもの チェック対象外
            if (CommonModuleHelper.GetUsbSTDataFromDevID(devId) != null)
            {
                pre.SerialNo = src.ST_Serial == null ? string.Empty : src.ST_Serial[offset];
                pre.ProductCode = src.ST_Code == null ? string.Empty : src.ST_Code[offset];
                pre.Model = src.ST_Model == null ? string.Empty : src.ST_Model[offset];
                pre.FileNone = src.ST_FileNone == null ? false : src.ST_FileNone[offset];
            }

            // An existing key is never overwritten, so the first group to list a device decides
            // its expected values.
            if (!destDic.ContainsKey(devId))
            {
                destDic.Add(devId, pre);
            }
        }

        /// <summary>
        /// KGL計測値一括取込(エクセルVer)
        /// </summary>
        public static int AutoSortExcelMesureData(object sender)
        {
            string traceLogHead = "FormGuidanceHelper.AutoSortExcelMesureData";
            ComLogger.Log.Debug(traceLogHead, "Start");

            int nResult = 0;
            List<double[]> lstTemp;

            // KGLグループ数取得
            int nGroupNum = CommonModuleHelper.SimplModewGrpNum;

            try
            {
                // Depends on Init having set m_comExcel.
                lstTemp = m_comExcel.GetExcelData();

                // 【Excelファイル】データ個数チェック
                if (lstTemp == null)
                {
                    // Null data returns -999; an empty list returns 0, meaning nothing was
                    // measured and nothing is sorted.
                    return -999;
                }
                else
                {
                    if (lstTemp.Count == 0)
                    {
                        //未計測の場合は自動生成不要
                        return nResult;
                    }
                }

                // 未計測のデバイスがあったら自動生成は警告出すだけ
                bool bKgMutouNum = false;
                // Fewer values than groups triggers a warning question; any answer other than 1
                // stops the run with 201.
                if (nGroupNum > lstTemp.Count)
                {
                    bKgMutouNum = true;
                }

                if (bKgMutouNum)
                {
                    var result = CommonModule.DisplayQuestion(sender, ResourceModule.gErrMessage23, ResourceModule.gCaption2, 0);
                    if (result != 1)
                    {
                        return 201;
                    }
                }
                ComLogger.Log.Debug(traceLogHead, "Auto Sort");
                // Excelデータ数
                double[][] dataArray = new double[lstTemp.Count][];

                int nTmp = 0;
                // Only the first value of each row is kept, giving one-element points. For
                // example, rows {1.2, ...} and {3.4, ...} become [[1.2], [3.4]].
                foreach (var item in lstTemp)
                {
                    dataArray[nTmp++] = new double[] { item[0] };
                }
                // Built with the group count, the points and 100; Cluster is then called with 20,
                // and resultList is written back.
                KMeans kMeans = new KMeans(nGroupNum, dataArray, 100);
                kMeans.Cluster(20);

                kMeans.DebugPrint();

                ComLogger.Log.Debug(traceLogHead, "Output Excel");

                // 計測値出力
                if (!m_comExcel.WriteExcelData(kMeans.resultList))
                {
                    return -999;
                }

                ComLogger.Log.Debug(traceLogHead, "End");
                return nResult;
            }
            catch (Exception ex)
            {
                ComLogger.Log.Exception(traceLogHead, ex);
                return -999;
            }
        }

        /// <summary>
        /// Excel一括自動取り込みのログ
        /// </summary>
        /// <param name="nTaskID"></param>
        /// <param name="nExcelID"></param>
        /// <param name="msg"></param>
        /// <param name="comPortName"></param>
        /// <param name="opeType"></param>
        public static void MeasureLogWrite(int nTaskID, int nExcelID, string msg, string comPortName, MeasureLog.OPE_TYPE opeType)
        {
            string traceLogHead = "FormGuidanceHelper.MeasureLogWrite";
            try
            {
                // nTaskID and nExcelID are zero-based indexes into the group tables; an
                // out-of-range index throws and is only logged.
                string taskName = CommonModule.m_GroupNameList[nTaskID];
                string excelFileName = CommonModule.m_GroupDataList[nTaskID].ExcelBookName[nExcelID];
                // The log file name follows the same AddTaskName rule as the other log writers, so
                // entries from different paths land in the same file.
                MeasureLog.Write(FormGuidanceHelper.AddTaskName(taskName, excelFileName), DateTime.Now, msg, string.Empty, opeType, comPortName);
            }
            catch (Exception ex)
            {
                ComLogger.Log.Exception(traceLogHead, ex);
            }
        }
    }
}

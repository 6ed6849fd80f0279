using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;
using itpak.My_Project;
using itpak.Solronix;

namespace itpak
{
    /// <summary>
    /// The measurement run of the main form (データ取込): preparing the tasks of the project, the
    /// serial ports and their receive events, writing each reading into the next cell of its task
    /// (or typing it as keystrokes), the foot switches, the interval timer, pause and resume, and
    /// the end of the run. The guidance window (FormGuidance) only shows the state and calls the
    /// DataAcq* methods below.
    /// </summary>
    public partial class TFormMain : Form
    {
        #region 計測状態 (read and written by FormMainHelper and FormGuidanceHelper)
        /// <summary>
        /// Counted by FormMainHelper.TimerCountUp. ElapsedTimer_Tick turns it into the remaining
        /// time as (m_timerCountMax + 2 - m_timerCount) ticks.
        /// </summary>
        public int m_timerCount;                // 経過タイマのカウンタ
        /// <summary>
        /// Set by StartElapsedTimer to the interval in ticks minus 2, so that one cycle lasts
        /// m_timerCountMax + 2 ticks.
        /// </summary>
        public int m_timerCountMax;             // 経過タイマの1周期のカウント数
        /// <summary>
        /// ElapsedTimer_Tick clears it and starts one timed acquisition each time it is found set.
        /// </summary>
        public bool m_timerInit;                // 1周期が経過した
        public bool m_timerInterval;            // トリガでSetExcelNextData通過OKサイン
        public DateTime m_dStartTime;           // 周期の開始時刻
        /// <summary>
        /// True only while the ErrorConfirmDlg of ExecuteDaqError is open. ExecuteReceivedData and
        /// IsDataAcqActive then refuse every reading and operation, so data that arrives while the
        /// dialog is open is dropped.
        /// </summary>
        public bool m_bOnErrorDaq;              // 取込エラー表示中
        /// <summary>
        /// Set only around writing or typing the text of a foot switch text input in
        /// ExecuteFootSwitch.
        /// </summary>
        public bool m_bFSWTextInput;            // フットスイッチ文字列入力中
        /// <summary>
        /// True while StartTask runs the presets of a new task. Readings and guidance operations
        /// that the preset dialogs let in are dropped, so none lands in the task before it is
        /// ready.
        /// </summary>
        public bool m_bNextTaskWating;          // 測定値セット非同期待ちフラグ (next task being prepared)
        #endregion

        #region 計測用変数
        // 計測実行中
        private bool m_bDataAcqRunning;
        // シンプルモード (FormMainHelper.ExecuteSimpleMode)
        private bool m_bDaqSimpleMode;
        // クイックメニューからの起動
        private bool m_bDaqQuickMode;
        // 計測を起動したウィンドウ (shown again when the run ends)
        private object m_daqOwner;
        // 受信イベント有効
        private bool m_bCommEventEnabled;
        // 経過タイマ
        private System.Windows.Forms.Timer m_elapsedTimer;
        /// <summary>
        /// Guards ElapsedTimerAcquire against re-entry. A query can show dialogs that keep the
        /// message loop running, so further timer ticks and acquisitions are ignored until the
        /// query returns.
        /// </summary>
        private bool m_bElapsedTimerBusy;
        // TCPデバッグで受信待ちのポート
        private readonly HashSet<string> m_tcpArmedPorts = new HashSet<string>();
        // 受信通知のあったポート
        private readonly Queue<string> m_recvPortQueue = new Queue<string>();
        /// <summary>
        /// Re-entry guard of TransferRecievedData. A nested call returns at once and leaves its
        /// port in m_recvPortQueue for the running loop.
        /// </summary>
        private bool m_bTransferring;
        // 取消用の入力履歴 (current task only)
        private readonly Stack<DaqEntry> m_entryStack = new Stack<DaqEntry>();
        // 最後の測定値 (guidance)
        private string m_strLastDispData = string.Empty;
        // キー入力で最後に送った文字列 (kept for Cancel when the task sends no control key)
        private string m_strLastKeyText = string.Empty;
        // ファンクションキーのフック (hooklib) がこのウィンドウに通知中
        private bool m_bFunctionKeyHook;

        // One written cell, kept so that Cancel can take it back.
        private struct DaqEntry
        {
            /// <summary>
            /// 0-based index of the task in CommonModule.m_GroupDataList, compared with the current
            /// task before Cancel may take the entry back.
            /// </summary>
            public int Group;
            /// <summary>
            /// Index k of the Excel range (ExcelCellAddressBuf[k]) the cell belongs to. Cancel
            /// moves TargetIndex[k] back.
            /// </summary>
            public int Block;
            /// <summary>
            /// Index of the cell within its range, which becomes the range's target again on
            /// Cancel.
            /// </summary>
            public int Cell;
            public int RepeatIndex;
            public int PrevTarget;
            /// <summary>
            /// The address actually written, already resolved for the repeat, so Cancel clears the
            /// same cell even if the repeat number changes in between.
            /// </summary>
            public string Address;
            public string DateTimeAddress;
            /// <summary>
            /// Colored is set only when a tolerance colour was applied; Cancel then restores
            /// OldColorIndex. An uncoloured cell keeps its colour.
            /// </summary>
            public bool Colored;
            public int OldColorIndex;
            /// <summary>
            /// Port of the reading, written into the CANCEL row of the measure log.
            /// </summary>
            public string ComPort;
        }
        #endregion

        #region データ取込の開始
        /// <summary>
        /// データ取込 (project run): from the quick menu ("measure") and from the main form's run
        /// menu. Checks the devices, opens the books and cells of every task, opens the task ports,
        /// then starts the first task and shows the guidance window.
        /// </summary>
        public void ExecuteDataAcq(object owner, bool bQuickMode)
        {
            const string methodName = "FormMain.ExecuteDataAcq";
            // Messages are shown on the window that started the run, or on the main form when no
            // owner is given.
            dynamic winObj = owner ?? this;
            ComLogger.Log.Debug(methodName, "Start");

            // A second start while a run is active is refused. Nothing is reset and the owner is
            // left as it is.
            if (m_bDataAcqRunning)
            {
                CommonModule.DisplayError(winObj, ResourceModule.gMessage13, ResourceModule.gCaption1);
                return;
            }
            // Without tasks there is nothing to prepare. The owner is given back because the run
            // never started.
            if (!CommonModule.m_bGroupListExist || CommonModule.m_GroupNameList == null || CommonModule.m_GroupNameList.Length == 0 || CommonModule.m_GroupDataList == null)
            {
                CommonModule.DisplayError(winObj, ResourceModule.gMessage16, ResourceModule.gCaption1);
                RestoreDaqOwner(owner);
                return;
            }

            // These must be set before StartTask. m_daqOwner tells FinishDataAcq which window to
            // show again, and the cleared texts keep the last run's reading off the guidance.
            m_bDaqSimpleMode = false;
            m_bDaqQuickMode = bQuickMode;
            m_daqOwner = owner;
            m_strLastDispData = string.Empty;
            m_strLastKeyText = string.Empty;
            FormFactory.FormGuidance.SetMode(ComConstant.SCR_MODE.eNormal);

            //-----------------------------
            //***対象機器のCOMを関連付け***
            //-----------------------------
            CommonModule.SetTargetCommPortInfo();

            // 無効な機器の確認
            if (!ConfirmInvalidDevices())
            {
                RestoreDaqOwner(owner);
                return;
            }

            //--------------
            // 計測準備処理
            //--------------
            int nRet;
            // Filled by PrepareTaskInfo with the book and sheet that failed, for
            // DisplayPrepareError.
            string strErrBook = "";
            string strErrSheet = "";
            // The progress window belongs to the starting form when it is a Form, otherwise to the
            // main form.
            Form waitOwner = owner as Form ?? this;
            FormMainHelper.FormProgresssStart(waitOwner);
            try
            {
                // Task process 0 writes readings into Excel cells; any other value types them as
                // keystrokes (see PrepareTaskInfo). Excel is started only in the first case.
                if (CommonModule.m_nTaskProcess == 0)
                {
                    StartDaqExcel();
                }
                FormMainHelper.FormProgressUpdate(30);
                // Starts at the first task (index 0). Passing 1 lets PrepareTaskInfo start Excel
                // if StartDaqExcel did not get it running.
                nRet = PrepareTaskInfo(0, ref strErrBook, ref strErrSheet, 1);
                FormMainHelper.FormProgressUpdate(80);
                // Screen updating, which StartDaqExcel turned off during preparation, is turned
                // back on only after a successful preparation. A hidden Excel is made visible so
                // the user can see the cells being filled.
                if (nRet == 0 && CommonModule.m_nTaskProcess == 0 && CommonModule.m_bRunExcel)
                {
                    m_comExcel.SetScreenUpdating(0, true, true);
                    // 非表示ならExcelを表示する
                    if (Conversions.ToBoolean(!m_oExcel.Visible))
                    {
                        m_oExcel.Visible = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ComLogger.Log.Exception(methodName, ex);
                // An exception is reported like an invalid cell (4), which DisplayPrepareError
                // shows with the default message.
                nRet = 4;
            }
            // The progress window is closed on success and on failure alike, before any message
            // box.
            FormMainHelper.FormProgressFinish();

            if (nRet != 0)
            {
                // From here on, each failure gives the owner back with m_bDataAcqRunning still
                // false. The later failures also close whatever was opened before them.
                DisplayPrepareError(winObj, nRet, strErrBook, strErrSheet);
                RestoreDaqOwner(owner);
                return;
            }

            // オープンされたシリアルポートの存在チェック
            if (!IsValidOpenComPort(winObj))
            {
                // IsValidOpenComPort has already shown its message and closed the ports.
                RestoreDaqOwner(owner);
                return;
            }

            // 機器情報＆測定可能デバイスチェック
            if (!FormGuidanceHelper.IsChekItnAndMeasuretDev(false, false))
            {
                // The ports opened by IsValidOpenComPort are closed again so the next start finds
                // them free.
                CommonModule.DisplayError(winObj, ResourceModule.gMessage71 + "\r\n" + ResourceModule.gMessage72, ResourceModule.gCaption1);
                CloseTaskComm();
                RestoreDaqOwner(owner);
                return;
            }

            // Logファイル
            bool bLog;
            // An Excel run gets the default log files; a key input run gets files named after the
            // project (empty when the name is null).
            if (CommonModule.m_nTaskProcess == 0)
            {
                bLog = MeasureLog.CreateOpenFiles();
            }
            else
            {
                bLog = MeasureLog.CreateOpenFiles(CommonModule.m_strCurProjectName ?? string.Empty);
            }
            // A log that cannot be created ends the start. The message names
            // MeasureLog.ErrLogFileName.
            if (!bLog)
            {
                CommonModule.DisplayError(winObj, string.Format(ResourceModule.gErrMessage17, MeasureLog.ErrLogFileName), ResourceModule.gCaption1);
                CloseTaskComm();
                RestoreDaqOwner(owner);
                return;
            }

            // デバイスコネクト
            int intRet = KikiSetter.SetDataConnectModeMulti(1, ComPortManage.OpenComNameArray);
            // Every open port is switched to data mode. A failure closes both the ports and the
            // log files opened above, in that order.
            if (intRet != 0)
            {
                CommonModule.DisplayError(winObj, string.Format(ResourceModule.gErrMessage15, ComStatusCode.GetItemMessage(intRet)), ResourceModule.gCaption1);
                CloseTaskComm();
                MeasureLog.CloseFiles(false);
                RestoreDaqOwner(owner);
                return;
            }

            #region 測定開始前の初期化
            // These flags gate every reading, so they are cleared before the receive events are
            // switched on.
            m_bOnErrorDaq = false;
            m_bFSWTextInput = false;
            m_bNextTaskWating = false;
            #endregion

            // InitDataAcqState returns false only when the Excel books could not be protected.
            // They are unprotected again before the owner comes back.
            if (!InitDataAcqState())
            {
                CloseTaskComm();
                MeasureLog.CloseFiles(false);
                if (CommonModule.m_nTaskProcess == 0)
                {
                    IsEnableExcelControl(true);
                }
                RestoreDaqOwner(owner);
                return;
            }

            // Receive handling is posted to the UI thread, so it cannot run between these lines.
            // Readings let in by a dialog during StartTask's presets are dropped because
            // m_bNextTaskWating is set then.
            EnableCommEvent(true);
            m_bDataAcqRunning = true;
            // The starting window is hidden only once the run is certain to start; HideDaqOwner
            // also locks the quick menu.
            HideDaqOwner(owner);
            StartTask(0);

            ComLogger.Log.Debug(methodName, "End");
        }

        /// <summary>
        /// シンプルモードの開始後処理: FormMainHelper.ExecuteSimpleMode has opened the port, the
        /// log and the book and enabled the receive events; the run starts at the first cell.
        /// </summary>
        public void PostSimpleMode()
        {
            // Used after FormMainHelper.ExecuteSimpleMode has already opened the port, the log and
            // the book. Only this form's own state is set here.
            ComLogger.Log.Debug("FormMain.PostSimpleMode", "Start");
            m_bDaqSimpleMode = true;
            // The simple mode counts as quick mode, and with no owner FinishDataAcq shows the
            // quick menu (CommonModule.FormMenu) again at the end.
            m_bDaqQuickMode = true;
            m_daqOwner = null;
            m_strLastDispData = string.Empty;
            m_strLastKeyText = string.Empty;
            m_bDataAcqRunning = true;
            // m_nCurGroupID is 1-based, so a value of 3 starts task index 2. A value of 0 or less
            // starts at the first task.
            StartTask(CommonModule.m_nCurGroupID > 0 ? CommonModule.m_nCurGroupID - 1 : 0);
        }

        /// <summary>
        /// 取込開始時の状態初期化 (the project-run twin of FormMainHelper.ExecuteDataAcqForExcelSimple)
        /// </summary>
        private bool InitDataAcqState()
        {
            // A run always starts unpaused, both in the guidance window and in the shared flag.
            FormFactory.FormGuidance.SetDataAcqPauseMode(false);
            CommonModule.m_bDataAcqPause = false;

            // The per-repeat arrays below are sized to the repeat count, which is 1 when the
            // project does not repeat.
            int nRepeat = GetRepeatCount();
            for (int lp = 0; lp < CommonModule.m_GroupDataList.Length; lp++)
            {
                // A ref to the array element, so the resets below change the task itself and not a
                // copy.
                ref CommonModule.GROUP_DATA gd = ref CommonModule.m_GroupDataList[lp];
                if (CommonModule.m_nTaskProcess == 0 && gd.ExcelCellAddressBuf != null)
                {
                    for (int lp2 = 0; lp2 < gd.ExcelCellAddressBuf.Length; lp2++)
                    {
                        // Each range starts again at its first cell.
                        gd.TargetIndex[lp2] = 0;
                        for (int lp3 = 0; lp3 < gd.ExcelCellAddressBuf[lp2].Length; lp3++)
                        {
                            ref CommonModule.EXCEL_CELLINFO cell = ref gd.ExcelCellAddressBuf[lp2][lp3];
                            // The colour array is resized to one entry per repeat and keeps the
                            // values it already had. For example, an old array of length 1 with 3
                            // repeats becomes {old0, 0, 0}.
                            int[] intWork = cell.ColorIndex;
                            cell.ColorIndex = new int[nRepeat];
                            if (intWork != null)
                            {
                                Array.Copy(intWork, cell.ColorIndex, Math.Min(nRepeat, intWork.Length));
                            }
                            // No cell counts as filled at the start, which also resets cells that
                            // a batch task filled out of order.
                            cell.Entered = false;
                        }
                    }
                    gd.LastCellIndex = 0;
                    // The per-repeat addresses are built again, because the repeat settings may
                    // differ from the last run.
                    SetRepeatCellOffset(lp);
                }
                else if (gd.TargetIndex != null && gd.TargetIndex.Length > 0)
                {
                    gd.TargetIndex[0] = 0;
                }
            }

            // Repeat numbers are 1-based. The previous and last repeat numbers start equal to the
            // current one.
            CommonModule.m_nCurProjectRepeatNo = 1;
            CommonModule.m_nPreProjectRepeatNo = CommonModule.m_nCurProjectRepeatNo;
            CommonModule.m_nLastProjectRepeatNo = CommonModule.m_nCurProjectRepeatNo;
            // Only the first entry of m_nPreExcelBufIndex is reset here. WriteCell sets the entry
            // of each range it writes.
            CommonModule.m_nPreExcelBufIndex[0] = 0;
            CommonModule.m_bDataAcqComplete = false;
            CommonModule.m_bElapsedTimerOn = false;
            CommonModule.m_nCurElapsedTimerCount = 0;
            // 1-based. StartTask sets it again from the task index it is given.
            CommonModule.m_nCurGroupID = 1;
            CommonModule.m_nPreGroupID = 1;

            if (CommonModule.m_nTaskProcess == 0)
            {
                // In an Excel run the log is switched to the default files; the protection result
                // decides whether the run may start.
                MeasureLog.ChangeWriteFileList(null);
                // ブックの保護設定
                return m_comExcel.SetExcelProtect(true);
            }
            // A key input run writes to the project's log and has no books to protect.
            MeasureLog.ChangeWriteFileList(CommonModule.m_strCurProjectName ?? string.Empty);
            return true;
        }

        /// <summary>
        /// 無効な機器の確認: devices of the tasks that are missing or do not match are shown in
        /// ErrorConfirmDlg. Ignore goes on without them, Retry looks for the devices again.
        /// </summary>
        private bool ConfirmInvalidDevices()
        {
            const string methodName = "FormMain.ConfirmInvalidDevices";
            // Repeats until no task device is invalid or the user picks Ignore. Every result other
            // than OK searches for the devices again and asks again if they are still invalid.
            while (true)
            {
                // Sets m_bCommErrorTask and m_InvalidDeviceIDInfo, which are read just below.
                CommonModule.IsInvalidCommPortInfo();
                if (!CommonModule.m_bCommErrorTask)
                {
                    return true;
                }

                // The IDs of all invalid rows are joined without duplicates or empty entries. For
                // example, rows {"A","B"} and {"B",""} give "A, B".
                var idList = new List<string>();
                foreach (string[] row in CommonModule.m_InvalidDeviceIDInfo)
                {
                    if (row == null)
                    {
                        continue;
                    }
                    foreach (string id in row)
                    {
                        if (!string.IsNullOrEmpty(id) && !idList.Contains(id))
                        {
                            idList.Add(id);
                        }
                    }
                }
                ComLogger.Log.Info(methodName, "Invalid devices = " + string.Join(", ", idList));

                DialogResult result;
                // The dialog's check box writes the project's m_nIgnoreDaqError; it is kept here.
                int nIgnoreDaqError = CommonModule.m_nIgnoreDaqError;
                // Only the device IDs are filled in; the data and status fields stay empty because
                // no reading is involved.
                using (var dlg = new ErrorConfirmDlg())
                {
                    dlg.SetErrorDeviceNoInfo(string.Join(", ", idList), string.Empty, string.Empty);
                    result = dlg.ShowDialog(this);
                }
                // Whatever the dialog's check box set is undone, so a device check never changes
                // how reading errors are handled during the run.
                CommonModule.m_nIgnoreDaqError = nIgnoreDaqError;
                // OK is the Ignore button
                if (result == DialogResult.OK)
                {
                    // Ignore starts the run without the invalid devices; their ports are not
                    // opened later.
                    return true;
                }

                // Retry: 機器の再検索
                CommonModule.CheckITVCPDevices(true, false, true);
                // After a new search the port information and the task port mapping are rebuilt
                // before the next check.
                CommonModule.PrepareComPortInfo();
                CommonModule.SetTargetCommPortInfo();
            }
        }

        /// <summary>
        /// PrepareTaskInfo の戻り値のメッセージ (the same texts as FormMainHelper.ExecuteSimpleMode)
        /// </summary>
        private void DisplayPrepareError(dynamic winObj, int nRet, string strErrBook, string strErrSheet)
        {
            // Codes 1 to 3 have their own texts; 4 and any other value share the cell error text,
            // which names both the book and the sheet.
            string strMsg;
            switch (nRet)
            {
                case 1:  //ブック名が設定されていない。
                    strMsg = ResourceModule.gMessage25 + "\r\n" + ResourceModule.gBookName + " = " + strErrBook + "\r\n";
                    break;
                case 2:  //シート名が設定されていない。
                    strMsg = ResourceModule.gMessage26 + "\r\n" + ResourceModule.gBookName + " = " + strErrBook + "\r\n" + ResourceModule.gSheetname + " = " + strErrSheet;
                    break;
                case 3:  //Excel起動エラー
                    strMsg = ResourceModule.gMessage27;
                    break;
                default: //測定値セットエラー
                    strMsg = ResourceModule.gMessage36 + "\r\n" + ResourceModule.gMessage37 + "\r\n" + ResourceModule.gBookName + " = " + strErrBook + "\r\n" + ResourceModule.gSheetname + " = " + strErrSheet;
                    break;
            }
            CommonModule.DisplayError(winObj, strMsg, ResourceModule.gCaption1);
        }
        #endregion

        #region 計測準備 (PrepareTaskInfo)
        /// <summary>
        /// 計測準備処理: opens and checks the book, sheet and cells of every task from
        /// nStartGroupIndex on and builds the run buffers of each GROUP_DATA (ExcelCellAddressBuf,
        /// KeyEmuLinkBuf, TargetIndex, LastCellIndex). nStartExcel 1 starts Excel when it is not
        /// running. Returns 0 OK, 1 the book is not set or cannot be opened, 2 the sheet is not
        /// in the book, 3 Excel could not be started, 4 the cells are not valid; strErrBook and
        /// strErrSheet name the failing book and sheet.
        /// </summary>
        public int PrepareTaskInfo(int nStartGroupIndex, ref string strErrBook, ref string strErrSheet, int nStartExcel)
        {
            const string methodName = "FormMain.PrepareTaskInfo";
            ComLogger.Log.Debug(methodName, "Start");

            // No task list means the cells cannot be built, which is reported as invalid cells.
            if (CommonModule.m_GroupDataList == null)
            {
                return 4;
            }

            try
            {
                // A negative start index is treated as 0. Tasks before the start index keep their
                // buffers.
                for (int g = Math.Max(0, nStartGroupIndex); g < CommonModule.m_GroupDataList.Length; g++)
                {
                    ref CommonModule.GROUP_DATA gd = ref CommonModule.m_GroupDataList[g];
                    // LastCellIndex restarts at 0 for every task that is prepared again.
                    gd.LastCellIndex = 0;

                    // Key input tasks need no book: each gets a link per device and a single
                    // target slot. A disabled task (State false) fails with 4.
                    if (CommonModule.m_nTaskProcess != 0)
                    {
                        // キー入力: one link per device of the task
                        if (!gd.State)
                        {
                            return 4;
                        }
                        gd.KeyEmuLinkBuf = BuildKeyEmuLinkBuffer(g);
                        gd.TargetIndex = new int[1];
                        continue;
                    }

                    // The names of the first range are set before any check, so a failure before
                    // the range loop still names a book and sheet.
                    strErrBook = (gd.ExcelBookName != null && gd.ExcelBookName.Length > 0) ? gd.ExcelBookName[0] : string.Empty;
                    strErrSheet = (gd.ExcelSheetName != null && gd.ExcelSheetName.Length > 0) ? gd.ExcelSheetName[0] : string.Empty;
                    // A disabled task, a task with no range or a task without book or sheet names
                    // reports 1.
                    if (!gd.State || gd.ExcelCount <= 0 || gd.ExcelBookName == null || gd.ExcelSheetName == null)
                    {
                        return 1;
                    }

                    // Excel起動
                    if (m_oExcel == null && nStartExcel == 1)
                    {
                        // Excel is started only when the caller allows it (nStartExcel 1). A null
                        // m_oExcel right after is reported as 3.
                        StartDaqExcel();
                    }
                    if (m_oExcel == null)
                    {
                        return 3;
                    }

                    // One cell buffer and one target per range; each target starts at 0 when the
                    // array is created.
                    gd.ExcelCellAddressBuf = new CommonModule.EXCEL_CELLINFO[gd.ExcelCount][];
                    gd.TargetIndex = new int[gd.ExcelCount];
                    for (int k = 0; k < gd.ExcelCount; k++)
                    {
                        // The names follow the range being checked, so the ref results name the
                        // range that failed.
                        strErrBook = gd.ExcelBookName[k];
                        strErrSheet = gd.ExcelSheetName[k];

                        // ブック
                        if (string.IsNullOrEmpty(strErrBook) || !OpenTaskBook(strErrBook))
                        {
                            // The same code 1 covers an empty book name and a book that fails to
                            // open.
                            return 1;
                        }
                        // シート
                        if (string.IsNullOrEmpty(strErrSheet) || !SelectTaskSheet(strErrSheet))
                        {
                            // Selecting a sheet works on the book that OpenTaskBook just set, so
                            // the book must be opened first.
                            return 2;
                        }
                        // セル
                        CommonModule.EXCEL_CELLINFO[] buf = BuildExcelCellBuffer(g, k);
                        // A range without usable cells, for example when the device assignment
                        // leaves every cell out, fails the whole preparation with 4.
                        if (buf == null || buf.Length == 0)
                        {
                            return 4;
                        }
                        gd.ExcelCellAddressBuf[k] = buf;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is reported as invalid cells. The ref names keep the range that
                // was being handled.
                ComLogger.Log.Exception(methodName, ex);
                return 4;
            }

            // The error names are cleared only on success.
            strErrBook = string.Empty;
            strErrSheet = string.Empty;
            ComLogger.Log.Debug(methodName, "End");
            return 0;
        }

        /// <summary>
        /// The cells of one Excel range of a task, in the order they are filled: along the
        /// direction (0 right, 1 down) in steps of CellOffset, then on to the next row or column.
        /// Each cell carries the device that fills it: with a column or row assignment the device
        /// whose cells contain it (cells of no device and the cells of date/time entries are left
        /// out); without assignment any device of the task; in an individual task the range's own
        /// device. Returns null when an address is not valid.
        /// </summary>
        internal CommonModule.EXCEL_CELLINFO[] BuildExcelCellBuffer(int nGroupIndex, int nExcelIndex)
        {
            CommonModule.GROUP_DATA gd = CommonModule.m_GroupDataList[nGroupIndex];
            int r1, c1, r2, c2;
            // An invalid range address gives null, which PrepareTaskInfo reports as code 4.
            if (!TryParseCellRange(gd.CellRangeStart[nExcelIndex], gd.CellRangeEnd[nExcelIndex], out r1, out c1, out r2, out c2))
            {
                return null;
            }
            // When the settings arrays are absent the defaults are direction 0 (to the right) and
            // offset 1 (every cell).
            int nDirection = gd.CellDirection != null ? gd.CellDirection[nExcelIndex] : 0;
            int nOffset = gd.CellOffset != null ? gd.CellOffset[nExcelIndex] : 1;
            List<int[]> cells = EnumerateCells(r1, c1, r2, c2, nDirection, nOffset);

            int nDeviceCount = gd.DeviceCount;
            // The assignment rectangles count only outside individual tasks (TaskType 2) and only
            // when an assignment mode is set.
            bool bAssigned = gd.TaskType != 2 && gd.DeviceAssign != CommonModule.DATA_ASSIGN_NONE;

            // 機器の割当範囲
            var rects = new int[nDeviceCount][];
            // Each device's assignment rectangle is parsed once. A device whose rectangle is
            // missing or cannot be parsed keeps null and owns no cell.
            if (bAssigned)
            {
                for (int j = 0; j < nDeviceCount; j++)
                {
                    int a1, b1, a2, b2;
                    if (gd.CellAssignStart != null && gd.CellAssignEnd != null && TryParseCellRange(gd.CellAssignStart[j], gd.CellAssignEnd[j], out a1, out b1, out a2, out b2))
                    {
                        rects[j] = new int[] { a1, b1, a2, b2 };
                    }
                }
            }

            var result = new List<CommonModule.EXCEL_CELLINFO>();
            foreach (int[] rc in cells)
            {
                // -1 means the cell is not tied to one device; such a cell goes to
                // FillCellAnyDevice.
                int nOwner = -1;
                if (gd.TaskType == 2)
                {
                    // In an individual task range k belongs to device k. A range beyond the device
                    // count gets -1 and accepts any device.
                    nOwner = nExcelIndex < nDeviceCount ? nExcelIndex : -1;
                }
                else if (bAssigned)
                {
                    // The first device whose rectangle contains the cell owns it. If any date/time
                    // device's rectangle contains the cell, the cell is left out, even when an
                    // owner was already found.
                    bool bDateTimeCell = false;
                    for (int j = 0; j < nDeviceCount; j++)
                    {
                        if (rects[j] == null || !IsInRect(rects[j], rc[0], rc[1]))
                        {
                            continue;
                        }
                        if (gd.DeviceType[j] == CommonModule.DEVTYPE_DATETIME)
                        {
                            bDateTimeCell = true;
                            break;
                        }
                        if (nOwner < 0)
                        {
                            nOwner = j;
                        }
                    }
                    // Cells of a date/time entry and cells outside every rectangle get no entry,
                    // so readings never land there.
                    if (bDateTimeCell || nOwner < 0)
                    {
                        continue;
                    }
                }

                var info = new CommonModule.EXCEL_CELLINFO();
                info.CellAddress = MakeCellAddress(rc[0], rc[1]);
                info.DeviceIndex = nOwner;
                // One colour slot for now; InitDataAcqState widens it to the repeat count.
                info.ColorIndex = new int[1];
                if (nOwner >= 0)
                {
                    FillCellDevice(ref info, gd, nOwner);
                    // 日時入力の割当 (a date/time entry linked to this device: same place in its own range)
                    if (bAssigned)
                    {
                        // Links the date/time device whose AssignDateTimeDevice (1-based) names
                        // this owner. Its cell sits at the same offset in its own rectangle. For
                        // example, owner area from B2, date/time area from E2 and cell B5 give row
                        // 5+2-2=5 and column 2+5-2=5, that is E5.
                        for (int d = 0; d < nDeviceCount; d++)
                        {
                            if (gd.DeviceType[d] != CommonModule.DEVTYPE_DATETIME || rects[d] == null || rects[nOwner] == null)
                            {
                                continue;
                            }
                            if (gd.AssignDateTimeDevice[d] - 1 != nOwner)
                            {
                                continue;
                            }
                            info.DateTimeCellAddress = MakeCellAddress(rc[0] + rects[d][0] - rects[nOwner][0], rc[1] + rects[d][1] - rects[nOwner][1]);
                            break;
                        }
                    }
                }
                else
                {
                    // Without an owner the cell is filled by whichever device of the task reads
                    // first.
                    FillCellAnyDevice(ref info, gd);
                }
                // Kept cells stay in the order EnumerateCells gave them, which is the order the
                // task fills them.
                result.Add(info);
            }
            return result.ToArray();
        }

        /// <summary>
        /// セルに機器情報を設定
        /// </summary>
        private static void FillCellDevice(ref CommonModule.EXCEL_CELLINFO info, CommonModule.GROUP_DATA gd, int j)
        {
            // COMPort runs parallel to DeviceID: entry n is the port of ID n, and it is empty when
            // the device is not connected.
            info.DeviceType = gd.DeviceType[j];
            // A device with no ID list gets empty arrays instead of null.
            string[] ids = gd.DeviceID[j] ?? new string[0];
            // The IDs are cloned so the cell buffer does not share its array with GROUP_DATA.
            info.DeviceID = (string[])ids.Clone();
            info.COMPort = new string[ids.Length];
            for (int n = 0; n < ids.Length; n++)
            {
                info.COMPort[n] = GetDeviceComPort(ids[n], info.DeviceType);
            }
            // Each preset and tolerance value comes from the per-device array of the task. It is
            // false or null when that array is absent.
            info.PreSetFlg = gd.PreSetFlg != null && gd.PreSetFlg[j];
            info.PreCommand = gd.PreCommand != null ? gd.PreCommand[j] : null;
            info.PresetVal = gd.PresetVal != null ? gd.PresetVal[j] : null;
            info.KousaUpVal = gd.KousaUpVal != null ? gd.KousaUpVal[j] : null;
            info.KousaDnVal = gd.KousaDnVal != null ? gd.KousaDnVal[j] : null;
            info.PreSeUnit = gd.PreSeUnit != null ? gd.PreSeUnit[j] : null;
        }

        /// <summary>
        /// 割当なしのセル: every device of the task (date/time entries aside) may fill it; the
        /// type and the preset values are those of the first device.
        /// </summary>
        private static void FillCellAnyDevice(ref CommonModule.EXCEL_CELLINFO info, CommonModule.GROUP_DATA gd)
        {
            var ids = new List<string>();
            var ports = new List<string>();
            // Only the first non-date/time device supplies the type and the preset and tolerance
            // values; the loop keeps collecting IDs from the rest.
            bool bFirst = true;
            for (int j = 0; j < gd.DeviceCount; j++)
            {
                if (gd.DeviceType[j] == CommonModule.DEVTYPE_DATETIME)
                {
                    continue;
                }
                if (bFirst)
                {
                    // FillCellDevice sets one device's IDs and ports here; both are replaced below
                    // by the combined lists.
                    FillCellDevice(ref info, gd, j);
                    bFirst = false;
                }
                // The IDs of every non-date/time device are collected in task order. Devices A
                // {a1} and B {b1, b2} give {a1, b1, b2} with their ports in the same order.
                foreach (string id in gd.DeviceID[j] ?? new string[0])
                {
                    ids.Add(id);
                    ports.Add(GetDeviceComPort(id, gd.DeviceType[j]));
                }
            }
            info.DeviceID = ids.ToArray();
            info.COMPort = ports.ToArray();
        }

        /// <summary>
        /// キー入力のリンク情報: one entry per device of the task, in the order of the task.
        /// </summary>
        internal CommonModule.KEYEMU_INFO[][] BuildKeyEmuLinkBuffer(int nGroupIndex)
        {
            CommonModule.GROUP_DATA gd = CommonModule.m_GroupDataList[nGroupIndex];
            // A single row holding one link per device, so the device index is also the slot index
            // that WriteKeyEmuReading and IsKeyEmuDevice use.
            var buf = new CommonModule.KEYEMU_INFO[1][];
            // A negative device count gives an empty row instead of an exception.
            buf[0] = new CommonModule.KEYEMU_INFO[Math.Max(0, gd.DeviceCount)];
            for (int j = 0; j < gd.DeviceCount; j++)
            {
                ref CommonModule.KEYEMU_INFO info = ref buf[0][j];
                // Unlike the Excel cells, date/time devices also get a link here; the fields are
                // filled the same way as in FillCellDevice.
                info.DeviceType = gd.DeviceType[j];
                string[] ids = gd.DeviceID[j] ?? new string[0];
                info.DeviceID = (string[])ids.Clone();
                info.COMPort = new string[ids.Length];
                for (int n = 0; n < ids.Length; n++)
                {
                    info.COMPort[n] = GetDeviceComPort(ids[n], info.DeviceType);
                }
                info.PreSetFlg = gd.PreSetFlg != null && gd.PreSetFlg[j];
                info.PreCommand = gd.PreCommand != null ? gd.PreCommand[j] : null;
                info.PresetVal = gd.PresetVal != null ? gd.PresetVal[j] : null;
                info.KousaUpVal = gd.KousaUpVal != null ? gd.KousaUpVal[j] : null;
                info.KousaDnVal = gd.KousaDnVal != null ? gd.KousaDnVal[j] : null;
                info.PreSeUnit = gd.PreSeUnit != null ? gd.PreSeUnit[j] : null;
            }
            return buf;
        }

        /// <summary>
        /// 機器IDのCOMポート ("" when the device is not connected)
        /// </summary>
        private static string GetDeviceComPort(string strDeviceID, int nDeviceType)
        {
            // Without an ID or the device list no port can be found, and the empty result marks
            // the device as not connected.
            if (string.IsNullOrEmpty(strDeviceID) || CommonModule.m_VCPITDevicesInfo == null)
            {
                return string.Empty;
            }
            // The list of the tasks' ports knows a foot switch by its ID, whatever its type.
            foreach (CommonModule.COMPORT_INFO info in CommonModule.m_strTaskComPortFSW)
            {
                // An entry of the foot switch port list is matched by ID alone and only when it
                // has a port.
                if ((info.DeviceID ?? "") == strDeviceID && !string.IsNullOrEmpty(info.COMPort))
                {
                    return info.COMPort;
                }
            }
            // All other devices are looked up by ID and type in the connected device list.
            return CommonModule.GetITComPortFromDeviceID(strDeviceID, nDeviceType);
        }

        /// <summary>
        /// リピート回数、方向、オフセットから各セルのリピート毎の番地を形成: repeat n (from 0) of a
        /// cell is the cell moved n * RepeatOffset cells in the repeat direction (0 right, 1 down).
        /// </summary>
        public void SetRepeatCellOffset(int nGroupIndex)
        {
            // An index outside the task list, or a task without cell buffers (a key input task),
            // is left as it is.
            if (CommonModule.m_GroupDataList == null || nGroupIndex < 0 || nGroupIndex >= CommonModule.m_GroupDataList.Length)
            {
                return;
            }
            ref CommonModule.GROUP_DATA gd = ref CommonModule.m_GroupDataList[nGroupIndex];
            if (gd.ExcelCellAddressBuf == null)
            {
                return;
            }

            int nRepeat = GetRepeatCount();
            for (int k = 0; k < gd.ExcelCellAddressBuf.Length; k++)
            {
                if (gd.ExcelCellAddressBuf[k] == null)
                {
                    continue;
                }
                for (int i = 0; i < gd.ExcelCellAddressBuf[k].Length; i++)
                {
                    ref CommonModule.EXCEL_CELLINFO cell = ref gd.ExcelCellAddressBuf[k][i];
                    // One address per repeat. The date/time array exists only for cells with a
                    // linked date/time cell, so it stays null otherwise.
                    cell.RepeatCellAddress = new string[nRepeat];
                    cell.RepeatDateTimeCellAddress = cell.DateTimeCellAddress != null ? new string[nRepeat] : null;
                    for (int n = 0; n < nRepeat; n++)
                    {
                        // Repeat 0 has a shift of 0 and keeps the cell's own address. For example,
                        // offset 5 downwards turns B3 into B3, B8 and B13.
                        cell.RepeatCellAddress[n] = ShiftCellAddress(cell.CellAddress, n);
                        if (cell.DateTimeCellAddress != null)
                        {
                            cell.RepeatDateTimeCellAddress[n] = ShiftCellAddress(cell.DateTimeCellAddress, n);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gives the address of one repeat; an address that cannot be parsed is returned unchanged
        /// for every repeat.
        /// </summary>
        private static string ShiftCellAddress(string strAddress, int nRepeatIndex)
        {
            int row, col;
            if (!TryParseCellAddress(strAddress, out row, out col))
            {
                return strAddress;
            }
            // The shift grows linearly with the repeat index. With an offset of 0 every repeat
            // writes the same cell.
            int nShift = nRepeatIndex * CommonModule.m_nProjectRepeatOffset;
            // Direction 1 moves rows down; any other value moves columns to the right.
            if (CommonModule.m_nProjectRepeatDirection == 1)
            {
                row += nShift;
            }
            else
            {
                col += nShift;
            }
            return MakeCellAddress(row, col);
        }

        /// <summary>
        /// リピート回数 (1 when the project does not repeat)
        /// </summary>
        private static int GetRepeatCount()
        {
            // A repeating project with a count of 0 or less still gets 1 repeat.
            if (CommonModule.m_nProjectRepeatEnable == 1)
            {
                return Math.Max(1, CommonModule.m_nProjectRepeatCount);
            }
            return 1;
        }

        /// <summary>
        /// The 0-based repeat in use, clamped to the repeat count. Repeat number 5 with a count of
        /// 3 gives 2, and repeat number 0 gives 0.
        /// </summary>
        private static int GetRepeatIndex()
        {
            return Math.Min(Math.Max(0, CommonModule.m_nCurProjectRepeatNo - 1), GetRepeatCount() - 1);
        }
        #endregion

        #region セル番地
        /// <summary>
        /// "B3" (or "$B$3") to row 3, column 2.
        /// </summary>
        internal static bool TryParseCellAddress(string strAddress, out int nRow, out int nCol)
        {
            // The outputs are 0 whenever false is returned, so callers can ignore them on failure.
            nRow = 0;
            nCol = 0;
            if (string.IsNullOrEmpty(strAddress))
            {
                return false;
            }
            // Absolute markers and surrounding blanks are dropped and lower case is accepted, so
            // "$b$3 " parses like "B3".
            string s = strAddress.Replace("$", "").Trim().ToUpperInvariant();
            int i = 0;
            while (i < s.Length && s[i] >= 'A' && s[i] <= 'Z')
            {
                // Letters are read as a base-26 number without zero. "AB" gives 1, then 1*26+2 =
                // 28.
                nCol = nCol * 26 + (s[i] - 'A' + 1);
                i++;
                // A column beyond Excel's last column (16384) fails as soon as it is reached.
                if (nCol > 16384)
                {
                    return false;
                }
            }
            // The address needs at least one letter followed by at least one digit, so "12" and
            // "AB" both fail.
            if (i == 0 || i == s.Length)
            {
                return false;
            }
            for (; i < s.Length; i++)
            {
                // Any character after the digits start, such as a second letter or a colon, makes
                // the whole address invalid.
                if (s[i] < '0' || s[i] > '9')
                {
                    return false;
                }
                nRow = nRow * 10 + (s[i] - '0');
                // A row beyond Excel's last row (1048576) fails.
                if (nRow > 1048576)
                {
                    return false;
                }
            }
            // Row 0 ("A0") is not a valid row.
            return nRow > 0;
        }

        /// <summary>
        /// Row 3, column 2 to "B3".
        /// </summary>
        internal static string MakeCellAddress(int nRow, int nCol)
        {
            // The inverse of the base-26 column parse. Column 28: (27 % 26) = 1 gives "B", then n
            // = 1 gives "A", so the result is "AB28" for row 28.
            string strCol = string.Empty;
            int n = nCol;
            // A column of 0 or less gives no letters, and the result is only the row number.
            while (n > 0)
            {
                int m = (n - 1) % 26;
                strCol = (char)('A' + m) + strCol;
                n = (n - 1) / 26;
            }
            return strCol + nRow.ToString();
        }

        /// <summary>
        /// A range from its start and end cell, corners ordered.
        /// </summary>
        internal static bool TryParseCellRange(string strStart, string strEnd, out int nRow1, out int nCol1, out int nRow2, out int nCol2)
        {
            // With an empty end the range is the single start cell.
            nRow2 = 0;
            nCol2 = 0;
            if (!TryParseCellAddress(strStart, out nRow1, out nCol1))
            {
                return false;
            }
            if (string.IsNullOrEmpty(strEnd))
            {
                nRow2 = nRow1;
                nCol2 = nCol1;
            }
            else if (!TryParseCellAddress(strEnd, out nRow2, out nCol2))
            {
                return false;
            }
            // The corners are swapped as needed, so "D5" to "B2" gives rows 2..5 and columns 2..4.
            if (nRow2 < nRow1)
            {
                int t = nRow1; nRow1 = nRow2; nRow2 = t;
            }
            if (nCol2 < nCol1)
            {
                int t = nCol1; nCol1 = nCol2; nCol2 = t;
            }
            return true;
        }

        /// <summary>
        /// The cells of a range in input order: direction 0 goes right along a row in steps of
        /// nOffset cells and then down to the next row, direction 1 goes down a column and then
        /// right to the next column. Each element is { row, column }.
        /// </summary>
        internal static List<int[]> EnumerateCells(int nRow1, int nCol1, int nRow2, int nCol2, int nDirection, int nOffset)
        {
            // An offset below 1 is treated as 1, which keeps the loops from stalling.
            var list = new List<int[]>();
            int nStep = Math.Max(1, nOffset);
            // The offset applies only along the direction: B2:C5 going down (1) with offset 2
            // gives B2, B4, C2, C4; every column is visited.
            if (nDirection == 1)
            {
                for (int c = nCol1; c <= nCol2; c++)
                {
                    for (int r = nRow1; r <= nRow2; r += nStep)
                    {
                        list.Add(new int[] { r, c });
                    }
                }
            }
            else
            {
                // Going right with offset 2, B2:D3 gives B2, D2, B3, D3.
                for (int r = nRow1; r <= nRow2; r++)
                {
                    for (int c = nCol1; c <= nCol2; c += nStep)
                    {
                        list.Add(new int[] { r, c });
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// The rectangle is {top row, left column, bottom row, right column}, bounds included, as
        /// built in BuildExcelCellBuffer.
        /// </summary>
        private static bool IsInRect(int[] rect, int nRow, int nCol)
        {
            return nRow >= rect[0] && nRow <= rect[2] && nCol >= rect[1] && nCol <= rect[3];
        }
        #endregion

        #region COMポート
        /// <summary>
        /// タスクのCOMポートを開く: every port of the tasks' devices and foot switches (each port
        /// once; devices without a port were accepted as missing before) is opened and its device
        /// identified. On an error the message is shown, the ports are closed and false returned.
        /// </summary>
        public bool IsValidOpenComPort(object sender)
        {
            // Each enabled port of the task devices and foot switches is opened once, and every
            // one is opened as enabled.
            const string methodName = "FormMain.IsValidOpenComPort";
            var comList = new List<string>();
            var enableList = new List<bool>();

            // A port shared by several entries is opened once; disabled entries and entries
            // without a port are skipped.
            foreach (CommonModule.COMPORT_INFO info in CommonModule.m_strTaskComPort.Concat(CommonModule.m_strTaskComPortFSW))
            {
                if (!info.Enabled || string.IsNullOrEmpty(info.COMPort) || comList.Contains(info.COMPort))
                {
                    continue;
                }
                comList.Add(info.COMPort);
                enableList.Add(true);
            }

            // Nothing to open means no device can send a reading, so the run is refused.
            if (comList.Count == 0)
            {
                CommonModule.DisplayError(sender, ResourceModule.gMessage18, ResourceModule.gCaption1);
                return false;
            }

            ComLogger.Log.Debug(methodName, "Open " + string.Join(",", comList));
            // 要求発行しているCOMの実態を取得
            ComPortManage.CurEnableCOMPortStrArray = CommonModuleHelper.CreateNinshikiComPortList();
            // The ports are new: none has a receive event yet.
            m_bCommEventEnabled = false;
            // The previous armed state belongs to the ports being replaced, so it is dropped
            // before opening.
            m_tcpArmedPorts.Clear();
            // On failure CloseTaskComm undoes whatever OpenCom opened.
            if (!FormMainHelper.OpenCom(comList, enableList, sender, true, false))
            {
                CloseTaskComm();
                return false;
            }
            return true;
        }

        /// <summary>
        /// タスクのCOMポートを閉じる
        /// </summary>
        public void CloseTaskComm()
        {
            // Also used on every early exit of a start, so each step must work when nothing is
            // open.
            ComLogger.Log.Debug("FormMain.CloseTaskComm", "Start");
            // The timer is stopped first so no timed query runs against ports that are closing.
            StopElapsedTimer();
            // The events are unhooked before the ports close.
            EnableCommEvent(false);
            if (ComPortManage.IsOpenCom != null && ComPortManage.OpenComNameArray != null)
            {
                // The TCP debug ports end their wait for data.
                if (CommonModuleHelper.IsTcpDebugMode)
                {
                    // In TCP debug mode each port's pending read is ended before the ports are
                    // closed.
                    foreach (string portName in ComPortManage.OpenComNameArray)
                    {
                        if (!string.IsNullOrEmpty(portName))
                        {
                            ComPortManage.StopRecvEvent(portName);
                        }
                    }
                }
                FormMainHelper.CloseCom();
            }
            // Armed and queued ports refer to the closed ports and are forgotten, so they have no
            // effect on the next run.
            m_tcpArmedPorts.Clear();
            m_recvPortQueue.Clear();
        }

        /// <summary>
        /// 受信イベントの開始/停止: hooks SerialPort.DataReceived of every open port
        /// (ComPortManage.SetRecvEvent) or unhooks it. In TCP debug mode each port's
        /// ReadEventAsync raises SerialPortDataReceivedEvent once; it is started again after
        /// each event, and data that comes while the events are off waits until they are on.
        /// </summary>
        public void EnableCommEvent(bool bEnable)
        {
            // Without open ports there is nothing to hook, and the state is recorded as off.
            if (ComPortManage.OpenComNameArray == null || ComPortManage.IsOpenCom == null)
            {
                m_bCommEventEnabled = false;
                return;
            }
            // Repeated calls with the same state do nothing. This lets QueryDevices and the preset
            // code switch the events off and back on around their own requests.
            if (bEnable == m_bCommEventEnabled)
            {
                return;
            }

            // BeginInvoke in SerialPort_DataReceived needs a window handle, so one is created
            // before any event can come in.
            if (bEnable && !IsHandleCreated)
            {
                // The receive events are passed to the UI thread through this form.
                CreateHandle();
            }
            // The flag is set before the ports are visited, so an event that comes in during the
            // loop already sees the new state.
            m_bCommEventEnabled = bEnable;

            for (int i = 0; i < ComPortManage.OpenComNameArray.Length && i < ComPortManage.IsOpenCom.Length; i++)
            {
                string portName = ComPortManage.OpenComNameArray[i];
                if (string.IsNullOrEmpty(portName))
                {
                    continue;
                }
                // TCP ports are only armed when switching on. When switching off, a pending read
                // stays, and SerialPortDataReceivedEvent returns without reading while the flag is
                // off.
                if (CommonModuleHelper.IsTcpDebugMode)
                {
                    if (bEnable)
                    {
                        ArmTcpReadEvent(i);
                    }
                }
                else if (bEnable)
                {
                    // Ports that failed to open are not hooked.
                    if (ComPortManage.IsOpenCom[i])
                    {
                        ComPortManage.SetRecvEvent(portName);
                    }
                }
                else
                {
                    ComPortManage.StopRecvEvent(portName);
                }
            }
        }

        /// <summary>
        /// TCPデバッグ: waits for data on the port once (unless it already waits).
        /// </summary>
        private void ArmTcpReadEvent(int idx)
        {
            // Looks at one port by its index into the open port arrays.
            string portName = ComPortManage.OpenComNameArray[idx];
            var tcpPort = ComPortManage.SerialPortArray[idx] as SerialPortToTcpDebug;
            // Only an open TCP debug port that is not already waiting gets a read.
            if (tcpPort == null || !ComPortManage.IsOpenCom[idx] || m_tcpArmedPorts.Contains(portName))
            {
                return;
            }
            // The port is marked before the read starts, so a second call made before the data
            // comes in does nothing.
            m_tcpArmedPorts.Add(portName);
            tcpPort.ReadEventAsync();
        }

        /// <summary>
        /// SerialPort.DataReceived (a worker thread): passes the port to the UI thread.
        /// </summary>
        public void SerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Runs on a worker thread; only the port name is handed over, and all reading happens
            // on the UI thread.
            var port = sender as SerialPort;
            if (port == null)
            {
                return;
            }
            try
            {
                // Without a window handle the notice is dropped. BeginInvoke queues the call so
                // the worker thread does not wait for the UI.
                if (IsHandleCreated)
                {
                    BeginInvoke(new Action<string>(SerialPortDataReceivedEvent), port.PortName);
                }
            }
            catch (Exception ex)
            {
                ComLogger.Log.Exception("FormMain.SerialPort_DataReceived", ex);
            }
        }

        /// <summary>
        /// 受信処理 (UI thread): reads what the port holds into ComPortManage.RecieveData (hex
        /// text) and hands each complete frame on (ComPortReceiveEvent). Frames of a foot switch
        /// are passed on as they come.
        /// </summary>
        public void SerialPortDataReceivedEvent(string portName)
        {
            const string methodName = "FormMain.SerialPortDataReceivedEvent";
            // An unknown port name is ignored.
            int idx = ComPortManage.GetSerialPortIndexFromComName(portName);
            if (idx < 0)
            {
                return;
            }
            SerialPort port = ComPortManage.SerialPortArray[idx];
            bool bTcp = CommonModuleHelper.IsTcpDebugMode;
            // The TCP read that raised this call has finished, so the port no longer counts as
            // waiting.
            if (bTcp)
            {
                m_tcpArmedPorts.Remove(portName);
            }
            try
            {
                // A request in progress reads its own reply.
                if (!m_bCommEventEnabled || port == null || !ComPortManage.IsOpenCom[idx] || ComPortManage.QueryData[idx])
                {
                    return;
                }

                // Reading happens only while the events are on and no request of the port is in
                // progress (QueryData). Otherwise the bytes stay in the port for the request to
                // read.
                byte[] data = ReadPortBytes(port, bTcp);
                if (data.Length == 0)
                {
                    return;
                }
                if (Conversions.ToBoolean(CommonModule.m_nDebugLogEnabled))
                {
                    CommonModuleHelper.OutputDebugLogSerailPort(portName, data, false);
                }
                // The time of receipt is stored before the data is appended.
                new ComPortManage().SetRecvDateTime(idx, DateTime.Now);
                // New bytes are appended as text to what is already buffered, because a frame can
                // arrive split over several events.
                ComPortManage.RecieveData[idx] = (ComPortManage.RecieveData[idx] ?? string.Empty) + CommonModuleHelper.BytesToString(data);

                // Whole frames are taken out of the buffer; an incomplete tail stays for the next
                // event.
                DispatchReceivedFrames(idx, portName);
            }
            catch (Exception ex)
            {
                ComLogger.Log.Exception(methodName, ex);
            }
            finally
            {
                // The TCP debug port raises the event once per wait.
                if (bTcp && m_bCommEventEnabled && idx < ComPortManage.OpenComNameArray.Length)
                {
                    // Runs after a read, an early return or an exception alike, so a TCP port
                    // keeps waiting for data as long as the events are on.
                    ArmTcpReadEvent(idx);
                }
            }
        }

        /// <summary>
        /// Returns exactly the bytes read, and an empty array when there was nothing.
        /// </summary>
        private static byte[] ReadPortBytes(SerialPort port, bool bTcp)
        {
            byte[] buf;
            int nRead;
            if (bTcp)
            {
                // A TCP debug port is read into a buffer of up to 1024 bytes in one call.
                buf = new byte[1024];
                nRead = ((SerialPortToTcpDebug)port).Read(buf, 0, buf.Length);
            }
            else
            {
                // A serial port is read for the bytes it reports as waiting; with 3 bytes waiting,
                // 3 bytes are returned.
                int nCount = port.BytesToRead;
                buf = new byte[Math.Max(0, nCount)];
                nRead = nCount > 0 ? port.Read(buf, 0, nCount) : 0;
            }
            // The buffer is trimmed to the count actually read, and a negative count gives an
            // empty array.
            var result = new byte[Math.Max(0, nRead)];
            Array.Copy(buf, result, result.Length);
            return result;
        }

        /// <summary>
        /// Splits the receive buffer of a port into frames ended by CR: a two-way device's frame
        /// is parsed by ComPortReceiveEvent.Execute (value and unit, or "91n"), a one-way frame is
        /// the text up to CR.
        /// </summary>
        private void DispatchReceivedFrames(int idx, string portName)
        {
            // Foot switch data is passed on at once, whole and without waiting for a CR.
            CommonModule.USBIT_DATA usbIt = GetUsbItDataSafe(portName);
            if (IsFootSwitchType(usbIt.Type))
            {
                // The whole buffer is handed on as one ASCII text and then cleared.
                string text = CommonModuleHelper.ToAsciiStr(CommonModuleHelper.StringToBytes(ComPortManage.RecieveData[idx]));
                ComPortManage.RecieveData[idx] = string.Empty;
                ComPortReceiveEvent.CallPostTransferRecievedDataEvent(portName, text);
                return;
            }

            // Runs once for each CR found, so one buffer can hold several frames.
            while (true)
            {
                byte[] bytes = CommonModuleHelper.StringToBytes(ComPortManage.RecieveData[idx] ?? string.Empty);
                // A frame ends at the first CR byte (0x0D).
                int nCr = Array.IndexOf(bytes, (byte)0x0D);
                if (nCr < 0)
                {
                    // No frame is that long: what came is noise.
                    if (bytes.Length > 512)
                    {
                        // More than 512 bytes without a CR are thrown away; anything shorter waits
                        // for the rest of its frame.
                        ComPortManage.RecieveData[idx] = string.Empty;
                    }
                    return;
                }

                string strData;
                // ComPortReceiveEvent.Execute parses the port's whole buffer. The finally then
                // clears the buffer, so bytes after the first CR are dropped as well, and only the
                // first parsed element is passed on.
                if (CommonModuleHelper.IsTwoWayComPort(portName))
                {
                    try
                    {
                        string[] retDataArray;
                        new ComPortReceiveEvent().Execute(idx, out retDataArray, ComPortReceiveEvent.FROM_FORM_GUIDANCE);
                        strData = retDataArray[0];
                    }
                    finally
                    {
                        ComPortManage.RecieveData[idx] = string.Empty;
                    }
                }
                else
                {
                    // The frame is taken including its CR and cut by CutLinkingDataDegimatic; the
                    // bytes after it stay buffered. "01A+00012.345\r01A" leaves "01A" for later.
                    byte[] frame = new byte[nCr + 1];
                    Array.Copy(bytes, frame, frame.Length);
                    strData = CommonModuleHelper.CutLinkingDataDegimatic(CommonModuleHelper.ToAsciiStr(frame));
                    byte[] rest = new byte[bytes.Length - frame.Length];
                    Array.Copy(bytes, frame.Length, rest, 0, rest.Length);
                    ComPortManage.RecieveData[idx] = CommonModuleHelper.BytesToString(rest);
                }

                // A frame that parses to nothing is dropped, but the loop still looks for the next
                // one.
                if (!string.IsNullOrEmpty(strData))
                {
                    ComPortReceiveEvent.CallPostTransferRecievedDataEvent(portName, strData);
                }
            }
        }

        /// <summary>
        /// 受信通知 (COM番号): the data is held by ComPortReceiveEvent.
        /// </summary>
        public void TransferRecievedDataEvent(int nComNo)
        {
            // The port name is rebuilt from its number, so 3 becomes "COM3", and is queued before
            // the queue is drained.
            m_recvPortQueue.Enqueue("COM" + nComNo.ToString());
            TransferRecievedData();
        }

        /// <summary>
        /// 受信データの反映: every port with a notice, in order. A dialog shown while a reading is
        /// handled lets new notices in; they wait in the queue.
        /// </summary>
        public void TransferRecievedData()
        {
            // A call made while readings are being handled, for example from a dialog's message
            // loop, only adds to the queue; the running loop takes the new port in turn.
            if (m_bTransferring)
            {
                return;
            }
            m_bTransferring = true;
            try
            {
                while (m_recvPortQueue.Count > 0)
                {
                    string portName = m_recvPortQueue.Dequeue();
                    // The data is fetched only when the port's turn comes, so it is whatever
                    // ComPortReceiveEvent holds for the port at that moment.
                    string strData = ComPortReceiveEvent.GetPostData(portName);
                    UpdateRecieveData(strData, portName);
                }
            }
            catch (Exception ex)
            {
                // An exception ends the loop. Ports still in the queue wait there until the next
                // notice.
                ComLogger.Log.Exception("FormMain.TransferRecievedData", ex);
            }
            finally
            {
                // Cleared in every case, so an exception does not block later notices.
                m_bTransferring = false;
            }
        }
        #endregion

        #region 受信データの反映
        /// <summary>
        /// 受信データの反映: a reading (or a foot switch) arrived on a port. It is written into the
        /// next cell of the current task that its device fills, or typed as keystrokes.
        /// </summary>
        public void UpdateRecieveData(string strData, string strComPort)
        {
            // Data coming from a port event is never the answer to a request, so its conversion
            // follows the received path.
            ExecuteReceivedData(strData, strComPort, false);
        }

        private void ExecuteReceivedData(string strData, string strComPort, bool bFromQuery)
        {
            const string methodName = "FormMain.UpdateRecieveData";
            ComLogger.Log.Debug(methodName, string.Format("{0} = {1}", strComPort, strData));

            // Readings are dropped while no run is active, while it is paused or finished, while
            // an error dialog is open or while the next task is being prepared. These are the same
            // gates IsDataAcqActive checks.
            if (!m_bDataAcqRunning || CommonModule.m_bDataAcqPause || m_bOnErrorDaq || m_bNextTaskWating || CommonModule.m_bDataAcqComplete)
            {
                ComLogger.Log.Debug(methodName, "Skip");
                return;
            }
            // m_nCurGroupID is 1-based; a current task outside the list drops the reading.
            int g = CommonModule.m_nCurGroupID - 1;
            if (CommonModule.m_GroupDataList == null || g < 0 || g >= CommonModule.m_GroupDataList.Length)
            {
                return;
            }

            // The port decides the device: its ID and its type prefix (foot switch "FS", UWR
            // "UW").
            CommonModule.USBIT_DATA usbIt = GetUsbItDataSafe(strComPort);
            string strDevID = usbIt.DeviceID ?? string.Empty;

            // フットスイッチ
            if (IsFootSwitchType(usbIt.Type))
            {
                // A foot switch is an operation, never a reading.
                ExecuteFootSwitch(strDevID, strComPort);
                return;
            }

            // 受信データのチェック
            if (IsUWaveType(usbIt.Type) && !FormMainHelper.IsCheckUWaveFormat(strData))
            {
                // A UWR frame in the wrong format is dropped silently, with no error dialog.
                return;
            }
            if (!CommonModuleHelper.IsCheckMeasureData(strData, strComPort))
            {
                // Invalid measurement data opens the error dialog together with a status code
                // taken from the data or from the device.
                ExecuteDaqError(strDevID, strComPort, strData, GetStatusCode(strData, strComPort));
                return;
            }

            // Task process 0 writes Excel cells; any other value types keys.
            if (CommonModule.m_nTaskProcess == 0)
            {
                WriteExcelReading(g, strDevID, strComPort, strData, null);
            }
            else
            {
                WriteKeyEmuReading(g, strDevID, strComPort, strData, null, bFromQuery);
            }
        }

        /// <summary>
        /// 測定値を次のセルへ: finds the cell, writes the value (a number where the reading is one),
        /// colours it by the tolerance, writes the linked date/time cell, logs the reading and
        /// moves on. strText is the text of a foot switch text input instead of a reading.
        /// </summary>
        internal bool WriteExcelReading(int g, string strDevID, string strComPort, string strData, string strText)
        {
            const string methodName = "FormMain.WriteExcelReading";
            object value;
            string strDisp;
            // Text from a foot switch text input is written as it is, with no number conversion or
            // tolerance check.
            if (strText != null)
            {
                value = strText;
                strDisp = strText;
            }
            else
            {
                ConvertExcelValue(strData, strComPort, out value, out strDisp);
            }

            int k, idx;
            // A UWR frame carries a channel that must match the cell's device. -1 searches every
            // range. Without a matching cell the reading is only logged and dropped.
            if (!FindExcelTarget(g, strDevID, GetUWaveChannel(strData), -1, out k, out idx))
            {
                ComLogger.Log.Debug(methodName, "No cell for " + strDevID);
                return false;
            }

            // On a write failure the target does not move, so the same cell waits for the next
            // reading.
            if (!WriteCell(g, k, idx, value, strComPort))
            {
                return false;
            }

            // Only a successful write changes the reading shown in the guidance and goes into the
            // measure log.
            m_strLastDispData = strDisp;
            FormGuidanceHelper.MeasureLogWrite(g, k, strDisp, strComPort, MeasureLog.OPE_TYPE.RECV);
            AfterTargetChanged(g);
            return true;
        }

        /// <summary>
        /// The value written for a reading: a one-way frame "01A+00012.345", a two-way value
        /// "12.345mm" or a UWR frame "DT1..." gives the number; anything else its text.
        /// </summary>
        internal static void ConvertExcelValue(string strData, string strComPort, out object value, out string strDisp)
        {
            string strNum;
            // A UWR frame carries its number in 12 characters from index 7; the display also adds
            // the unit.
            if (strData.StartsWith("DT1") && strData.Length >= 19)
            {
                strNum = strData.Substring(7, 12);
                strDisp = CommonModuleHelper.ConvertDecimalForDigimatic(strData, 7, 12) + CommonModuleHelper.ConvertUWaveUnit(strData);
            }
            else if (CommonModuleHelper.IsTwoWayComPort(strComPort))
            {
                // A two-way value is split from its unit, so "12.345mm" gives "12.345" for the
                // number.
                strNum = CommonModuleHelper.UnitSplit(strData)[0];
                strDisp = CommonModuleHelper.ConvertDecimalForTwoWay(strData);
            }
            else
            {
                strNum = CommonModuleHelper.GetMeasureData(strData);
                // The display of a one-way frame converts what follows "01A"; any other frame is
                // shown as received.
                strDisp = strData.StartsWith("01A") && strData.Length > 3 ? CommonModuleHelper.ConvertDecimalForDigimatic(strData, 3, strData.Length - 3) : strData;
            }

            double dValue;
            // A number parsed in the standard format is written as a double, so the tolerance
            // colouring applies. Otherwise the received text (not the cut number) goes into the
            // cell.
            if (CommonModuleHelper.TryDoubleParseStandard(strNum.Trim(), out dValue))
            {
                value = dValue;
            }
            else
            {
                value = strData;
            }
        }

        /// <summary>
        /// 書き込み先のセル: in a sequential task the cell at the target of the first unfinished
        /// range, when the device fills it; in a batch task the first cell from the target on that
        /// the device fills and that is still empty; in an individual task the target of the
        /// device's own range. nExcelIndex -1 looks at every range.
        /// </summary>
        internal bool FindExcelTarget(int g, string strDevID, int nChannel, int nExcelIndex, out int k, out int idx)
        {
            k = -1;
            idx = -1;
            CommonModule.GROUP_DATA gd = CommonModule.m_GroupDataList[g];
            // A task without cell buffers or targets (key input) has no cell to find.
            if (gd.ExcelCellAddressBuf == null || gd.TargetIndex == null)
            {
                return false;
            }

            for (int n = 0; n < gd.ExcelCellAddressBuf.Length; n++)
            {
                if (nExcelIndex >= 0 && n != nExcelIndex)
                {
                    continue;
                }
                CommonModule.EXCEL_CELLINFO[] buf = gd.ExcelCellAddressBuf[n];
                int t = gd.TargetIndex[n];
                // A range whose target has reached its length is finished and is passed over.
                if (buf == null || t >= buf.Length)
                {
                    continue;
                }
                if (gd.TaskType == 1)
                {
                    // In a batch task the first cell at or after the target that is still empty
                    // and belongs to the device is taken. Devices can therefore fill their cells
                    // in any order.
                    for (int i = t; i < buf.Length; i++)
                    {
                        if (!buf[i].Entered && IsCellDevice(gd, buf[i], strDevID, nChannel))
                        {
                            k = n;
                            idx = i;
                            return true;
                        }
                    }
                }
                else
                {
                    // Sequential and individual tasks accept only the target cell itself.
                    if (IsCellDevice(gd, buf[t], strDevID, nChannel))
                    {
                        k = n;
                        idx = t;
                        return true;
                    }
                    // In a sequential task the first unfinished range decides. A device that does
                    // not fill its target gets no cell, even if a later range would fit.
                    if (gd.TaskType == 0)
                    {
                        // 順次: only the first unfinished range is open
                        return false;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Whether the device fills the cell. A port that is not a known device (the debug feed
        /// FormMainHelper.QueryDataAcqExcelForSimple) fills the target as it is.
        /// </summary>
        private static bool IsCellDevice(CommonModule.GROUP_DATA gd, CommonModule.EXCEL_CELLINFO cell, string strDevID, int nChannel)
        {
            // An empty device ID (a port that is not a known device) matches any cell.
            if (string.IsNullOrEmpty(strDevID))
            {
                return true;
            }
            // The device's ID must be in the cell's ID list; a cell without IDs accepts no known
            // device.
            if (cell.DeviceID == null || Array.IndexOf(cell.DeviceID, strDevID) < 0)
            {
                return false;
            }
            // Device types 10 and 12 must also match on the UWR channel.
            return IsUWaveChannelOf(gd, cell.DeviceIndex, cell.DeviceType, nChannel);
        }

        private static bool IsUWaveChannelOf(CommonModule.GROUP_DATA gd, int nDeviceIndex, int nDeviceType, int nChannel)
        {
            // Only device types 10 and 12 compare channels. A frame without a channel, or a cell
            // without an owner, always matches.
            if (nChannel < 0 || nDeviceIndex < 0 || (nDeviceType != 10 && nDeviceType != 12))
            {
                return true;
            }
            int nCh;
            // The channel is the first setting of the owning device; when it is absent or cannot
            // be parsed, any channel matches.
            if (gd.UWaveTChannel == null || gd.UWaveTChannel[nDeviceIndex] == null || !int.TryParse(gd.UWaveTChannel[nDeviceIndex][0], out nCh))
            {
                return true;
            }
            return nCh == nChannel;
        }

        /// <summary>
        /// UWAVETのチャンネル ("DT1" + channel + group ...), -1 when the frame has none.
        /// </summary>
        private static int GetUWaveChannel(string strData)
        {
            int nCh;
            // The two characters after "DT1" are the channel, so "DT103..." gives 3. Anything else
            // gives -1.
            if (strData != null && strData.StartsWith("DT1") && strData.Length >= 5 && int.TryParse(strData.Substring(3, 2), out nCh))
            {
                return nCh;
            }
            return -1;
        }

        /// <summary>
        /// セルへの書き込み: the cell of the current repeat gets the value, the tolerance colour
        /// and the date/time of its linked cell; it is kept for Cancel.
        /// </summary>
        private bool WriteCell(int g, int k, int idx, object value, string strComPort)
        {
            const string methodName = "FormMain.WriteCell";
            // Refs to the task and the cell, so the entered flag, the colours and the targets
            // below change the shared buffers.
            ref CommonModule.GROUP_DATA gd = ref CommonModule.m_GroupDataList[g];
            ref CommonModule.EXCEL_CELLINFO cell = ref gd.ExcelCellAddressBuf[k][idx];
            int nRep = GetRepeatIndex();
            // The entry records everything Cancel needs to take the write back, including the
            // address resolved for the current repeat.
            var entry = new DaqEntry
            {
                Group = g,
                Block = k,
                Cell = idx,
                RepeatIndex = nRep,
                PrevTarget = gd.TargetIndex[k],
                Address = GetRepeatAddress(cell.RepeatCellAddress, cell.CellAddress, nRep),
                DateTimeAddress = GetRepeatAddress(cell.RepeatDateTimeCellAddress, cell.DateTimeCellAddress, nRep),
                ComPort = strComPort,
            };

            try
            {
                // The task's book and sheet are selected for every write, because several ranges
                // can use different books.
                dynamic sheet = OpenTaskSheet(g, k);
                dynamic range = sheet.Range(entry.Address);
                range.Value = value;

                // 公差判定
                int nColor;
                // Only numbers with valid tolerance limits are coloured. The old colour index is
                // kept in the entry and in the cell's per-repeat slot before it is overwritten.
                if (value is double && GetToleranceColor(cell, (double)value, out nColor))
                {
                    entry.OldColorIndex = Conversions.ToInteger(range.Interior.ColorIndex);
                    entry.Colored = true;
                    if (cell.ColorIndex != null && nRep < cell.ColorIndex.Length)
                    {
                        cell.ColorIndex[nRep] = entry.OldColorIndex;
                    }
                    // Color takes the BGR value from GetToleranceColor.
                    range.Interior.Color = nColor;
                }

                // 日時入力
                if (!string.IsNullOrEmpty(entry.DateTimeAddress))
                {
                    // The linked cell gets the current time, at the same repeat shift as the
                    // value.
                    sheet.Range(entry.DateTimeAddress).Value = DateTime.Now;
                }
            }
            catch (Exception ex)
            {
                // On any Excel error the message is shown and none of the state below changes, so
                // the target stays on this cell and nothing can be cancelled.
                ComLogger.Log.Exception(methodName, ex);
                ShowExcelWriteError(g, k);
                return false;
            }

            cell.Entered = true;
            gd.LastCellIndex = idx;
            // The per-range record is updated only for ranges within its length.
            if (k < CommonModule.m_nPreExcelBufIndex.Length)
            {
                CommonModule.m_nPreExcelBufIndex[k] = idx;
            }
            CommonModule.m_nLastProjectRepeatNo = CommonModule.m_nCurProjectRepeatNo;
            // The target moves to the first empty cell. In a batch task with cells 0 (device A)
            // and 1 (device B), B's reading leaves the target at 0; A's then fills cell 0 and the
            // target jumps to 2.
            gd.TargetIndex[k] = GetNextTarget(gd.ExcelCellAddressBuf[k], gd.TargetIndex[k]);
            // Pushed only after a successful write, so Cancel never takes back a write that did
            // not happen.
            m_entryStack.Push(entry);
            return true;
        }

        /// <summary>
        /// The per-repeat address is used when it exists; otherwise the cell's own address.
        /// </summary>
        private static string GetRepeatAddress(string[] repeatAddress, string strAddress, int nRep)
        {
            if (repeatAddress != null && nRep < repeatAddress.Length && !string.IsNullOrEmpty(repeatAddress[nRep]))
            {
                return repeatAddress[nRep];
            }
            return strAddress;
        }

        /// <summary>
        /// The first cell from nFrom on that is not entered (the range length when none is left).
        /// </summary>
        private static int GetNextTarget(CommonModule.EXCEL_CELLINFO[] buf, int nFrom)
        {
            // Reaching the range length means the range is done, which is what IsTaskComplete
            // checks.
            int i = Math.Max(0, nFrom);
            while (i < buf.Length && buf[i].Entered)
            {
                i++;
            }
            return i;
        }

        /// <summary>
        /// 公差の色: within the limits the pass colour, above the upper or below the lower limit
        /// the fail colours of itpak.ini, as an Excel colour (BGR).
        /// </summary>
        private static bool GetToleranceColor(CommonModule.EXCEL_CELLINFO cell, double dValue, out int nColor)
        {
            nColor = 0;
            double dUp, dDn;
            // Colouring needs both limits, both must parse, and upper must be greater than lower;
            // otherwise the cell keeps its colour.
            if (string.IsNullOrEmpty(cell.KousaUpVal) || string.IsNullOrEmpty(cell.KousaDnVal)
                || !CommonModuleHelper.TryDoubleParseStandard(cell.KousaUpVal, out dUp)
                || !CommonModuleHelper.TryDoubleParseStandard(cell.KousaDnVal, out dDn)
                || dUp <= dDn)
            {
                return false;
            }
            string strColor;
            // Limits 10.05 and 9.95: 10.1 is above (high fail colour), 9.9 below (low fail
            // colour), 10.0 or a value exactly on a limit passes.
            if (dValue > dUp)
            {
                strColor = CommonModule.m_kousaNgHightCol;
            }
            else if (dValue < dDn)
            {
                strColor = CommonModule.m_kousaNgLowCol;
            }
            else
            {
                strColor = CommonModule.m_kousaGoCol;
            }
            // A colour setting shorter than 7 characters is not applied.
            if (string.IsNullOrEmpty(strColor) || strColor.Length < 7)
            {
                return false;
            }
            try
            {
                // ColorTranslator.ToOle gives the BGR value Excel expects; a colour text that
                // cannot be converted is logged and skipped.
                nColor = ColorTranslator.ToOle(CommonModuleHelper.ConvertStrToColor(strColor));
                return true;
            }
            catch (Exception ex)
            {
                ComLogger.Log.Exception("FormMain.GetToleranceColor", ex);
                return false;
            }
        }

        /// <summary>
        /// タスクのブックとシートを開いて返す (ComExcel.OpenExcelBook sets m_oBook and m_oSheet)
        /// </summary>
        private dynamic OpenTaskSheet(int g, int k)
        {
            string strBook = CommonModule.m_GroupDataList[g].ExcelBookName[k];
            string strSheet = CommonModule.m_GroupDataList[g].ExcelSheetName[k];
            // OpenExcelBook receives both the file name and the full path and sets m_oSheet, which
            // is returned as the target sheet.
            m_comExcel.OpenExcelBook(g, Path.GetFileName(strBook), strBook, strSheet, false);
            return m_oSheet;
        }

        private void ShowExcelWriteError(int g, int k)
        {
            string strBook = CommonModule.m_GroupDataList[g].ExcelBookName[k];
            string strSheet = CommonModule.m_GroupDataList[g].ExcelSheetName[k];
            // The guidance buttons are off while the message is open, so no operation starts in
            // the meantime.
            FormFactory.FormGuidance.EnableViewButtonStatus(false);
            string strMsg = ResourceModule.gMessage36 + "\r\n" + ResourceModule.gMessage37 + "\r\n" + ResourceModule.gBookName + " = " + strBook + "\r\n" + ResourceModule.gSheetname + " = " + strSheet;
            CommonModule.DisplayError(this, strMsg, ResourceModule.gCaption1);
            FormFactory.FormGuidance.EnableViewButtonStatus(true);
        }

        /// <summary>
        /// キー入力: the reading of the device (in a sequential task the device whose turn it is)
        /// is converted (FormMainHelper.ConvertMesureData*) and typed, followed by the task's
        /// control key. strText is a foot switch text instead of a reading.
        /// </summary>
        internal bool WriteKeyEmuReading(int g, string strDevID, string strComPort, string strData, string strText, bool bFromQuery)
        {
            const string methodName = "FormMain.WriteKeyEmuReading";
            ref CommonModule.GROUP_DATA gd = ref CommonModule.m_GroupDataList[g];
            // A task without links types nothing.
            if (gd.KeyEmuLinkBuf == null || gd.KeyEmuLinkBuf[0] == null || gd.KeyEmuLinkBuf[0].Length == 0)
            {
                return false;
            }
            CommonModule.KEYEMU_INFO[] buf = gd.KeyEmuLinkBuf[0];
            int nChannel = GetUWaveChannel(strData);

            int nSlot = -1;
            // In a sequential task only the device whose turn it is may type. Any other device's
            // reading is dropped.
            if (gd.TaskType == 0)
            {
                int t = (gd.TargetIndex != null && gd.TargetIndex.Length > 0) ? gd.TargetIndex[0] : 0;
                if (t < buf.Length && IsKeyEmuDevice(gd, buf[t], t, strDevID, nChannel))
                {
                    nSlot = t;
                }
            }
            else
            {
                // Otherwise the first link whose device matches types the reading.
                for (int i = 0; i < buf.Length; i++)
                {
                    if (IsKeyEmuDevice(gd, buf[i], i, strDevID, nChannel))
                    {
                        nSlot = i;
                        break;
                    }
                }
            }
            if (nSlot < 0)
            {
                ComLogger.Log.Debug(methodName, "No input for " + strDevID);
                return false;
            }

            // One timestamp serves both the conversion and the log row.
            DateTime dtNow = DateTime.Now;
            string strKey;
            string strDisp;
            if (strText != null)
            {
                strKey = strText;
                strDisp = strText;
            }
            else
            {
                string[] conv;
                // A received reading and a requested one are converted differently. Requested UWR
                // types (10, 12) have their own conversion by task.
                if (!bFromQuery)
                {
                    conv = FormMainHelper.ConvertMesureDataForKeyEmuRecved(buf[nSlot].DeviceType, strData, strComPort, dtNow);
                }
                else if (buf[nSlot].DeviceType == 10 || buf[nSlot].DeviceType == 12)
                {
                    conv = FormMainHelper.ConvertMesureDataForUWaveKeyEmu(g, strComPort, strData, dtNow);
                }
                else
                {
                    conv = FormMainHelper.ConvertMesureDataForKeyEmu(g, strComPort, strData, dtNow);
                }
                // Element 0 is typed and element 1 is shown in the guidance.
                strKey = conv[0];
                strDisp = conv[1];
            }

            SendKeyText(strKey, gd.ControlCode);
            // Only text that no control key has moved on from can be taken back.
            m_strLastKeyText = gd.ControlCode == 0 ? strKey : string.Empty;
            m_strLastDispData = strDisp;
            MeasureLog.Write(CommonModule.m_strCurProjectName ?? string.Empty, dtNow, strDisp, string.Empty, MeasureLog.OPE_TYPE.RECV, strComPort);

            // The turn passes on in a circle: with 3 devices, slot 2 hands over to slot 0.
            if (gd.TaskType == 0 && gd.TargetIndex != null && gd.TargetIndex.Length > 0)
            {
                gd.TargetIndex[0] = (nSlot + 1) % buf.Length;
            }
            // IsTaskComplete is always false for key input, so only the guidance changes here.
            AfterTargetChanged(g);
            return true;
        }

        private static bool IsKeyEmuDevice(CommonModule.GROUP_DATA gd, CommonModule.KEYEMU_INFO info, int nSlot, string strDevID, int nChannel)
        {
            // The slot index is also the device index, because BuildKeyEmuLinkBuffer makes one
            // link per device in task order.
            if (string.IsNullOrEmpty(strDevID))
            {
                return true;
            }
            if (info.DeviceID == null || Array.IndexOf(info.DeviceID, strDevID) < 0)
            {
                return false;
            }
            return IsUWaveChannelOf(gd, nSlot, info.DeviceType, nChannel);
        }

        /// <summary>
        /// 文字列をキー入力 (CommonModule.KeyEvent), then the control code of the task: 1 Enter,
        /// 2 Up, 3 Down, 4 Right, 5 Left, 6 Tab.
        /// </summary>
        private static void SendKeyText(string strText, int nControlCode)
        {
            try
            {
                // Characters above 0xFF are skipped, as are characters for which VkKeyScan finds
                // no key (0xFFFF).
                foreach (char c in strText ?? string.Empty)
                {
                    if (c > 0xFF)
                    {
                        continue;
                    }
                    int nScan = CommonModule.VkKeyScan((byte)c) & 0xFFFF;
                    if (nScan == 0xFFFF)
                    {
                        continue;
                    }
                    // VkKeyScan returns the virtual key in the low byte and the Shift state in bit
                    // 0x100. Shift is pressed around the key when that bit is set.
                    short nVk = (short)(nScan & 0xFF);
                    bool bShift = (nScan & 0x100) != 0;
                    if (bShift)
                    {
                        CommonModule.KeyEvent(CommonModule.VK_SHIFT, CommonModule.KEY_DOWN);
                    }
                    CommonModule.KeyEvent(nVk, CommonModule.KEY_DOWN);
                    CommonModule.KeyEvent(nVk, CommonModule.KEY_UP);
                    if (bShift)
                    {
                        CommonModule.KeyEvent(CommonModule.VK_SHIFT, CommonModule.KEY_UP);
                    }
                }

                int nControlKey;
                // Codes outside 1 to 6, including 0, send no control key; that is why Cancel can
                // erase the last text only in that case.
                switch (nControlCode)
                {
                    case 1: nControlKey = CommonModule.VK_RETURN; break;
                    case 2: nControlKey = CommonModule.VK_UP; break;
                    case 3: nControlKey = CommonModule.VK_DOWN; break;
                    case 4: nControlKey = CommonModule.VK_RIGHT; break;
                    case 5: nControlKey = CommonModule.VK_LEFT; break;
                    case 6: nControlKey = CommonModule.VK_TAB; break;
                    default: nControlKey = 0; break;
                }
                if (nControlKey != 0)
                {
                    CommonModule.KeyEvent((short)nControlKey, CommonModule.KEY_DOWN);
                    CommonModule.KeyEvent((short)nControlKey, CommonModule.KEY_UP);
                }
            }
            catch (Exception ex)
            {
                // An exception stops typing; the characters already sent stay.
                ComLogger.Log.Exception("FormMain.SendKeyText", ex);
            }
        }

        /// <summary>
        /// 取込エラー: unless further errors are ignored, ErrorConfirmDlg shows the device, the data
        /// and the status code; Retry requests the device again.
        /// </summary>
        private void ExecuteDaqError(string strDevID, string strComPort, string strData, string strStatusCode)
        {
            const string methodName = "FormMain.ExecuteDaqError";
            ComLogger.Log.Info(methodName, string.Format("{0} {1} {2} ({3})", strDevID, strComPort, strData, strStatusCode));
            // With further errors ignored, the error is only logged and the reading is dropped.
            if (CommonModule.m_nIgnoreDaqError == 1)
            {
                return;
            }

            // While the dialog is open all other readings and operations are refused, and the
            // guidance buttons are off.
            m_bOnErrorDaq = true;
            DialogResult result;
            FormFactory.FormGuidance.EnableViewButtonStatus(false);
            try
            {
                using (var dlg = new ErrorConfirmDlg())
                {
                    dlg.SetErrorDeviceNoInfo(strDevID, strData, strStatusCode);
                    result = dlg.ShowDialog(this);
                }
            }
            finally
            {
                FormFactory.FormGuidance.EnableViewButtonStatus(true);
                // Both are restored even when the dialog throws.
                m_bOnErrorDaq = false;
            }

            // Cancel is the Retry button
            if (result == DialogResult.Cancel && m_bDataAcqRunning && IsQueryDevicePort(strComPort))
            {
                // Retry asks the device again. A failing answer comes back here, so Retry can
                // repeat for as long as the user keeps choosing it.
                QueryDevices(new List<string[]> { new string[] { strComPort, strDevID } });
            }
        }

        private static string GetStatusCode(string strData, string strComPort)
        {
            // A "91" status frame carries its code in the third character, so "915" gives "5".
            if (!string.IsNullOrEmpty(strData) && strData.StartsWith("91") && strData.Length >= 3)
            {
                return strData.Substring(2, 1);
            }
            // Otherwise the device's last error code is used, or an empty text when there is none.
            USB_ST_DATA st = CommonModuleHelper.GetUsbSTData(strComPort);
            if (st != null && !string.IsNullOrEmpty(st.ErrCode))
            {
                return st.ErrCode;
            }
            return string.Empty;
        }
        #endregion

        #region フットスイッチ
        /// <summary>
        /// フットスイッチ: a switch of a text input of the task writes (or types) its text; any
        /// other switch does its function of the task: 0 query, 1 cancel, 2 skip, 3 zero set,
        /// 4 preset, 5 peak reset. In an individual task a switch acts on its own device.
        /// </summary>
        private void ExecuteFootSwitch(string strFswID, string strComPort)
        {
            const string methodName = "FormMain.ExecuteFootSwitch";
            // gd is only read here; the writes go through WriteExcelReading and
            // WriteKeyEmuReading.
            int g = CommonModule.m_nCurGroupID - 1;
            CommonModule.GROUP_DATA gd = CommonModule.m_GroupDataList[g];

            // 文字列入力
            for (int j = 0; j < gd.DeviceCount; j++)
            {
                // Text inputs are devices of the string or foot switch type. Their ID list holds
                // the switches, and each switch has a text at the same position.
                if (gd.DeviceType[j] != CommonModule.DEVTYPE_STRING && gd.DeviceType[j] != CommonModule.DEVTYPE_FSW)
                {
                    continue;
                }
                // The switch's position in the device's list chooses the text; a switch that is
                // not in the list is tried against the next device.
                int n = gd.DeviceID[j] == null ? -1 : Array.IndexOf(gd.DeviceID[j], strFswID);
                if (n < 0)
                {
                    continue;
                }
                // A missing text writes an empty text.
                string strText = (gd.TextData[j] != null && n < gd.TextData[j].Length) ? gd.TextData[j][n] : string.Empty;
                m_bFSWTextInput = true;
                try
                {
                    if (CommonModule.m_nTaskProcess == 0)
                    {
                        // The switch ID is passed as the device ID, so the write finds the cells
                        // of this text input.
                        WriteExcelReading(g, strFswID, strComPort, string.Empty, strText ?? string.Empty);
                    }
                    else
                    {
                        WriteKeyEmuReading(g, strFswID, strComPort, string.Empty, strText ?? string.Empty, false);
                    }
                }
                finally
                {
                    m_bFSWTextInput = false;
                }
                // A switch that belongs to a text input never runs a function, even if it is also
                // listed there.
                return;
            }

            // 機能
            if (gd.FSWID == null)
            {
                return;
            }
            for (int s = 0; s < gd.FSWID.Length; s++)
            {
                int n = gd.FSWID[s] == null ? -1 : Array.IndexOf(gd.FSWID[s], strFswID);
                if (n < 0)
                {
                    continue;
                }
                // FSWFunction runs parallel to FSWID, so the switch's position picks its function.
                int nFunction = gd.FSWFunction[s][n];
                // In an individual task the switch's list index is also the range it acts on;
                // elsewhere every range counts.
                int nExcelIndex = gd.TaskType == 2 ? s : -1;
                ComLogger.Log.Debug(methodName, string.Format("{0} Function = {1}", strFswID, nFunction));
                // A function number outside 0 to 5 does nothing.
                switch (nFunction)
                {
                    case 0:
                        DataAcqQueryCore(nExcelIndex);
                        break;
                    case 1:
                        DataAcqCancelCore(nExcelIndex);
                        break;
                    case 2:
                        DataAcqSkipCore(nExcelIndex);
                        break;
                    case 3:
                        DataAcqDeviceCommandCore("ZeroSet", nExcelIndex);
                        break;
                    case 4:
                        DataAcqDeviceCommandCore("Preset", nExcelIndex);
                        break;
                    case 5:
                        DataAcqDeviceCommandCore("PeakReset", nExcelIndex);
                        break;
                }
                // Only the first list that holds the switch is used.
                return;
            }
        }
        #endregion

        #region ファンクションキー (hooklib, hookctrl.dll)
        /// <summary>
        /// ファンクションキー: the task's keys for request, cancel and skip (FunctionKeyOption
        /// 0 = "-", n = Fn) go to the keyboard hook, which is given this window when the first
        /// task with a key starts and is reset when the run moves to another task.
        /// </summary>
        private void SetFunctionKeyHook(int[] keys)
        {
            // The hook is initialised once per run, on the first task that has a key, and is only
            // reset for later tasks. A task without keys leaves the hook reset with no key set.
            if (m_bFunctionKeyHook)
            {
                hooklib.resethook();
            }
            else if (keys.Any(n => n > 0))
            {
                hooklib.initHook(Handle.ToInt32());
                m_bFunctionKeyHook = true;
            }
            // The order query, cancel, skip matches FunctionKeyOption entries 0, 1 and 2.
            Action<int>[] setHooks = { hooklib.setQueryHook, hooklib.setCancelHook, hooklib.setSkipHook };
            for (int i = 0; i < keys.Length && i < setHooks.Length; i++)
            {
                if (keys[i] > 0)
                {
                    // An option n selects the n-th function key from F1, so 3 gives F3. 0 sets no
                    // key.
                    setHooks[i](CommonModule.VK_F1 + keys[i] - 1);
                }
            }
        }

        private void FreeFunctionKeyHook()
        {
            // Freed only when it was initialised, and marked free so the next run initialises it
            // again.
            if (m_bFunctionKeyHook)
            {
                hooklib.freehook();
                m_bFunctionKeyHook = false;
            }
        }

        /// <summary>
        /// The hook's notice of a function key starts what the guidance window's button starts.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // The hook's message is handled here and not passed on. A WParam outside 0 to 2 does
            // nothing.
            if (m.Msg == CommonModule.WM_HOOKKEY)
            {
                switch (m.WParam.ToInt32())
                {
                    case 0:
                        DataAcqQuery();
                        break;
                    case 1:
                        DataAcqCancel();
                        break;
                    case 2:
                        DataAcqSkip();
                        break;
                }
                return;
            }
            base.WndProc(ref m);
        }
        #endregion

        #region ガイダンス操作 (called by FormGuidance)
        /// <summary>
        /// データ要求: the devices whose readings are awaited are asked for one.
        /// </summary>
        public void DataAcqQuery()
        {
            // -1 means every range of the task, the same as the guidance buttons.
            DataAcqQueryCore(-1);
        }

        /// <summary>
        /// データ取消: the last reading of the task is taken back.
        /// </summary>
        public void DataAcqCancel()
        {
            DataAcqCancelCore(-1);
        }

        /// <summary>
        /// スキップ: the awaited cell (or device) is passed over.
        /// </summary>
        public void DataAcqSkip()
        {
            DataAcqSkipCore(-1);
        }

        /// <summary>
        /// ゼロセット / プリセット / ピークリセット ("ZeroSet", "Preset", "PeakReset")
        /// </summary>
        public void DataAcqDeviceCommand(string strCommand)
        {
            DataAcqDeviceCommandCore(strCommand, -1);
        }

        private bool IsDataAcqActive()
        {
            // The same gates as ExecuteReceivedData, so operations are ignored whenever readings
            // would be.
            return m_bDataAcqRunning && !CommonModule.m_bDataAcqPause && !m_bOnErrorDaq && !m_bNextTaskWating && !CommonModule.m_bDataAcqComplete;
        }

        private void DataAcqQueryCore(int nExcelIndex)
        {
            if (!IsDataAcqActive())
            {
                return;
            }
            // The targets depend on what the current task still awaits.
            QueryDevices(CollectQueryTargets(CommonModule.m_nCurGroupID - 1, nExcelIndex));
        }

        /// <summary>
        /// 要求対象の機器 { COM port, device ID }: devices that answer a request (measuring
        /// devices on a wire; UWR sends by itself).
        /// </summary>
        private List<string[]> CollectQueryTargets(int g, int nExcelIndex)
        {
            var list = new List<string[]>();
            // An index outside the task list gives no target, and the guidance then disables the
            // request button.
            if (CommonModule.m_GroupDataList == null || g < 0 || g >= CommonModule.m_GroupDataList.Length)
            {
                return list;
            }
            CommonModule.GROUP_DATA gd = CommonModule.m_GroupDataList[g];

            if (CommonModule.m_nTaskProcess == 0)
            {
                if (gd.ExcelCellAddressBuf == null)
                {
                    return list;
                }
                for (int k = 0; k < gd.ExcelCellAddressBuf.Length; k++)
                {
                    if (nExcelIndex >= 0 && k != nExcelIndex)
                    {
                        continue;
                    }
                    CommonModule.EXCEL_CELLINFO[] buf = gd.ExcelCellAddressBuf[k];
                    // A finished range is passed over.
                    int t = gd.TargetIndex[k];
                    if (t >= buf.Length)
                    {
                        continue;
                    }
                    if (gd.TaskType == 1)
                    {
                        // 一括: every device with an empty cell left
                        for (int i = t; i < buf.Length; i++)
                        {
                            if (!buf[i].Entered)
                            {
                                // A batch task asks every device that still has an empty cell,
                                // starting from the target.
                                AddQueryTargets(list, buf[i].DeviceType, buf[i].DeviceID, buf[i].COMPort);
                            }
                        }
                    }
                    else
                    {
                        // Sequential and individual tasks ask only the device of the target cell.
                        // A sequential task stops at its first unfinished range.
                        AddQueryTargets(list, buf[t].DeviceType, buf[t].DeviceID, buf[t].COMPort);
                        if (gd.TaskType == 0)
                        {
                            break;
                        }
                    }
                }
            }
            else if (gd.KeyEmuLinkBuf != null && gd.KeyEmuLinkBuf[0] != null)
            {
                CommonModule.KEYEMU_INFO[] buf = gd.KeyEmuLinkBuf[0];
                for (int i = 0; i < buf.Length; i++)
                {
                    // A sequential key input task asks only the device whose turn it is; other
                    // tasks ask every device.
                    if (gd.TaskType == 0 && gd.TargetIndex != null && gd.TargetIndex.Length > 0 && i != gd.TargetIndex[0])
                    {
                        continue;
                    }
                    AddQueryTargets(list, buf[i].DeviceType, buf[i].DeviceID, buf[i].COMPort);
                }
            }
            return list;
        }

        private static void AddQueryTargets(List<string[]> list, int nDeviceType, string[] ids, string[] ports)
        {
            if (ids == null || ports == null)
            {
                return;
            }
            for (int n = 0; n < ids.Length && n < ports.Length; n++)
            {
                // UWR receivers, foot switches and ports that are not open are never asked.
                if (!IsQueryDevicePort(ports[n]))
                {
                    continue;
                }
                // One request per port, even when several cells or IDs use it.
                if (list.Any(x => x[0] == ports[n]))
                {
                    continue;
                }
                list.Add(new string[] { ports[n], ids[n] });
            }
        }

        /// <summary>
        /// A wired measuring device that is open (ITN, DP1): UWR receivers and FSW foot switches
        /// are not asked.
        /// </summary>
        private static bool IsQueryDevicePort(string strComPort)
        {
            // A port without an open serial port index cannot be asked.
            if (string.IsNullOrEmpty(strComPort) || ComPortManage.GetSerialPortIndexFromComName(strComPort) < 0)
            {
                return false;
            }
            string strType = GetUsbItDataSafe(strComPort).Type;
            return !IsFootSwitchType(strType) && !IsUWaveType(strType);
        }

        /// <summary>
        /// 要求と受信: the receive events are off while the devices are asked; each answer then
        /// goes the way of a received reading.
        /// </summary>
        private void QueryDevices(List<string[]> targets)
        {
            const string methodName = "FormMain.QueryDevices";
            // Without targets nothing is asked and the receive events stay as they are.
            if (targets.Count == 0)
            {
                return;
            }
            int g = CommonModule.m_nCurGroupID - 1;
            var results = new List<object[]>();

            // With the events off each request reads its own answer. The answers are handled only
            // after the events are back on, because handling one can show dialogs or start the
            // next task.
            EnableCommEvent(false);
            try
            {
                foreach (string[] target in targets)
                {
                    // The request row is logged before the device is asked.
                    WriteRequestLog(g, target[0], target[1], MeasureLog.OPE_TYPE.REQ);
                    string strData;
                    int nRet = QueryDevice(target[0], out strData);
                    ComLogger.Log.Debug(methodName, string.Format("{0} = {1} ({2})", target[0], strData, nRet));
                    results.Add(new object[] { target[0], target[1], nRet, strData });
                }
            }
            finally
            {
                // The events come back only if the run is still going, because the run may have
                // ended during the requests.
                if (m_bDataAcqRunning)
                {
                    EnableCommEvent(true);
                }
            }

            foreach (object[] result in results)
            {
                string strComPort = (string)result[0];
                string strDevID = (string)result[1];
                int nRet = (int)result[2];
                string strData = (string)result[3];
                if (nRet == 0)
                {
                    // A good answer goes the same way as a received reading, with bFromQuery
                    // choosing the conversion.
                    ExecuteReceivedData(strData, strComPort, true);
                }
                else if (m_bDataAcqRunning)
                {
                    // Codes from -1 to -9 are shown as positive numbers (-3 gives "3"); -10 and
                    // all others are shown as they are.
                    ExecuteDaqError(strDevID, strComPort, strData, nRet < 0 && nRet > -10 ? (-nRet).ToString() : nRet.ToString());
                }
            }
        }

        /// <summary>
        /// 1台への要求: a two-way device is read ("DataOutDisp"), a one-way device is sent "1".
        /// Returns 0 with the reading, or the error code.
        /// </summary>
        private static int QueryDevice(string strComPort, out string strData)
        {
            strData = string.Empty;
            // A port that is not open gives -10.
            int idx = ComPortManage.GetSerialPortIndexFromComName(strComPort);
            if (idx < 0)
            {
                return -10;
            }
            if (CommonModuleHelper.IsTwoWayComPort(strComPort))
            {
                string[] kikiInfoArray;
                // A non-zero result of the request is returned as the error code.
                int nRet = new KikiGetter().DataOutPutDisp(idx, strComPort, out kikiInfoArray);
                if (nRet != 0)
                {
                    return nRet;
                }
                // A device that answers with an error text returns that text with -9.
                if (!string.IsNullOrEmpty(kikiInfoArray[3]))
                {
                    strData = kikiInfoArray[3];
                    return -9;
                }
                // On a good answer the device's stored error code is cleared, so GetStatusCode
                // does not report an old error.
                USB_ST_DATA st = CommonModuleHelper.GetUsbSTData(strComPort);
                if (st != null)
                {
                    st.ErrCode = string.Empty;
                }
                // The value is normalised and its unit appended, for example "12.345" and "mm"
                // give "12.345mm".
                strData = CommonModuleHelper.DoubleStrParseStandard(kikiInfoArray[0]) + kikiInfoArray[1];
                return 0;
            }
            // A one-way device returns the code of SendRecvDigimatic and fills strData with its
            // answer.
            return new ComPortManage().SendRecvDigimatic(idx, ref strData);
        }

        /// <summary>
        /// 操作ログ (REQ, SKIP, CANCEL) of the range the device fills, or of the project.
        /// </summary>
        private void WriteRequestLog(int g, string strComPort, string strDevID, MeasureLog.OPE_TYPE opeType)
        {
            // In an Excel run the row goes to the range where the device's next cell lies, or to
            // range 0 when it has none.
            if (CommonModule.m_nTaskProcess == 0)
            {
                int k, idx;
                if (!FindExcelTarget(g, strDevID, -1, -1, out k, out idx))
                {
                    k = 0;
                }
                FormGuidanceHelper.MeasureLogWrite(g, k, string.Empty, strComPort, opeType);
            }
            else
            {
                MeasureLog.Write(CommonModule.m_strCurProjectName ?? string.Empty, DateTime.Now, string.Empty, string.Empty, opeType, strComPort);
            }
        }

        private void DataAcqCancelCore(int nExcelIndex)
        {
            const string methodName = "FormMain.DataAcqCancel";
            // Cancel is refused on the same gates as a reading.
            if (!IsDataAcqActive())
            {
                return;
            }
            int g = CommonModule.m_nCurGroupID - 1;

            // Key input cannot clear a cell; only text that no control key has moved on from can
            // be erased.
            if (CommonModule.m_nTaskProcess != 0)
            {
                // キー入力: the typed text is erased (none is kept after a control key)
                if (!string.IsNullOrEmpty(m_strLastKeyText))
                {
                    // One Backspace per typed character, so "12.5" gets four.
                    for (int i = 0; i < m_strLastKeyText.Length; i++)
                    {
                        SendKeyText("\b", 0);
                    }
                    MeasureLog.Write(CommonModule.m_strCurProjectName ?? string.Empty, DateTime.Now, string.Empty, string.Empty, MeasureLog.OPE_TYPE.CANCEL, string.Empty);
                    m_strLastKeyText = string.Empty;
                    AfterTargetChanged(g);
                }
                return;
            }

            // Nothing written in this task (StartTask clears the stack) means nothing to cancel.
            if (m_entryStack.Count == 0)
            {
                return;
            }
            DaqEntry entry = m_entryStack.Peek();
            // Only the newest entry can be taken back. If it belongs to another task or to another
            // range than the one the foot switch acts on, nothing happens.
            if (entry.Group != g || (nExcelIndex >= 0 && entry.Block != nExcelIndex))
            {
                return;
            }
            m_entryStack.Pop();

            ref CommonModule.GROUP_DATA gd = ref CommonModule.m_GroupDataList[g];
            try
            {
                dynamic sheet = OpenTaskSheet(g, entry.Block);
                dynamic range = sheet.Range(entry.Address);
                // The value and a tolerance colour are undone, and a linked date/time cell is
                // cleared too.
                range.ClearContents();
                if (entry.Colored)
                {
                    range.Interior.ColorIndex = entry.OldColorIndex;
                }
                if (!string.IsNullOrEmpty(entry.DateTimeAddress))
                {
                    sheet.Range(entry.DateTimeAddress).ClearContents();
                }
            }
            catch (Exception ex)
            {
                // An Excel error is shown, but the buffers below are still rolled back, so the
                // cell is awaited again.
                ComLogger.Log.Exception(methodName, ex);
                ShowExcelWriteError(g, entry.Block);
            }

            gd.ExcelCellAddressBuf[entry.Block][entry.Cell].Entered = false;
            // The target moves back only when the cancelled cell lies before it. Target 3 and cell
            // 1 give 1.
            gd.TargetIndex[entry.Block] = Math.Min(gd.TargetIndex[entry.Block], entry.Cell);
            // LastCellIndex goes back to the cell of the previous entry of this task, or to 0 when
            // there is none.
            gd.LastCellIndex = m_entryStack.Count > 0 && m_entryStack.Peek().Group == g ? m_entryStack.Peek().Cell : 0;
            m_strLastDispData = string.Empty;
            FormGuidanceHelper.MeasureLogWrite(g, entry.Block, string.Empty, entry.ComPort, MeasureLog.OPE_TYPE.CANCEL);
            AfterTargetChanged(g);
        }

        private void DataAcqSkipCore(int nExcelIndex)
        {
            if (!IsDataAcqActive())
            {
                return;
            }
            int g = CommonModule.m_nCurGroupID - 1;
            ref CommonModule.GROUP_DATA gd = ref CommonModule.m_GroupDataList[g];

            // In key input only a sequential task has a turn to skip; other tasks ignore Skip.
            if (CommonModule.m_nTaskProcess != 0)
            {
                // キー入力: the next device
                if (gd.TaskType == 0 && gd.KeyEmuLinkBuf != null && gd.KeyEmuLinkBuf[0].Length > 0)
                {
                    // The skipped device's first port goes into the SKIP row, and the turn passes
                    // on in a circle.
                    int t = gd.TargetIndex[0];
                    string[] ports = gd.KeyEmuLinkBuf[0][t].COMPort;
                    MeasureLog.Write(CommonModule.m_strCurProjectName ?? string.Empty, DateTime.Now, string.Empty, string.Empty, MeasureLog.OPE_TYPE.SKIP, ports != null && ports.Length > 0 ? ports[0] : string.Empty);
                    gd.TargetIndex[0] = (t + 1) % gd.KeyEmuLinkBuf[0].Length;
                    AfterTargetChanged(g);
                }
                return;
            }

            // A task without cell buffers has nothing to skip.
            if (gd.ExcelCellAddressBuf == null)
            {
                return;
            }
            for (int k = 0; k < gd.ExcelCellAddressBuf.Length; k++)
            {
                if (nExcelIndex >= 0 && k != nExcelIndex)
                {
                    continue;
                }
                int t = gd.TargetIndex[k];
                if (t >= gd.ExcelCellAddressBuf[k].Length)
                {
                    continue;
                }
                string[] ports = gd.ExcelCellAddressBuf[k][t].COMPort;
                // The target cell counts as done without a value. It is not put on the stack, so
                // Cancel cannot bring it back.
                gd.ExcelCellAddressBuf[k][t].Entered = true;
                gd.TargetIndex[k] = GetNextTarget(gd.ExcelCellAddressBuf[k], t);
                FormGuidanceHelper.MeasureLogWrite(g, k, string.Empty, ports != null && ports.Length > 0 ? ports[0] : string.Empty, MeasureLog.OPE_TYPE.SKIP);
                // A sequential task skips only its first unfinished range; batch and individual
                // tasks skip the target of each range (or of the foot switch's range).
                if (gd.TaskType == 0)
                {
                    break;
                }
            }
            // Skipping the last cell completes the task.
            AfterTargetChanged(g);
        }

        /// <summary>
        /// ゼロセット等: sent to the two-way devices awaited in the task (FormGuidanceHelper.
        /// ExecutePreSet, which also logs it).
        /// </summary>
        private void DataAcqDeviceCommandCore(string strCommand, int nExcelIndex)
        {
            const string methodName = "FormMain.DataAcqDeviceCommand";
            if (!IsDataAcqActive())
            {
                return;
            }
            int g = CommonModule.m_nCurGroupID - 1;
            CommonModule.GROUP_DATA gd = CommonModule.m_GroupDataList[g];

            MeasureLog.OPE_TYPE opeType;
            // Any command other than "Preset" and "PeakReset" is logged as a zero set.
            switch (strCommand)
            {
                case "Preset":
                    opeType = MeasureLog.OPE_TYPE.PRESET;
                    break;
                case "PeakReset":
                    opeType = MeasureLog.OPE_TYPE.PEEKRESET;
                    break;
                default:
                    opeType = MeasureLog.OPE_TYPE.ZEROSET;
                    break;
            }

            TwoWayTaskDeviceInfo tInfo = FormGuidanceHelper.GetCurrentTaskInfo(0);
            var devList = new List<int>();
            for (int i = 0; i < tInfo.DevList.Count; i++)
            {
                string strDevID = tInfo.DevList[i];
                // Only two-way devices can take the command.
                if (!CommonModuleHelper.IsTwoWayComPortFromDevId(strDevID))
                {
                    continue;
                }
                // 個別: the device of the foot switch's own range
                if (nExcelIndex >= 0 && gd.TaskType == 2 && (gd.DeviceID[nExcelIndex] == null || Array.IndexOf(gd.DeviceID[nExcelIndex], strDevID) < 0))
                {
                    continue;
                }
                devList.Add(i);
            }
            // Without a device that can take the command an error is shown and nothing is sent.
            if (devList.Count == 0)
            {
                CommonModule.DisplayError(this, ResourceModule.gErrMessage18, ResourceModule.gCaption1);
                return;
            }

            int nError = 0;
            // With the events off each device's answer is read by the command itself.
            EnableCommEvent(false);
            try
            {
                foreach (int i in devList)
                {
                    var helper = new FormGuidanceHelper(tInfo.ExcelOrTaskNameList[i], tInfo.DevList[i], strCommand, opeType, tInfo.PrepareSetList[i], false);
                    int nRet = helper.ExecutePreSet();
                    ComLogger.Log.Debug(methodName, string.Format("{0} {1} = {2}", tInfo.DevList[i], strCommand, nRet));
                    // 999 and 0 count as success. For the other codes the last error is kept and
                    // shown once after all devices have been tried.
                    if (nRet != 0 && nRet != 999)
                    {
                        nError = nRet;
                    }
                }
            }
            finally
            {
                // The events come back even if a command throws.
                EnableCommEvent(true);
            }

            // -125 is shown with the log file name; any other error is shown with its status text.
            if (nError == -125)
            {
                CommonModule.DisplayError(this, string.Format(ResourceModule.gErrMessage17, MeasureLog.ErrLogFileName), ResourceModule.gCaption1);
            }
            else if (nError != 0)
            {
                CommonModule.DisplayError(this, string.Format(ResourceModule.gErrMessage15, ComStatusCode.GetItemMessage(nError)), ResourceModule.gCaption1);
            }
        }

        /// <summary>
        /// 中断: readings are no longer taken, the place is kept (m_nPauseGroupID,
        /// m_nPauseRepeatNo, m_PauseTargetIndex) and the books may be edited. The completed run
        /// waits here too, without a pause row in the log (its FINISH row comes at the end).
        /// </summary>
        public void DataAcqPause()
        {
            // Pausing twice, or pausing without a run, does nothing.
            if (!m_bDataAcqRunning || CommonModule.m_bDataAcqPause)
            {
                return;
            }
            ComLogger.Log.Debug("FormMain.DataAcqPause", "Start");
            // Only the timer is stopped; m_bElapsedTimerOn stays set so that Resume can start it
            // again.
            if (m_elapsedTimer != null)
            {
                m_elapsedTimer.Stop();
            }
            // The place is saved before the pause flag is set.
            SavePausePoint();
            CommonModule.m_bDataAcqPause = true;
            FormFactory.FormGuidance.SetDataAcqPauseMode(true);
            // A completed run is also held in the pause state; it gets no STOP row because its
            // FINISH row comes at the end.
            if (!CommonModule.m_bDataAcqComplete)
            {
                WriteOperationLog(MeasureLog.OPE_TYPE.STOP);
            }
            // The books are opened for editing while paused.
            if (CommonModule.m_nTaskProcess == 0)
            {
                IsEnableExcelControl(true);
            }
        }

        /// <summary>
        /// 再開: SelectResumeDlg chooses where the run goes on (SetResumeType); Cancel keeps the
        /// run paused.
        /// </summary>
        public void DataAcqResume()
        {
            if (!m_bDataAcqRunning || !CommonModule.m_bDataAcqPause)
            {
                return;
            }
            ComLogger.Log.Debug("FormMain.DataAcqResume", "Start");
            // Task and completion before the dialog, so it can be seen whether SetResumeType moved
            // the run.
            int nPrevGroupID = CommonModule.m_nCurGroupID;
            bool bWasComplete = CommonModule.m_bDataAcqComplete;

            // Only an Excel run chooses where to resume. A key input run goes on where it stopped.
            if (CommonModule.m_nTaskProcess == 0)
            {
                DialogResult result;
                using (var dlg = new SelectResumeDlg())
                {
                    result = dlg.ShowDialog(this);
                }
                // Any result other than OK keeps the run paused, unchanged.
                if (result != DialogResult.OK)
                {
                    return;
                }
            }

            CommonModule.m_bDataAcqPause = false;
            FormFactory.FormGuidance.SetDataAcqPauseMode(false);
            WriteOperationLog(MeasureLog.OPE_TYPE.RESTART);

            // A different task, or a run that was complete, starts the task again, but without the
            // presets.
            if (CommonModule.m_nCurGroupID != nPrevGroupID || bWasComplete)
            {
                // 別の手順から再開 (or the task again after the run was complete)
                StartTask(CommonModule.m_nCurGroupID - 1, false);
            }
            else
            {
                // Resuming in the same task restarts the interval timer where it was and
                // recomputes the guidance; a task the new place completes moves on at once.
                if (CommonModule.m_bElapsedTimerOn && m_elapsedTimer != null)
                {
                    m_elapsedTimer.Start();
                }
                AfterTargetChanged(CommonModule.m_nCurGroupID - 1);
            }
        }

        /// <summary>
        /// 終了: the run ends (after a question in a project run).
        /// </summary>
        public void DataAcqStop()
        {
            // Without a run only the guidance window is closed.
            if (!m_bDataAcqRunning)
            {
                FormFactory.FormGuidance.HideGuidance();
                return;
            }
            // Only a project run asks first; the simple mode ends at once.
            if (!m_bDaqSimpleMode && CommonModule.DisplayQuestion(this, ResourceModule.gMessage14, ResourceModule.gCaption2, 1) != (int)DialogResult.Yes)
            {
                return;
            }
            // A completed run ends as complete and gets the completion message.
            FinishDataAcq(CommonModule.m_bDataAcqComplete);
        }

        private void SavePausePoint()
        {
            // The task (1-based) and the repeat are always saved, even when the task index is out
            // of range.
            int g = CommonModule.m_nCurGroupID - 1;
            CommonModule.m_nPauseGroupID = CommonModule.m_nCurGroupID;
            CommonModule.m_nPauseRepeatNo = CommonModule.m_nCurProjectRepeatNo;
            // The range count stays 0 when there are no targets, so a resume at the pause point
            // then restores no range.
            CommonModule.m_nPauseExcelBufCount = 0;
            if (CommonModule.m_GroupDataList == null || g < 0 || g >= CommonModule.m_GroupDataList.Length)
            {
                return;
            }
            int[] target = CommonModule.m_GroupDataList[g].TargetIndex;
            if (target == null)
            {
                return;
            }
            // At most as many targets as m_PauseTargetIndex can hold are copied.
            int n = Math.Min(target.Length, CommonModule.m_PauseTargetIndex.Length);
            Array.Copy(target, CommonModule.m_PauseTargetIndex, n);
            CommonModule.m_nPauseExcelBufCount = n;
        }

        private void WriteOperationLog(MeasureLog.OPE_TYPE opeType)
        {
            int g = CommonModule.m_nCurGroupID - 1;
            // An Excel task writes one row per book of the task, each under its task name; key
            // input writes one row for the project.
            if (CommonModule.m_nTaskProcess == 0)
            {
                if (g < 0 || g >= CommonModule.m_GroupDataList.Length || CommonModule.m_GroupDataList[g].ExcelBookName == null)
                {
                    return;
                }
                foreach (string strBook in CommonModule.m_GroupDataList[g].ExcelBookName)
                {
                    MeasureLog.WriteOperation(FormGuidanceHelper.AddTaskName(CommonModule.m_GroupNameList[g], strBook), opeType);
                }
            }
            else
            {
                MeasureLog.WriteOperation(CommonModule.m_strCurProjectName ?? string.Empty, opeType);
            }
        }
        #endregion

        #region 再開
        /// <summary>
        /// 再開位置の設定 (SelectResumeDlg OK): nProcedure is the task (from 1); nResumeType 0 the
        /// active cell of Excel, 1 the first cell, 2 the cell where the run was paused. The books
        /// are protected again. False keeps the dialog open.
        /// </summary>
        public bool SetResumeType(int nProcedure, int nResumeType)
        {
            const string methodName = "FormMain.SetResumeType";
            ComLogger.Log.Debug(methodName, string.Format("Procedure = {0} Type = {1}", nProcedure, nResumeType));
            // nProcedure is 1-based; an unknown task or a task without cells keeps the dialog
            // open.
            int g = nProcedure - 1;
            if (CommonModule.m_GroupDataList == null || g < 0 || g >= CommonModule.m_GroupDataList.Length)
            {
                return false;
            }
            ref CommonModule.GROUP_DATA gd = ref CommonModule.m_GroupDataList[g];
            if (gd.ExcelCellAddressBuf == null)
            {
                return false;
            }
            // The repeat stays the same unless the pause point brings back its own repeat.
            int nRepeatNo = CommonModule.m_nCurProjectRepeatNo;

            switch (nResumeType)
            {
                case 0:
                    {
                        // アクティブセル
                        string strRange = string.Empty;
                        int k, idx;
                        // Only the first cell of the selection counts ("B3:C5" gives "B3"), looked
                        // up among the addresses of the current repeat. Otherwise gMessage49 is
                        // shown.
                        if (!GetSelectionCellRange(ref strRange) || !FindResumeCell(g, strRange.Split(':')[0], GetRepeatIndex(), out k, out idx))
                        {
                            CommonModule.DisplayError(this, ResourceModule.gMessage49, ResourceModule.gCaption1);
                            return false;
                        }
                        SetResumeTarget(ref gd, k, idx);
                        break;
                    }
                case 2:
                    {
                        // 中断したセル
                        if (CommonModule.m_nPauseGroupID == nProcedure)
                        {
                            // The saved repeat is used, and a saved 0 becomes 1.
                            nRepeatNo = Math.Max(1, CommonModule.m_nPauseRepeatNo);
                            // Ranges are restored up to the count that SavePausePoint saved.
                            for (int k = 0; k < gd.ExcelCellAddressBuf.Length && k < CommonModule.m_nPauseExcelBufCount; k++)
                            {
                                SetResumeTarget(ref gd, k, CommonModule.m_PauseTargetIndex[k]);
                            }
                            break;
                        }
                        goto default;
                    }
                default:
                    {
                        // 先頭セル
                        for (int k = 0; k < gd.ExcelCellAddressBuf.Length; k++)
                        {
                            SetResumeTarget(ref gd, k, 0);
                        }
                        break;
                    }
            }

            // The task and repeat are changed only after a valid choice. DataAcqResume compares
            // m_nCurGroupID with the task it saw before.
            CommonModule.m_nPreProjectRepeatNo = CommonModule.m_nCurProjectRepeatNo;
            CommonModule.m_nCurProjectRepeatNo = nRepeatNo;
            CommonModule.m_nPreGroupID = CommonModule.m_nCurGroupID;
            CommonModule.m_nCurGroupID = nProcedure;
            // Resuming turns a completed run into a running one again.
            CommonModule.m_bDataAcqComplete = false;
            // The targets have been reset, so older entries no longer describe what Cancel would
            // undo.
            m_entryStack.Clear();

            // The run goes on with the books protected again. If protection fails, the dialog
            // stays open even though the targets have already changed.
            return IsEnableExcelControl(false);
        }

        /// <summary>
        /// The range and cell of a task that has the address in the given repeat.
        /// </summary>
        private static bool FindResumeCell(int g, string strAddress, int nRep, out int k, out int idx)
        {
            k = -1;
            idx = -1;
            int row, col;
            // "$b$3" and "B3" compare equal, because both are rebuilt into the same form.
            if (!TryParseCellAddress(strAddress, out row, out col))
            {
                return false;
            }
            // The cell must match the address it has in the given repeat. The first match over all
            // ranges is taken.
            string strCell = MakeCellAddress(row, col);
            CommonModule.GROUP_DATA gd = CommonModule.m_GroupDataList[g];
            for (int n = 0; n < gd.ExcelCellAddressBuf.Length; n++)
            {
                for (int i = 0; i < gd.ExcelCellAddressBuf[n].Length; i++)
                {
                    CommonModule.EXCEL_CELLINFO cell = gd.ExcelCellAddressBuf[n][i];
                    if (GetRepeatAddress(cell.RepeatCellAddress, cell.CellAddress, nRep) == strCell)
                    {
                        k = n;
                        idx = i;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The range goes on at idx: the cells before it count as done.
        /// </summary>
        private static void SetResumeTarget(ref CommonModule.GROUP_DATA gd, int k, int idx)
        {
            CommonModule.EXCEL_CELLINFO[] buf = gd.ExcelCellAddressBuf[k];
            // The index is clamped to the range. For 5 cells and idx 2 the entered flags become T,
            // T, F, F, F and the target becomes 2.
            int t = Math.Min(Math.Max(0, idx), buf.Length);
            for (int i = 0; i < buf.Length; i++)
            {
                // Every cell is set, so cells filled out of order by a batch task after idx count
                // as empty again.
                buf[i].Entered = i < t;
            }
            gd.TargetIndex[k] = t;
        }

        /// <summary>
        /// Excel操作の許可: true lets the user edit the books (protection off, screen updating on),
        /// false protects them again for the run. False when Excel refuses.
        /// </summary>
        public bool IsEnableExcelControl(bool bEnable)
        {
            const string methodName = "FormMain.IsEnableExcelControl";
            // Key input runs and runs without Excel have nothing to protect and always succeed.
            if (CommonModule.m_nTaskProcess != 0 || m_oExcel == null)
            {
                return true;
            }
            try
            {
                // Protection is turned off to allow editing and on again for the run; screen
                // updating is turned on in both cases.
                bool bRet = m_comExcel.SetExcelProtect(!bEnable);
                m_comExcel.SetScreenUpdating(0, true, true);
                return bRet;
            }
            catch (Exception ex)
            {
                ComLogger.Log.Exception(methodName, ex);
                return false;
            }
        }
        #endregion

        #region タスクの進行
        /// <summary>
        /// タスク開始: presets where the task sets them, the interval timer of a batch task, the
        /// guidance.
        /// </summary>
        private void StartTask(int g, bool bPreset = true)
        {
            const string methodName = "FormMain.StartTask";
            ComLogger.Log.Debug(methodName, "Task = " + (g + 1).ToString());
            // The timer of the previous task never runs into this one.
            StopElapsedTimer();
            // Readings are refused while the presets run, because their dialogs keep the message
            // loop running.
            m_bNextTaskWating = true;
            CommonModule.m_nPreGroupID = CommonModule.m_nCurGroupID;
            // The previous task number is kept, and the 1-based current task is set before
            // anything of the task runs.
            CommonModule.m_nCurGroupID = g + 1;
            // Cancel works only within a task.
            m_entryStack.Clear();

            if (bPreset)
            {
                try
                {
                    // A failing preset is logged, and the task starts anyway.
                    ExecutePrepareSet(g);
                }
                catch (Exception ex)
                {
                    ComLogger.Log.Exception(methodName, ex);
                }
            }
            m_bNextTaskWating = false;

            CommonModule.GROUP_DATA gd = CommonModule.m_GroupDataList[g];
            // A task without function key settings is handled as one with no keys.
            SetFunctionKeyHook(gd.FunctionKeyOption ?? new int[0]);
            // Only Excel batch tasks run on the interval timer, and only when it is enabled.
            if (CommonModule.m_nTaskProcess == 0 && gd.TaskType == 1 && CommonModule.m_nElapsedTimerEnable == 1)
            {
                StartElapsedTimer();
            }
            UpdateGuidanceButtonView(g);

            // With the timer on, the first acquisition runs at once instead of after the first
            // interval.
            if (CommonModule.m_bElapsedTimerOn)
            {
                ElapsedTimerAcquire();
            }
        }

        /// <summary>
        /// 事前設定 (FormGuidanceHelper.DispExecutePrepaeSetDialog / ExecuteConfirmPrepaeSetMulti)
        /// </summary>
        private void ExecutePrepareSet(int g)
        {
            var helper = new FormGuidanceHelper();
            // Only a dialog result of 1 runs the presets.
            if (helper.DispExecutePrepaeSetDialog(this, g) != 1)
            {
                return;
            }

            var okList = new List<USB_ST_DATA>();
            var ngList = new List<USB_ST_DATA>();
            // No list is filled as not executed here, so the result window shows only OK and NG
            // devices.
            var noExecList = new List<USB_ST_DATA>();
            TwoWayTaskDeviceInfo tInfo = FormGuidanceHelper.GetCurrentTaskInfo(0);
            var barModel = ComFactory.WinProgressBarModel;
            barModel.ProgressShow(this, Math.Max(1, tInfo.DevList.Count), ResourceModule.gPrepareSetting);
            int nRet;
            // With the events off each preset command reads its own answer. The progress bar
            // closes and the events come back even if the presets throw.
            EnableCommEvent(false);
            try
            {
                nRet = helper.ExecuteConfirmPrepaeSetMulti(this, g, okList, ngList, false);
            }
            finally
            {
                barModel.ProgressFinish();
                EnableCommEvent(true);
            }
            ComFactory.ResultMessageWinModel.ShowView(ResourceModule.gPreSetting, okList, ngList, noExecList);
            // -125 is shown with the log file name; other results appear only in the result
            // window.
            if (nRet == -125)
            {
                CommonModule.DisplayError(this, string.Format(ResourceModule.gErrMessage17, MeasureLog.ErrLogFileName), ResourceModule.gCaption1);
            }
        }

        /// <summary>
        /// After a cell or device changed: the guidance, and the next task when this one is done.
        /// </summary>
        private void AfterTargetChanged(int g)
        {
            // The guidance is refreshed before checking completion, and NextTask refreshes it
            // again for the next task.
            UpdateGuidanceButtonView(g);
            if (IsTaskComplete(g))
            {
                NextTask();
            }
        }

        /// <summary>
        /// Every range of the task filled (a key input task runs until it is ended).
        /// </summary>
        internal static bool IsTaskComplete(int g)
        {
            // A key input task never completes by itself and runs until it is stopped.
            if (CommonModule.m_nTaskProcess != 0)
            {
                return false;
            }
            CommonModule.GROUP_DATA gd = CommonModule.m_GroupDataList[g];
            if (gd.ExcelCellAddressBuf == null || gd.TargetIndex == null)
            {
                return false;
            }
            for (int k = 0; k < gd.ExcelCellAddressBuf.Length; k++)
            {
                // One range with a target below its length keeps the task open.
                if (gd.TargetIndex[k] < gd.ExcelCellAddressBuf[k].Length)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 次のタスク: then the next repeat of the project, then the end of the run.
        /// </summary>
        private void NextTask()
        {
            int g = CommonModule.m_nCurGroupID - 1;
            // The task's timer stops before anything else; the message is shown until the next
            // task's guidance replaces it.
            StopElapsedTimer();
            FormFactory.FormGuidance.UpdateMessageView(ResourceModule.gMessage32);

            // The next task starts with its presets.
            if (g + 1 < CommonModule.m_GroupDataList.Length)
            {
                StartTask(g + 1);
                return;
            }

            // リピート
            if (CommonModule.m_nCurProjectRepeatNo < GetRepeatCount())
            {
                CommonModule.m_nPreProjectRepeatNo = CommonModule.m_nCurProjectRepeatNo;
                CommonModule.m_nCurProjectRepeatNo += 1;
                for (int lp = 0; lp < CommonModule.m_GroupDataList.Length; lp++)
                {
                    ref CommonModule.GROUP_DATA gd = ref CommonModule.m_GroupDataList[lp];
                    if (gd.ExcelCellAddressBuf == null)
                    {
                        continue;
                    }
                    for (int k = 0; k < gd.ExcelCellAddressBuf.Length; k++)
                    {
                        SetResumeTarget(ref gd, k, 0);
                    }
                }
                StartTask(0);
                return;
            }

            // 全手順終了: the simple mode (no pause) ends at once; a project run stays paused
            // until it is resumed from a chosen cell or ended
            CommonModule.m_bDataAcqComplete = true;
            // The simple mode ends as complete without a pause.
            if (m_bDaqSimpleMode)
            {
                FinishDataAcq(true);
                return;
            }
            // A project run pauses (so the books can be edited) and shows the completion message
            // in the guidance.
            DataAcqPause();
            FormFactory.FormGuidance.UpdateMessageView(ResourceModule.gMessage31);
        }

        /// <summary>
        /// 計測終了: the ports close, the books are unprotected (and sorted in simple mode where
        /// more than one group is measured), the logs end, the starting window comes back.
        /// </summary>
        private void FinishDataAcq(bool bComplete)
        {
            const string methodName = "FormMain.FinishDataAcq";
            // Ending twice, or ending without a run, does nothing.
            if (!m_bDataAcqRunning)
            {
                return;
            }
            ComLogger.Log.Debug(methodName, "Complete = " + bComplete.ToString());

            // A run stopped while neither paused nor complete saves its place first; a paused run
            // already saved it.
            if (!bComplete && !CommonModule.m_bDataAcqPause)
            {
                SavePausePoint();
            }
            // The ports close first, so no reading arrives while the rest ends; the hook is freed
            // next.
            CloseTaskComm();
            FreeFunctionKeyHook();
            m_bDataAcqRunning = false;
            CommonModule.m_bDataAcqPause = false;
            CommonModule.m_bElapsedTimerOn = false;
            FormFactory.FormGuidance.HideGuidance();

            // The books are unprotected for the user. The simple mode sorts the readings when more
            // than one group is measured.
            if (CommonModule.m_nTaskProcess == 0 && m_oExcel != null)
            {
                IsEnableExcelControl(true);
                // 自動仕分け
                if (m_bDaqSimpleMode && CommonModuleHelper.SimplModewGrpNum > 1)
                {
                    FormGuidanceHelper.AutoSortExcelMesureData(this);
                }
            }

            // The FINISH row is written before the files close; a failed close is reported with
            // the log file name.
            MeasureLog.WriteFinOperation();
            if (!MeasureLog.CloseFiles(true))
            {
                CommonModule.DisplayError(this, string.Format(ResourceModule.gErrMessage17, MeasureLog.ErrLogFileName), ResourceModule.gCaption1);
            }

            if (bComplete)
            {
                CommonModuleHelper.DisplayNormal(this, ResourceModule.gMessage31, ResourceModule.gCaption2);
            }

            // The quick menu may change again. In an Excel quick run its save buttons are switched
            // on.
            CommonModule.m_bQuickMenuTriggerMode = false;
            if (CommonModule.m_nTaskProcess == 0 && m_bDaqQuickMode)
            {
                // 保存ボタンを有効にする
                CommonModule.FormMenu.EnableQuickSaveFileButtons(true);
            }
            // A quick run without an owner (the simple mode) gives control back to the quick menu.
            if (m_bDaqQuickMode && m_daqOwner == null)
            {
                RestoreDaqOwner(CommonModule.FormMenu);
            }
            else
            {
                RestoreDaqOwner(m_daqOwner);
            }
        }

        private void HideDaqOwner(object owner)
        {
            // The main form and a missing owner are never hidden.
            if (owner == null || owner == (object)this)
            {
                return;
            }
            dynamic winObj = owner;
            // Topmost is removed before hiding, so the window does not come back above the
            // guidance when shown again.
            CommonModuleHelper.SetTopMost(winObj, false);
            winObj.Hide();
            // 起動時のクィックメニューの変更阻止
            CommonModule.m_bQuickMenuTriggerMode = true;
        }

        private void RestoreDaqOwner(object owner)
        {
            // Nothing is shown when there is no owner.
            if (owner == null)
            {
                return;
            }
            // The quick menu has its own way to show itself.
            var menu = owner as TFormMenu;
            if (menu != null)
            {
                menu.ShowCommand();
                return;
            }
            // Any other window is brought to the front by setting topmost, showing it and clearing
            // topmost again.
            dynamic winObj = owner;
            CommonModuleHelper.SetTopMost(winObj, true);
            winObj.Show();
            CommonModuleHelper.SetTopMost(winObj, false);
        }
        #endregion

        #region 経過タイマ
        /// <summary>
        /// 経過タイマの開始: every interval (TimeIntervalHH:MM:SS.FF) the devices of the batch task
        /// are asked once, ElapsedTimerMaxCount times; the timer ticks every DefaultTimerInterval
        /// ms (FormMainHelper.TimerCountUp).
        /// </summary>
        private void StartElapsedTimer()
        {
            // The tick defaults to 50 ms when no valid interval is set.
            int nTick = CommonModule.m_nDefaultTimerInterval > 0 ? CommonModule.m_nDefaultTimerInterval : 50;
            // FF is hundredths: 0 h, 1 min, 30 s and 50 give ((0*60+1)*60+30)*1000+500 = 90500 ms.
            // With 50 ms ticks m_timerCountMax = 90500/50-2 = 1808, and it is clamped to the range
            // 0 to int.MaxValue.
            long lIntervalMs = (((long)CommonModule.m_nTimeIntervalHH * 60 + CommonModule.m_nTimeIntervalMM) * 60 + CommonModule.m_nTimeIntervalSS) * 1000 + (long)CommonModule.m_nTimeIntervalFF * 10;
            // TimerCountUp wraps after m_timerCountMax + 2 ticks.
            m_timerCountMax = (int)Math.Max(0, Math.Min(int.MaxValue, lIntervalMs / nTick - 2));
            // The counters are reset before the timer starts, and m_bElapsedTimerOn lets StartTask
            // run the first acquisition.
            FormMainHelper.TimerReset(true);
            CommonModule.m_bElapsedTimerOn = true;

            // The timer is created and its handler attached only once, so the handler never runs
            // twice per tick.
            if (m_elapsedTimer == null)
            {
                m_elapsedTimer = new System.Windows.Forms.Timer();
                m_elapsedTimer.Tick += ElapsedTimer_Tick;
            }
            m_elapsedTimer.Interval = nTick;
            m_elapsedTimer.Start();
        }

        private void StopElapsedTimer()
        {
            // Stopping a stopped timer is harmless; the counters are reset only if the timer was
            // on.
            if (m_elapsedTimer != null)
            {
                m_elapsedTimer.Stop();
            }
            if (CommonModule.m_bElapsedTimerOn)
            {
                FormMainHelper.TimerReset(false);
            }
            CommonModule.m_bElapsedTimerOn = false;
            // The guidance's time display is cleared in every case.
            FormFactory.FormGuidance.UpdateTimerView(string.Empty);
        }

        private void ElapsedTimer_Tick(object sender, EventArgs e)
        {
            // Ticks do nothing while paused, after the run has ended or while an acquisition is
            // still busy.
            if (!m_bDataAcqRunning || CommonModule.m_bDataAcqPause || m_bElapsedTimerBusy)
            {
                return;
            }
            FormMainHelper.TimerCountUp();
            // A finished cycle runs one acquisition; that tick leaves the time display unchanged.
            if (m_timerInit)
            {
                m_timerInit = false;
                ElapsedTimerAcquire();
                return;
            }

            // The remaining time is the ticks left times the interval. With max 1808, count 8 and
            // 50 ms: (1810-8)*50 = 90100 ms, shown as 00:01:30.
            TimeSpan left = TimeSpan.FromMilliseconds(Math.Max(0, (double)(m_timerCountMax + 2 - m_timerCount) * m_elapsedTimer.Interval));
            // The display also shows how many acquisitions have run out of the maximum.
            string strView = string.Format("{0} {1:00}:{2:00}:{3:00}  ({4}/{5})", ResourceModule.gTimeLeft, (int)left.TotalHours, left.Minutes, left.Seconds, CommonModule.m_nCurElapsedTimerCount, CommonModule.m_nElapsedTimerMaxCount);
            FormFactory.FormGuidance.UpdateTimerView(strView);
        }

        /// <summary>
        /// One timed acquisition; after the last one the task is done.
        /// </summary>
        private void ElapsedTimerAcquire()
        {
            // Only while the timer is on, and never nested.
            if (!CommonModule.m_bElapsedTimerOn || m_bElapsedTimerBusy)
            {
                return;
            }
            int g = CommonModule.m_nCurGroupID - 1;
            m_bElapsedTimerBusy = true;
            try
            {
                // The count goes up before the devices are asked, so it counts attempts, not
                // readings.
                CommonModule.m_nCurElapsedTimerCount += 1;
                DataAcqQueryCore(-1);
            }
            finally
            {
                m_bElapsedTimerBusy = false;
            }

            // After the last acquisition the task ends, but only if the run is still in the same
            // task. A reading during the query may already have completed the task or ended the
            // run.
            if (m_bDataAcqRunning && CommonModule.m_bElapsedTimerOn && CommonModule.m_nCurGroupID - 1 == g
                && CommonModule.m_nCurElapsedTimerCount >= CommonModule.m_nElapsedTimerMaxCount)
            {
                NextTask();
            }
        }
        #endregion

        #region ガイダンス表示
        /// <summary>
        /// ガイダンスの更新: the task, the awaited cell (or device), the last reading and which
        /// operations can be used; the window is shown while the run goes on.
        /// </summary>
        public void UpdateGuidanceButtonView(int nGroupIndex)
        {
            // An index outside the task list leaves the guidance unchanged.
            if (CommonModule.m_GroupDataList == null || nGroupIndex < 0 || nGroupIndex >= CommonModule.m_GroupDataList.Length)
            {
                return;
            }
            CommonModule.GROUP_DATA gd = CommonModule.m_GroupDataList[nGroupIndex];

            // The task name is the title; an Excel task without a name shows its first book's file
            // name.
            string strTitle = CommonModule.m_GroupNameList != null && nGroupIndex < CommonModule.m_GroupNameList.Length ? CommonModule.m_GroupNameList[nGroupIndex] : string.Empty;
            if (string.IsNullOrEmpty(strTitle) && CommonModule.m_nTaskProcess == 0 && gd.ExcelBookName != null && gd.ExcelBookName.Length > 0)
            {
                strTitle = Path.GetFileName(gd.ExcelBookName[0]);
            }
            // Repeats are shown as "(2/3)" only when the project repeats more than once.
            if (GetRepeatCount() > 1)
            {
                strTitle += string.Format("  ({0}/{1})", CommonModule.m_nCurProjectRepeatNo, GetRepeatCount());
            }
            string strTarget = GetTargetText(nGroupIndex);
            string strData = m_strLastDispData;

            // Request is offered only when some awaited device can be asked.
            bool bQuery = CollectQueryTargets(nGroupIndex, -1).Count > 0;
            bool bCancel;
            bool bSkip;
            // In Excel, Cancel needs a write of this task and Skip needs an unfinished range; in
            // key input, Cancel needs erasable text and Skip needs a sequential task.
            if (CommonModule.m_nTaskProcess == 0)
            {
                bCancel = m_entryStack.Count > 0;
                bSkip = !IsTaskComplete(nGroupIndex);
            }
            else
            {
                bCancel = !string.IsNullOrEmpty(m_strLastKeyText);
                bSkip = gd.TaskType == 0;
            }
            bool bDevCmd = false;
            try
            {
                // If the task's device list cannot be read, the command buttons stay off and the
                // rest of the guidance is still shown.
                bDevCmd = CommonModuleHelper.IsTwoWayDeviceList(FormGuidanceHelper.GetCurrentTaskInfo(0).DevList);
            }
            catch (Exception ex)
            {
                ComLogger.Log.Exception("FormMain.UpdateGuidanceButtonView", ex);
            }

            FormGuidance guidance = FormFactory.FormGuidance;
            guidance.UpdateTaskView(strTitle, strTarget, strData);
            guidance.SetButtonView(bQuery, bCancel, bSkip, bDevCmd);
            // The guidance is shown again each time it is updated while the run goes on.
            guidance.ShowGuidance();
        }

        /// <summary>
        /// The awaited input: sheet, cell and device of each range (or the device whose turn it
        /// is in a key input task).
        /// </summary>
        private string GetTargetText(int g)
        {
            CommonModule.GROUP_DATA gd = CommonModule.m_GroupDataList[g];
            var parts = new List<string>();
            if (CommonModule.m_nTaskProcess == 0)
            {
                // A task without cells or targets shows no target.
                if (gd.ExcelCellAddressBuf == null || gd.TargetIndex == null)
                {
                    return string.Empty;
                }
                // At most three ranges are listed, and a sequential task lists only its first
                // unfinished range.
                for (int k = 0; k < gd.ExcelCellAddressBuf.Length && parts.Count < 3; k++)
                {
                    int t = gd.TargetIndex[k];
                    if (t >= gd.ExcelCellAddressBuf[k].Length)
                    {
                        continue;
                    }
                    CommonModule.EXCEL_CELLINFO cell = gd.ExcelCellAddressBuf[k][t];
                    // Each line names the sheet and the cell of the current repeat, followed by
                    // the device: "Sheet1!B5  " plus IDs and names.
                    string strCell = gd.ExcelSheetName[k] + "!" + GetRepeatAddress(cell.RepeatCellAddress, cell.CellAddress, GetRepeatIndex());
                    parts.Add(strCell + "  " + GetDeviceNames(cell.DeviceID, cell.DeviceType));
                    if (gd.TaskType == 0)
                    {
                        break;
                    }
                }
            }
            else if (gd.TaskType == 0 && gd.KeyEmuLinkBuf != null && gd.KeyEmuLinkBuf[0].Length > 0)
            {
                // A key input task names only the device whose turn it is, and only when the task
                // is sequential.
                CommonModule.KEYEMU_INFO info = gd.KeyEmuLinkBuf[0][gd.TargetIndex[0]];
                parts.Add(GetDeviceNames(info.DeviceID, info.DeviceType));
            }
            return string.Join("\r\n", parts);
        }

        private static string GetDeviceNames(string[] ids, int nDeviceType)
        {
            // A target without IDs shows no device.
            if (ids == null)
            {
                return string.Empty;
            }
            var names = new List<string>();
            // At most three IDs are named. An ID without a profile name is shown alone.
            foreach (string id in ids.Take(3))
            {
                string strName = CommonModule.GetITNameProfileFromDeviceID(id, nDeviceType);
                names.Add(string.IsNullOrEmpty(strName) ? id : id + " " + strName);
            }
            return string.Join(", ", names);
        }
        #endregion

        #region 共通
        /// <summary>
        /// Excel起動 (as FormMainHelper does for the simple mode)
        /// </summary>
        private void StartDaqExcel()
        {
            // Excel is started only when it is not already running, and it is shown according to
            // the start result.
            if (!CommonModule.m_bRunExcel)
            {
                bool retBool = m_comExcel.StartExcel();
                if (m_oExcel != null)
                {
                    // Alerts are turned off so that Excel dialogs do not stop the run.
                    m_oExcel.DisplayAlerts = false;
                    m_oExcel.Visible = retBool;
                }
            }
            // Screen updating is turned off while the cells are prepared; ExecuteDataAcq turns it
            // back on after a successful preparation.
            if (CommonModule.m_bRunExcel && m_oExcel != null)
            {
                m_comExcel.SetScreenUpdating(0, false, true);
            }
        }

        /// <summary>
        /// ブックを開く (an open book is used as it is)
        /// </summary>
        private bool OpenTaskBook(string strBook)
        {
            try
            {
                // A book that is already open is found by its file name and used as it is;
                // otherwise it is opened from the full path.
                string strName = Path.GetFileName(strBook);
                if (m_comExcel.ExistBook(strName))
                {
                    m_oBook = m_oBooks(strName);
                }
                else
                {
                    m_oBook = (dynamic)m_oBooks.Open(strBook);
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any failure gives false, which PrepareTaskInfo reports as code 1.
                ComLogger.Log.Exception("FormMain.OpenTaskBook", ex);
                return false;
            }
        }

        private bool SelectTaskSheet(string strSheet)
        {
            try
            {
                // The sheet is looked up in the book that OpenTaskBook set last, and a failure
                // gives false.
                m_oSheet = (dynamic)m_oBook.Worksheets(strSheet);
                return m_oSheet != null;
            }
            catch (Exception ex)
            {
                ComLogger.Log.Exception("FormMain.SelectTaskSheet", ex);
                return false;
            }
        }

        private static CommonModule.USBIT_DATA GetUsbItDataSafe(string strComPort)
        {
            // An empty instance is returned when there is no port or device list, so callers can
            // read its fields; an empty type is neither a foot switch nor UWR.
            if (string.IsNullOrEmpty(strComPort) || CommonModule.m_VCPITDevicesInfo == null)
            {
                return new CommonModule.USBIT_DATA();
            }
            return CommonModuleHelper.GetUsbItData(strComPort);
        }

        private static bool IsFootSwitchType(string strType)
        {
            // Devices are told apart by their type prefix: "FS" is a foot switch and "UW" is a UWR
            // receiver.
            return !string.IsNullOrEmpty(strType) && strType.StartsWith("FS");
        }

        private static bool IsUWaveType(string strType)
        {
            return !string.IsNullOrEmpty(strType) && strType.StartsWith("UW");
        }
        #endregion
    }
}

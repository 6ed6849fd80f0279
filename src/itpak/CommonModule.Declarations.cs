using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace itpak
{
    public static partial class CommonModule
    {
        // =================================================================================================
        // 構造体
        // The structures below are value types on purpose: the dialogs and the project file code copy
        // them (list elements are rebuilt and put back with RemoveAt/Insert, a GROUP_DATA is copied
        // into the edit list) and rely on a copy not sharing its scalar fields. Array fields are
        // allocated by the callers.
        // =================================================================================================

        // USB IT情報構造体 (one serial device: ITN gauge, UWR receiver, DP1, foot switch)
        public struct USBIT_DATA
        {
            public string DeviceID;         // デバイスID ([USBIT Info] USBITNumberN)
            public string Name;             // デバイス名称
            public string Type;             // 種別 ("ITN", "UWR", "DP1", "FS..")
            public string SerialNo;         // シリアル番号
            public string ComPort;          // COMポート名称
            public int GroupID;             // UWAVEグループID (UWR only)
            public int ItnWfVersion;        // ITNファームウェアバージョン
            public bool Enabled;            // 接続中
            public bool Used;               // タスクで使用中
            public bool Deleted;            // 削除済み
        }

        // グループ(タスク)データ構造体: one task of the project file, plus what a run builds from it
        public struct GROUP_DATA
        {
            public bool State;              // 読込み成功
            public string Name;             // タスク名
            public int TaskType;            // 0:順次 1:一括 2:個別

            // Excel出力 (m_nTaskProcess == 0), one entry per Excel range
            public int ExcelCount;
            public string[] ExcelBookName;
            public string[] ExcelSheetName;
            public string[] CellRangeStart;
            public string[] CellRangeEnd;
            public int[] CellDirection;
            public int[] CellOffset;
            public int DeviceAssign;        // DATA_ASSIGN_*

            // 機器情報, one entry per device slot; the inner arrays per device ID
            public int DeviceCount;
            public int[] DeviceIDCount;
            public int[] DeviceType;
            public int[] AssignDateTimeDevice;
            public string[][] DeviceID;
            public string[][] TextData;
            public string[] CellAssignStart;
            public string[] CellAssignEnd;
            public int[][] UWaveGroupID;
            public string[][] UWaveTChannel;
            public string[][] UWaveTDeviceID;
            public int[][] UWaveTDriveMode;

            // フットスイッチ情報, one set per task (per device for TaskType 2)
            public int[] FSWCount;
            public string[][] FSWID;
            public int[][] FSWFunction;
            public int[] FunctionKeyOption; // VFFunction1..3

            // キー入力機能 (m_nTaskProcess == 1)
            public int ControlCode;
            public int DataFormat;
            public int DateTimeEnable;
            public int DateTimeType;
            public int DataTimeSeparator;

            // 事前設定・記録計情報, one entry per device slot (CreateMeaseureInfoInstance)
            public bool[] PreSetFlg;
            public string[] PreCommand;
            public string[] PresetVal;
            public string[] KousaUpVal;
            public string[] KousaDnVal;
            public string[] PreSeUnit;
            public string[] ST_Serial;
            public string[] ST_Code;
            public string[] ST_Model;
            public string[] ST_UserMngNo;
            public bool[] ST_FileNone;

            // 計測実行時情報
            public EXCEL_CELLINFO[][] ExcelCellAddressBuf;  // [Excel range][cell]
            public KEYEMU_INFO[][] KeyEmuLinkBuf;
            public int[] TargetIndex;                       // current cell per Excel range
            public int LastCellIndex;
        }

        // Excelタスク編集中の機器割当情報 (element of m_XLDeviceInfo)
        public struct XLDEVICEINFO_LIST
        {
            public int DeviceType;
            public int DeviceIDCount;
            public string[] DeviceID;
            public string[] TextData;
            public int[] UWaveGroupID;
            public string[] UWaveTChannel;
            public string[] UWaveTDeviceID;
            public int[] UWaveTDriveMode;
            public string StartRange;
            public string EndRange;
            public int AssignDataTime;      // 1-based index of the linked entry, -1 none
            public bool PreSetFlg;
            public string PreCommand;
            public string PresetVal;
            public string KousaUpVal;
            public string KousaDnVal;
            public string PreSeUnit;
            public string[] ST_Serial;
            public string[] ST_Code;
            public string[] ST_Model;
            public string[] ST_UserMngNo;
        }

        // 個別タスク編集中の機器情報 (element of m_IndividualDeviceInfo)
        public struct INDIVIDUALDEVICEINFO_LIST
        {
            public string ExcelBookName;
            public string ExcelSheetName;
            public string CellRangeStart;
            public string CellRangeEnd;
            public int CellDirection;
            public int CellOffset;
            public int DeviceType;
            public int DeviceIDCount;
            public string[] DeviceID;
            public string[] TextData;
            public int[] UWaveGroupID;
            public string[] UWaveTChannel;
            public string[] UWaveTDeviceID;
            public int[] UWaveTDriveMode;
            public int FSWCount;
            public FSWFUNCTION_LIST[] FSWInfo;
            public bool PreSetFlg;
            public string PreCommand;
            public string PresetVal;
            public string KousaUpVal;
            public string KousaDnVal;
            public string PreSeUnit;
            public string[] ST_Serial;
            public string[] ST_Code;
            public string[] ST_Model;
            public string[] ST_UserMngNo;
        }

        // キー入力タスク編集中の機器情報 (element of m_KeyEmuDeviceInfo)
        public struct KEYEMUDEVICEINFO_LIST
        {
            public int DeviceType;
            public int DeviceIDCount;
            public string[] DeviceID;
            public string[] TextData;
            public int[] UWaveGroupID;
            public string[] UWaveTChannel;
            public string[] UWaveTDeviceID;
            public int[] UWaveTDriveMode;
            public bool PreSetFlg;
            public string PreCommand;
            public string PresetVal;
            public string KousaUpVal;
            public string KousaDnVal;
            public string PreSeUnit;
            public string[] ST_Serial;
            public string[] ST_Code;
            public string[] ST_Model;
            public string[] ST_UserMngNo;
        }

        // 日時入力機器情報: a device that can stamp date and time, and the ranges it is linked to
        public struct DATETIME_DEVICEDATA
        {
            public string DeviceID;
            public string Type;             // "ITN", "UWR", "DP1"
            public int DeviceType;
            public int GroupID;
            public string UWaveTChannel;
            public string UWaveTDeviceID;
            public int UWaveTDriveMode;
            public string StartRange;
            public string EndRange;
            public int AssignDataTimeIndex; // 1-based index in m_XLDeviceInfo
            public string AssignDataTimeStartRange;
            public string AssignDataTimeEndRange;
        }

        // フットスイッチ機能情報
        public struct FSWFUNCTION_LIST
        {
            public string FSWID;
            public int FSWFunction;
            public string SerialNo;
            public string Type;
            public string ComPort;
        }

        // フットスイッチ文字列入力情報
        public struct FSWTEXTFUNCTION_LIST
        {
            public string FSWID;
            public string FSWTextData;
            public string SerialNo;
            public string Type;
            public string ComPort;
        }

        // Excelセル情報 (element of GROUP_DATA.ExcelCellAddressBuf)
        public struct EXCEL_CELLINFO
        {
            public int DeviceType;
            public string[] DeviceID;
            public string[] COMPort;
            public int[] ColorIndex;        // per project repeat
            public bool PreSetFlg;
            public string PreCommand;
            public string PresetVal;
            public string KousaUpVal;
            public string KousaDnVal;
            public string PreSeUnit;
            // 計測実行時 (TFormMain.PrepareTaskInfo / SetRepeatCellOffset)
            public string CellAddress;              // the cell of the first repeat, e.g. "B3"
            public string DateTimeCellAddress;      // the linked date/time cell, or null
            public string[] RepeatCellAddress;      // the cell per project repeat
            public string[] RepeatDateTimeCellAddress;
            public int DeviceIndex;                 // device slot of the task, -1 = any device of the task
            public bool Entered;                    // written or skipped in the current repeat
        }

        // キー入力リンク情報 (element of GROUP_DATA.KeyEmuLinkBuf)
        public struct KEYEMU_INFO
        {
            public int DeviceType;
            public string[] DeviceID;
            public string[] COMPort;
            public bool PreSetFlg;
            public string PreCommand;
            public string PresetVal;
            public string KousaUpVal;
            public string KousaDnVal;
            public string PreSeUnit;
        }

        // タスクで使用するCOMポート情報
        public struct COMPORT_INFO
        {
            public string DeviceID;
            public string COMPort;
            public bool Enabled;
            public int DeviceType;
        }

        // UWAVE-R受信機ごとのチャンネル情報 (same index as m_sUWAVERComPortArray)
        public struct UWAVET_DATA
        {
            public int GroupID;
            public bool[] ChannelEnabled;
            public bool[] ChannelUsed;
            public int[] DriveMode;
        }

        // UWAVET個体情報 (only held in m_sLastUWAVETInfo)
        public struct UWAVET_INFO
        {
        }

        // SendInput用の入力情報 (Win32 INPUT: 28 bytes on x86, 40 bytes on x64)
        [StructLayout(LayoutKind.Sequential)]
        public struct INPUT_TYPE
        {
            public int type;
            public MOUSEKEYBDHARDWAREINPUT mkhi;
        }

        [StructLayout(LayoutKind.Explicit)]
        public struct MOUSEKEYBDHARDWAREINPUT
        {
            [FieldOffset(0)]
            public MOUSEINPUT mi;
            [FieldOffset(0)]
            public KEYBDINPUT xi;
            [FieldOffset(0)]
            public HARDWAREINPUT hi;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct MOUSEINPUT
        {
            public int dx;
            public int dy;
            public int mouseData;
            public int dwFlags;
            public int time;
            public IntPtr dwExtraInfo;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct KEYBDINPUT
        {
            public short wVk;
            public short wScan;
            public int dwFlags;
            public int time;
            public IntPtr dwExtraInfo;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct HARDWAREINPUT
        {
            public int uMsg;
            public short wParamL;
            public short wParamH;
        }

        // =================================================================================================
        // 定数
        // =================================================================================================

        // データ設置方法 (AddTaskDlg: なし / 同列 / 同行)
        public const int DATA_ASSIGN_NONE = 0;
        public const int DATA_ASSIGN_COLUMN = 1;
        public const int DATA_ASSIGN_ROW = 2;

        // データ区分 (the DeviceType numbers of the project file; 2/12/22 and 3 are the forms used
        // when the task assigns no cells)
        public const int DEVTYPE_BIT = 0;
        public const int DEVTYPE_STRING = 1;
        public const int DEVTYPE_KEYENCE = 2;
        public const int DEVTYPE_FSW = 3;
        public const int DEVTYPE_UWAVET_BIT = 10;
        public const int DEVTYPE_LKDRIVEEX = 12;
        public const int DEVTYPE_DP1 = 20;
        public const int DEVTYPE_LKDRIVE = 22;
        public const int DEVTYPE_DATETIME = 99;

        // 機器割当の種別 (XLDEVICEINFO_LIST / KEYEMUDEVICEINFO_LIST.DeviceType)
        public const int ITCOMMAND_READDATA = 0;
        public const int ITCOMMAND_WRITETEXT = 1;
        public const int ITCOMMAND_READTEXT = 3;
        public const int UWCOMMAND_READDATA = 10;
        public const int DP_READDIGITALDATA = 20;
        public const int ITCOMMAND_WAITDATETIME = 99;

        // UWAVE-T 動作モード
        public const int MODE_BUTTON = 0;   // ボタンドリブン
        public const int MODE_SWITCH = 1;   // イベントドリブン

        // タスク処理方法 (m_nTaskProcess)
        public const int TASK_USER = 0;         // Excel出力
        public const int TASK_INDIVIDUAL = 1;   // キー入力

        // MapVirtualKey: 仮想キーコード→スキャンコード
        public const int MAPVK_VK_TO_VSC = 0;

        // ログファイル
        private const string SERIALPORT_LOGFILE = "itpak-serial.log";
        private const string BATTERY_LOGFILE = "itpak-battery.log";
        private const string OLD_LOGFILE_EXT = ".old";

        // =================================================================================================
        // 変数
        // =================================================================================================

        // タスク編集用の機器・フットスイッチ情報 (filled and cleared by the task dialogs)
        public static List<XLDEVICEINFO_LIST> m_XLDeviceInfo = new List<XLDEVICEINFO_LIST>();
        public static List<INDIVIDUALDEVICEINFO_LIST> m_IndividualDeviceInfo = new List<INDIVIDUALDEVICEINFO_LIST>();
        public static List<KEYEMUDEVICEINFO_LIST> m_KeyEmuDeviceInfo = new List<KEYEMUDEVICEINFO_LIST>();
        public static List<FSWTEXTFUNCTION_LIST> m_FSWInputFunctionInfo = new List<FSWTEXTFUNCTION_LIST>();
        public static List<FSWFUNCTION_LIST> m_XLFSWInfo = new List<FSWFUNCTION_LIST>();
        public static List<FSWFUNCTION_LIST> m_IndividualFSWInfo = new List<FSWFUNCTION_LIST>();
        public static List<FSWFUNCTION_LIST> m_KeyEmuFSWInfo = new List<FSWFUNCTION_LIST>();
        public static List<DATETIME_DEVICEDATA> m_XLDateTimeDeviceInfo = new List<DATETIME_DEVICEDATA>();

        // 使用中ワークブックのタスク名 (same index as m_WorkBookArray)
        public static string[] m_WorkTaskNameArray = new string[itpak.My_Project.Constants.MAX_USE_WORKBOOKNO + 1];

        // タスクで使用するCOMポート
        public static List<COMPORT_INFO> m_strTaskComPort = new List<COMPORT_INFO>();       // 計測機器
        public static List<COMPORT_INFO> m_strTaskComPortFSW = new List<COMPORT_INFO>();    // フットスイッチ

        // 接続機器の種別ごとのリスト (PrepareComPortInfo copies them into the m_s*ComPortArray arrays)
        public static List<USBIT_DATA> m_sITComPortList = new List<USBIT_DATA>();
        public static List<USBIT_DATA> m_sFSWComPortList = new List<USBIT_DATA>();
        public static List<USBIT_DATA> m_sUWAVERComPortList = new List<USBIT_DATA>();
        public static List<USBIT_DATA> m_sDP1ComPortList = new List<USBIT_DATA>();

        // 最近使ったプロジェクト (itpak.ini holds five RecentFile slots)
        public static StringCollection m_sRecentITPFile = new StringCollection();
        public static int m_nRecentSize = 5;

        // 機器コード→アイコンファイル名 ([SToolIcon])
        public static Dictionary<string, string> m_kikiIconDicionary = new Dictionary<string, string>();

        // プロジェクトファイルの文字コード (true: UTF-16LE, the W profile API is used)
        public static bool m_isUTF16LE = true;

        // ドングルチェック用HID
        public static Hid m_myHID = new Hid();
        public static DeviceManagement m_myDeviceManagement = new DeviceManagement();

        private static readonly object m_logFileLock = new object();

        // =================================================================================================
        // ログ出力
        // =================================================================================================

        /// <summary>
        /// Appends one line of serial traffic to itpak-serial.log beside the executable. The
        /// callers write it only while [Config] DebugLogEnabled=1 (m_nDebugLogEnabled).
        /// </summary>
        /// <param name="strComPort">COMポート名称</param>
        /// <param name="strData">送受信データ</param>
        /// <param name="bTransmit">true:送信、false:受信</param>
        public static void OutputDebugLogSerailPort(string strComPort, string strData, bool bTransmit)
        {
            // CR and LF are shown as text, so every send or receive stays on one line.
            string data = (strData ?? string.Empty).Replace("\r", "<CR>").Replace("\n", "<LF>");
            string line = string.Format("[{0}] {1} {2} {3}"
                                        , DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff")
                                        , strComPort
                                        , bTransmit ? "SEND" : "RECV"
                                        , data);
            WriteLogFileLine(SERIALPORT_LOGFILE, line);
        }

        /// <summary>
        /// Appends a UWR status reply (status 00, which carries the battery state) to
        /// itpak-battery.log beside the executable.
        /// </summary>
        /// <param name="recvData">受信データ (trailing CR removed)</param>
        public static void OutputBatteryLogFile(string recvData)
        {
            string line = string.Format("[{0}] {1}"
                                        , DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff")
                                        , recvData);
            WriteLogFileLine(BATTERY_LOGFILE, line);
        }

        /// <summary>
        /// Appends a line to a log file in the application folder. When the file has grown past
        /// LOGFILESIZE it is first moved to "name.old", replacing the previous one.
        /// </summary>
        private static void WriteLogFileLine(string fileName, string line)
        {
            const string strFUNCNAME = "CommonModule.WriteLogFileLine";
            string logFilePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"\" + fileName;

            lock (m_logFileLock)
            {
                try
                {
                    var logFile = new FileInfo(logFilePath);
                    if (logFile.Exists && logFile.Length > LOGFILESIZE)
                    {
                        string oldFilePath = logFilePath + OLD_LOGFILE_EXT;
                        if (File.Exists(oldFilePath))
                        {
                            File.Delete(oldFilePath);
                        }
                        File.Move(logFilePath, oldFilePath);
                    }

                    using (var writer = new StreamWriter(logFilePath, true, Encoding.UTF8))
                    {
                        writer.WriteLine(line);
                    }
                }
                catch (Exception ex)
                {
                    // A log that cannot be written must not stop the communication that calls it.
                    itpak.Solronix.ComLogger.Log.Exception(strFUNCNAME, ex);
                }
            }
        }
    }
}

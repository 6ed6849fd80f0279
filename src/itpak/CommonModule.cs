/*
 * Holds the application's shared state as public static fields, runs start-up, and moves settings
 * between these fields and itpak.ini in the application folder. Main takes a mutex named after the
 * product so that a second copy quits. It then shows the splash dialog, loads the ini and stops if
 * device numbers are duplicated. After that it builds the forms, applies start-up settings and
 * lets NextPage pick the first window before running the message loop on m_mainApplicationContext.
 * Each Get method reads keys into fields, with a fallback default. Each Save method writes a field
 * back wrapped in double quotes.
 */
using System;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Management;
using itpak;

namespace itpak
{
    public static partial class CommonModule
    {
        /// <summary>
        /// 共通モジュール概要
        /// </summary>

        // メインフォームオブジェクト参照ポインタ
        public static TFormMain FormMain;

        // メニューフォームオブジェクト参照ポインタ
        public static TFormMenu FormMenu;

        // 待機画面表示フォーム
        public static WaitDlg frmWaitDlg;

        // グループリストデータ格納変数
        public static bool m_bGroupListExist;
        public static string[] m_GroupNameList;

        // グループデータ格納変数
        public static GROUP_DATA[] m_GroupDataList;

        // USB IT情報構造体
        public static USBIT_DATA[] m_USBITInfo;

        // USB IT情報構造体
        public static USBIT_DATA[] m_VCPITDevicesInfo;      // レジストリ探索から得られたIT情報

        public static USBIT_DATA[] m_tempVCPITDevicesInfo;  // レジストリ探索から得られたIT情報退避エリア

        // 不正デバイスID保存
        public static string[][] m_InvalidDeviceIDInfo;

        // 持ち込みポートリスト構造体
        public static USBIT_DATA[] m_sITComPortArray;       // レジストリ探索から得られたIT

        public static USBIT_DATA[] m_sFSWComPortArray;      // レジストリ探索から得られたFSW

        public static USBIT_DATA[] m_sTempFSWComPortArray;  // レジストリ探索から得られたFSW退避領域

        // FindFSWから得られたcurFSWポート情報
        public static USBIT_DATA[] m_sCurITComPortArray;    // レジストリ検索から得られたでcurGroupのIT

        public static USBIT_DATA[] m_sCurFSWComPortArray;   // レジストリ検索から得られたでcurGroupのFSW

        // UWAVE
        public static USBIT_DATA[] m_sUWAVERComPortArray;   // UWAVETの有無Check(Mode有り)

        public static USBIT_DATA[] m_sCurUWAVERComPortArray;  // 現在探索時に使用されているUWAVERのポート情報

        public static UWAVET_DATA[] m_sUWAVETArray;         // Excelデータ

        public static UWAVET_INFO m_sLastUWAVETInfo;        // UWAVET個体ごと保持

        // DP1情報構造体
        public static USBIT_DATA[] m_sDP1ComPortArray;      // レジストリ探索から得られたデバイス情報

        // 編集グループリスト選択数保持
        public static string[] m_editGroupNameList;

        // 編集グループデータ退避用
        public static GROUP_DATA[] m_editGroupDataList;

        // アプリケーション状態参照用
        public static int m_nPauseGroupID;
        public static int m_nPauseRepeatNo;
        public static int m_nPauseExcelBufCount;
        /// <summary>
        /// Sized MAX_TASKGROUP_NO + 1 so that index MAX_TASKGROUP_NO itself is valid. If the
        /// constant were 10, indices 0 through 10 would exist, giving 11 slots.
        /// </summary>
        public static int[] m_PauseTargetIndex = new int[itpak.My_Project.Constants.MAX_TASKGROUP_NO + 1];

        // Projectパス取得
        public static string m_strConfigPath;

        // プロジェクト名取得用
        public static string m_strCurProjectName;

        // カルチャ保存用
        public static string m_strCulture;

        // アプリケーション情報
        public static string m_sProjectComment;
        /// <summary>
        /// Both folder paths are replaced with C:\ at load time when the stored folder does not
        /// exist. Code that reads them after a normal load therefore sees a folder that existed at
        /// that moment.
        /// </summary>
        public static string m_strLastProjectPath;
        public static string m_strLastExcelPath;

        // プロジェクト情報
        public static int m_nProjectRepeatEnable;
        public static int m_nProjectRepeatCount;
        public static int m_nCurProjectRepeatNo;
        public static int m_nLastProjectRepeatNo;
        public static int m_nProjectRepeatDirection;
        public static int m_nProjectRepeatOffset;
        public static int m_nTaskProcess;
        public static int m_nCurGroupID;
        public static int m_nPreGroupID;
        /// <summary>
        /// Bounded by the extended limit MAX_TASKGROUP_NO_EXT plus one, not by MAX_TASKGROUP_NO as
        /// m_PauseTargetIndex is. Code indexing both arrays with the same group value must respect
        /// the smaller bound for that one.
        /// </summary>
        public static int[] m_nPreExcelBufIndex = new int[itpak.My_Project.Constants.MAX_TASKGROUP_NO_EXT + 1];
        public static int m_nPreProjectRepeatNo;

        // プロジェクトワークブック保持配列
        public static string[] m_WorkBookArray = new string[itpak.My_Project.Constants.MAX_USE_WORKBOOKNO + 1];
        /// <summary>
        /// Books and sheets use separate constants, each plus one, so a book index and a sheet
        /// index are limited independently.
        /// </summary>
        public static string[] m_WorkSheetArray = new string[itpak.My_Project.Constants.MAX_WORKBOOKSHEETNO + 1];

        // データ取得中の制御用
        public static bool m_bDataAcqComplete;

        // 中断制御用
        public static bool m_bDataAcqPause;

        // 送信エラー時スルー制御
        public static int m_nIgnoreDaqError;
        public static int m_nPrevIgnoreDaqError;

        // 経過タイマー制御情報
        public static int m_nElapsedTimerEnable;
        public static int m_nElapsedTimerMaxCount;
        public static int m_nTimeIntervalHH;
        public static int m_nTimeIntervalMM;
        public static int m_nTimeIntervalSS;
        public static int m_nTimeIntervalFF;
        public static bool m_bElapsedTimerOn;
        public static int m_nCurElapsedTimerCount;

        // 計測開始方法制御
        public static bool m_bQuickMenuTriggerMode;

        // Excel起動回数判定
        public static bool m_bRunExcel;

        // ドングルチェック管理
        private static int m_hIDHandle;
        private static bool m_myDeviceDetected;

        public static int[] nGroupCountBlock;
        /// <summary>
        /// Jagged array, starting null like nGroupCountBlock. The outer array and every row must be
        /// created before use, and rows may differ in length.
        /// </summary>
        public static int[][] nExcelCountBlock;

        // 通信エラー系
        public static bool m_bCommErrorTask;

        // アプリケーションコンテキスト
        public static System.Windows.Forms.ApplicationContext m_mainApplicationContext;

        // ドングル有効無効フラグ
        private static bool m_bDongleEnable;

        // ストップウォッチクラス
        public static System.Diagnostics.Stopwatch sw;

        /// <summary>
        /// Read by GetExportDataToFilesInfo with default 1 and written by
        /// SaveExportDataToFilesInfo. The catch path of LoadPrivateConfig sets the same 1.
        /// </summary>
        public static int m_nExportToExcelFileMethod;
        public static int m_nExportToTextFileMethod;
        public static int m_nExportToTextFileSeparator;
        /// <summary>
        /// Read with default 50. The catch path of LoadPrivateConfig uses the same value, so a
        /// failed load and a missing key agree.
        /// </summary>
        public static int m_nDefaultTimerInterval;
        public static int m_nUWaveDataClear;
        public static int m_nDebugLogEnabled;
        /// <summary>
        /// NextPage converts this with Conversions.ToBoolean, where any nonzero value is true and
        /// selects FormMenu. GetUseQuickMenuInfo sets it to 1 without consulting the file.
        /// </summary>
        public static int m_nUseQuickMenu;
        public static int m_nUseLastProject;
        /// <summary>
        /// Set at load (default 1), changed through SetReplaceDecimalSeparator and persisted by
        /// SaveReplaceDecimalSeparator.
        /// </summary>
        public static int m_nReplaceDecimalSeparator;
        public static int m_nLocationX;
        public static int m_nLocationY;
        public static int m_checkUsbDonglue;
        public static int m_tcpComConMode;

        /// <summary>
        /// Only the catch path of LoadPrivateConfig shown here assigns it, giving 3000. Any other
        /// value comes from a load step.
        /// </summary>
        public static int m_conTimeOut;
        /// <summary>
        /// Main hands this to the logger's SetLogLevel right after the duplicate check. The
        /// fallback value is -1.
        /// </summary>
        public static int m_debugLogLevel;
        public static int m_debugReqSend;

        public static int m_connectSeqMode;
        public static int m_loginEnable;
        public static int m_itnHidMode;

        public static string m_kousaGoCol;
        public static string m_kousaNgHightCol;
        public static string m_kousaNgLowCol;

        public static string m_measureLogDir;

        // iniファイルアクセス用文字列(config.ini)
        private const string CONFIG_INFO = "Config";
        /// <summary>
        /// The only public key name in this group; the other names are reachable only inside
        /// CommonModule.
        /// </summary>
        public const string REPLACEDECIMALSEPALATOR = "ReplaceDecimalSeparator";
        private const string CULTUREDATA = "Culture";
        private const string USELASTPROJECT = "UseLastProject";
        private const string LASTPROJECTPATH = "LastProjectPath";
        private const string LASTEXCELPATH = "LastExcelPath";
        private const string USEQUICKMENU = "UseQuickMenu";
        private const string EXPORTTOEXCELFILEMETHOD = "ExportToExcelFileMethod";
        private const string EXPORTTOTEXTFILEMETHOD = "ExportToTextFileMethod";
        private const string EXPORTTOTEXTSEPARATOR = "ExportToTextFileSeparator";
        private const string DEFAULTTIMERINTERVAL = "DefaultTimerInterval";
        private const string UWAVE_DATACLEAR = "UWaveDataClear";
        private const string DEBUGLOG_ENABLED = "DebugLogEnabled";
        private const string CHECK_USB_DONGLUE = "CheckUsbDonglue";

        private const string CON_TIMEOUT = "ConTimeOut";
        private const string DEBUG_TCP_CONMODE = "DebugTcpMode";
        private const string DEBUG_LOG_LEVEL = "DebugLogLevel";
        private const string DEBUG_REQ_SEND = "DebugReqSend";
        private const string CONNECT_SEQMODE = "ConnectSeqMode";
        private const string LOGIN_ENABLE = "LoginEnable";
        private const string ITN_HID_MODE = "ITNHidMode";

        private const string KOUSA_GO_COL = "KousaGoColor";
        private const string KOUSA_NG_HIGHT_COL = "KousaNgHightColor";
        private const string KOUSA_NG_LOW_COL = "KousaNgLowColor";

        private const string MEASURE_LOG_DIR = "MeasureLogDir";

        // iniファイルアクセス用文字列(private.ini)
        // USBIT情報
        private const string USBIT_INFO = "USBIT Info";

        private const string USBIT_KEY_COUNT = "USBITCount";
        private const string USBIT_KEY_NUMBER = "USBITNumber";
        private const string USBIT_KEY_NAME = "USBITName";
        private const string USBIT_KEY_TYPE = "USBITType";
        private const string USBIT_KEY_SERIALNO = "USBITSerialNo";
        private const string USBIT_KEY_COMPORT = "USBITComPort";

        // UWAVE情報
        private const string UWAVE_KEY_GROUPID = "UWAVEGroupID";

        // 最近使ったプロジェクト
        private const string RECENTFILELIST = "RecentFileList";
        private const string RECENTFILE = "RecentFile";

        // ロケーション情報
        private const string LOCATION_INFO = "Location Info";
        private const string LOCATION_X = "XLocation";
        private const string LOCATION_Y = "YLocation";

        // Subミニツールアイコン
        private const string STOOLICON = "SToolIcon";
        private const string ICON_KEYCODE = "KeyCode";
        private const string ICON_NAME = "IconName";

        // 文字列長
        public const int COMMON_LENGTH = 81;
        public const int DESCRIPTION_LENGTH = 101;
        public const int FILENAME_LENGTH = 256;
        public const int PROCESURENAME_LENGTH = 33;
        public const int USBITTYPE_LENGTH = 6;
        public const int USBITSERIALNO_LENGTH = 11;
        public const int COMPORTNAME_LENGTH = 11;
        public const int CELLRANGE_LENGTH = 21;
        public const int DEVICEID_LENGTH = 21;
        public const int STRINGCHARDATA_LENGTH = 33;
        public const int GROUPID_LENGTH = 3;
        public const int DEVICEGROUPID_LENGTH = 3;
        public const int UWAVETCHANNEL_LENGTH = 3;
        public const int UWAVETDEVICEID_LENGTH = 21;
        public const int UWAVETDRIVEMODE_LENGTH = 3;

        /// <summary>
        /// Evaluates to 1,024,000.
        /// </summary>
        public const int LOGFILESIZE = 1000 * 1024;

        // テキストボックスTAB移動用
        public const int WS_EX_NOACTIVATE = 134217728;
        /// <summary>
        /// Message sent to a window just before it is shown or hidden; wParam is nonzero for show.
        /// </summary>
        public const int WM_SHOWWINDOW = 0x18;

        // マウスCLICKでFocusが移動するのを防ぐ
        public const int GWL_EXSTYLE = -20;

        /// <summary>
        /// Window class name of the Excel main application window, usable with window-finding calls
        /// to locate a running Excel.
        /// </summary>
        public const string STRCLASSNAME = "XLMAIN";
        /// <summary>
        /// System-menu command ID for Close, and the flag saying a menu item is identified by
        /// command ID rather than by position.
        /// </summary>
        private const long SC_CLOSE = 0xF060L;
        private const long MF_BYCOMMAND = 0x0L;

        /// <summary>
        /// Down and up markers kept as 0 and 1; the SendInput key-up flag below is the separate
        /// value 2.
        /// </summary>
        public const short KEY_DOWN = 0x0;
        public const short KEY_UP = 0x1;

        // SHIFTKEY
        public const short VK_SHIFT = 0x10;

        // CTRLKEY
        public const short VK_CTRL = 0x11;

        // VKEY
        public const short VK_V = 0x56;

        /// <summary>
        /// Flag bits for the keyboard record handed to SendInput: 2 marks a key release and 1 an
        /// extended key. INPUT_KEYBOARD 1 is the record type that says the record carries keyboard
        /// data.
        /// </summary>
        private const short KEYEVENTF_KEYUP = 2;
        private const short KEYEVENTF_EXTENDEDKEY = 1;
        private const short INPUT_KEYBOARD = 1;

        public const int VK_F1 = 0x70;
        public const int VK_MULTIPLY = 0x6A;
        /// <summary>
        /// Written in decimal, unlike its neighbours; 107 is 0x6B, the numeric keypad plus key,
        /// lying between VK_MULTIPLY 0x6A and VK_SUBTRACT 0x6D.
        /// </summary>
        public const int VK_ADD = 107;
        public const int VK_SUBTRACT = 0x6D;
        public const int VK_DECIMAL = 0x6E;
        public const int VK_DIVIDE = 0x6F;
        public const int VK_TAB = 0x9;
        public const int VK_RETURN = 0x0D;
        public const int VK_LEFT = 0x25;
        public const int VK_UP = 0x26;
        public const int VK_RIGHT = 0x27;
        public const int VK_DOWN = 0x28;
        public const int VK_KEYBACK = 0x08;
        /// <summary>
        /// The OEM codes depend on the keyboard layout. On a US layout 0xBA is the semicolon key,
        /// 0xBB plus/equals and 0xBC the comma, so the same code may produce other characters
        /// elsewhere.
        /// </summary>
        public const int VK_OEM1 = 0xBA;
        public const int VK_OEM_PLUS = 0xBB;
        public const int VK_OEM_COMMA = 0xBC;
        public const int VK_OEM2 = 0xBF;
        public const int VK_OEM3 = 0xC0;
        public const int VK_OEM4 = 0xDB;
        public const int VK_OEM5 = 0xDC;
        public const int VK_OEM6 = 0xDD;
        public const int VK_OEM7 = 0xDE;
        public const int VK_OEM8 = 0xDF;

        /// <summary>
        /// The WA_ values below are the low word of WM_ACTIVATE's wParam: 0 when the window loses
        /// activation, 1 when activated other than by mouse, and 2 when activated by a click.
        /// </summary>
        public const int WM_ACTIVATE = 0x6;
        public const int WM_ACTIVATEAPP = 0x1C;
        /// <summary>
        /// A window that answers WM_MOUSEACTIVATE with MA_NOACTIVATE (3) takes the click without
        /// becoming active. This pairs with the WS_EX_NOACTIVATE style above.
        /// </summary>
        public const int WM_MOUSEACTIVATE = 0x21;
        public const int WM_NCHITTEST = 0x84;
        public const int MA_NOACTIVATE = 3;
        /// <summary>
        /// WM_SETREDRAW with wParam 0 suspends painting of a window and 1 resumes it, letting many
        /// changes be made before one repaint.
        /// </summary>
        public const int WM_SETREDRAW = 0xB;
        // hookctrl.dll: a task's function key pressed during a run (WM_APP + 1; wParam 0 request,
        // 1 cancel, 2 skip)
        public const int WM_HOOKKEY = 0x8001;
        public const int WA_INACTIVE = 0;
        public const int WA_ACTIVE = 1;
        public const int WA_CLICKACTIVE = 2;

        // 共通情報
        private const string COMMON_INFO = "Common Info";
        private const string COMMON_KEY_PROJECTCOMMENT = "ProjectComment";
        private const string COMMON_KEY_GROUPCOUNT = "TaskGroupCount";
        private const string COMMON_KEY_GROUPNAME = "TaskGroupName";
        private const string COMMON_KEY_PROCESS = "TaskProcess";
        private const string COMMON_KEY_REPEATENABLE = "RepeatEnable";
        private const string COMMON_KEY_REPEATCOUNT = "RepeatCount";
        private const string COMMON_KEY_REPEATDIRECTION = "RepeatDirection";
        private const string COMMON_KEY_REPEATOFFSET = "RepeatOffset";
        private const string COMMON_KEY_IGNOREDAQERROR = "IgnoreDaqError";
        private const string COMMON_KEY_CONFIRMREPEATCOUNT = "ConfirmRepeatCount";
        private const string COMMON_KEY_ELAPSEDTIMERENABLE = "ElapsedTimerEnable";
        private const string COMMON_KEY_ELAPSEDTIMERMAXCOUNT = "ElapsedTimerMaxCount";
        private const string COMMON_KEY_TIMERINTERVAL_HH = "TimeIntervalHH";
        private const string COMMON_KEY_TIMERINTERVAL_MM = "TimeIntervalMM";
        private const string COMMON_KEY_TIMERINTERVAL_SS = "TimeIntervalSS";
        private const string COMMON_KEY_TIMERINTERVAL_FF = "TimeIntervalFF";

        // 中断情報
        private const string INTERRUPT_INFO = "Interrupt Info";
        private const string INTERRUPT_KEY_STATE = "InterruptState";
        private const string INTERRUPT_KEY_GROUPID = "InterruptGroupID";
        private const string INTERRUPT_KEY_REPEATNO = "InterruptRepeatNo";
        private const string INTERRUPT_KEY_EXCELBUFCOUNT = "InterruptExcelBufCount";
        private const string INTERRUPT_KEY_EXCELBUFINDEX = "InterruptExcelBufIndex";

        // タスク情報(Excel)
        private const string TASK_KEY_TYPE = "TaskType";
        private const string TASK_EXCEL_KEY_EXCELCOUNT = "ExcelCount";
        private const string TASK_EXCEL_KEY_BOOKNAME = "ExcelBookName";
        private const string TASK_EXCEL_KEY_SHEETNAME = "ExcelSheetName";
        private const string TASK_EXCEL_KEY_CELLRANGE_START = "CellRangeStart";
        private const string TASK_EXCEL_KEY_CELLRANGE_END = "CellRangeEnd";
        private const string TASK_EXCEL_KEY_CELLDIRECTION = "CellDirection";
        private const string TASK_EXCEL_KEY_CELLOFFSET = "CellOffset";
        private const string TASK_EXCEL_KEY_DEVICEASSIGN = "DeviceAssign";
        private const string TASK_EXCEL_KEY_DEVICETYPE = "DeviceType";
        private const string TASK_EXCEL_KEY_DEVICECOUNT = "DeviceCount";
        private const string TASK_EXCEL_KEY_DEVICEID = "DeviceID";
        private const string TASK_EXCEL_KEY_DEVICEIDCOUNT = "DeviceIDCount";
        private const string TASK_EXCEL_KEY_TEXTDATA = "TextData";
        private const string TASK_EXCEL_KEY_DEVICEASSIGNSTART = "DeviceAssignStart";
        private const string TASK_EXCEL_KEY_DEVICEASSIGNEND = "DeviceAssignEnd";
        private const string TASK_EXCEL_KEY_FUNCTION = "VFFunction";
        private const string TASK_EXCEL_KEY_DEVICEGROUPID = "DeviceGroupID";
        private const string TASK_EXCEL_KEY_UWAVETCHANNEL = "UWaveTChannel";
        private const string TASK_EXCEL_KEY_UWAVETDEVICEID = "UWaveTDeviceID";
        private const string TASK_EXCEL_KEY_UWAVETDRIVEMODE = "UWaveTDriveMode";
        private const string TASK_EXCEL_KEY_ASSIGNDATETIMEDEVICE = "AssignDateTimeDevice";

        // FSW情報
        private const string FSW_INFO = "FSW Info";
        private const string TASK_EXCEL_KEY_FSWCOUNT = "FSWCount";
        private const string TASK_EXCEL_KEY_FSWID = "FSWID";
        private const string TASK_EXCEL_KEY_FSWFUNCTION = "FSWFunction";

        // タスク情報(キーエミュレーション)
        private const string TASK_KEYEMU_KEY_FSWCOUNT = "FSWCount";
        private const string TASK_KEYEMU_KEY_FSWID = "FSWID";
        private const string TASK_KEYEMU_KEY_FSWFUNCTION = "FSWFunction";
        private const string TASK_KEYEMU_KEY_CONTROLCODE = "ControlCode";
        private const string TASK_KEYEMU_KEY_DATAFORMAT = "DataFormat";
        private const string TASK_KEYEMU_KEY_DATETIMEENABLE = "DateTimeEnable";
        private const string TASK_KEYEMU_KEY_DATETIMETYPE = "DateTimeType";
        /// <summary>
        /// The key text is DataTimeSeparator, which differs from the constant's name. Reads and
        /// writes go by the string, so editing it changes the key looked up in files.
        /// </summary>
        private const string TASK_KEYEMU_KEY_DATETIMESEPARATOR = "DataTimeSeparator";
        private const string TASK_KEYEMU_KEY_DEVICECOUNT = "DeviceCount";
        private const string TASK_KEYEMU_KEY_DEVICEID = "DeviceID";
        private const string TASK_KEYEMU_KEY_DEVICETYPE = "DeviceType";
        private const string TASK_KEYEMU_KEY_DEVICEIDCOUNT = "DeviceIDCount";
        private const string TASK_KEYEMU_KEY_TEXTDATA = "TextData";
        private const string TASK_KEYEMU_KEY_FUNCTION = "VFFunction";
        private const string TASK_KEYEMU_KEY_DEVICEGROUPID = "DeviceGroupID";
        private const string TASK_KEYEMU_KEY_UWAVETCHANNEL = "UWaveTChannel";
        private const string TASK_KEYEMU_KEY_UWAVETDEVICEID = "UWaveTDeviceID";
        private const string TASK_KEYEMU_KEY_UWAVETDRIVEMODE = "UWaveTDriveMode";
        private const string TASK_KEYEMU_KEY_ASSIGNDATETIMEDEVICE = "AssignDateTimeDevice";

        // 事前設定情報
        private const string TASK_KEY_PRE_SETTING = "PreSetting";
        private const string TASK_KEY_PRE_CMD = "PreSettingCmd";
        private const string TASK_KEY_PRE_PRESETVAL = "PresetVal";
        private const string TASK_KEY_PRE_KOUSA_UP_VAL = "KousaUpVal";
        /// <summary>
        /// The key text is KousaLowVal while the constant says DN. As above, the string decides
        /// what is stored.
        /// </summary>
        private const string TASK_KEY_PRE_KOUSA_DN_VAL = "KousaLowVal";
        private const string TASK_KEY_PRE_UNIT = "Unit";

        // Subミニツール情報
        private const string TASK_KEY_ST_SERIAL = "SToolSerialNo";
        private const string TASK_KEY_ST_CODE = "SToolCodeNo";
        private const string TASK_KEY_ST_MODEL = "SToolModel";
        private const string TASK_KEY_ST_USERMNG = "SToolUserMngNo";

        // コモンモジュール
        [DllImport("user32", EntryPoint = "VkKeyScanA")]
        public static extern int VkKeyScan(byte bCharValue);

        /// <summary>
        /// With wMapType 0 this turns a virtual-key code into a scan code; the ANSI entry point is
        /// named explicitly.
        /// </summary>
        [DllImport("user32", EntryPoint = "MapVirtualKeyA")]
        public static extern int MapVirtualKey(int wCode, int wMapType);

        /// <summary>
        /// The record is passed by ref, which suits nInputs of 1. cbSize must equal the marshalled
        /// size of INPUT_TYPE, or the call sends nothing and returns 0 with the error kept for
        /// GetLastWin32Error.
        /// </summary>
        [DllImport("user32", SetLastError = true)]
        public static extern int SendInput(int nInputs, ref INPUT_TYPE pInputs, int cbSize);

        /// <summary>
        /// Blocks until the target window has handled the message. The string lParam is marshalled
        /// as an ANSI buffer for this A entry point.
        /// </summary>
        [DllImport("user32", EntryPoint = "SendMessageA")]
        public static extern int SendMessage(int hwnd, int wMsg, int wParam, String lParam);

        /// <summary>
        /// Queues the message and returns at once without waiting for the target window, unlike
        /// SendMessage.
        /// </summary>
        [DllImport("user32", EntryPoint = "PostMessageA")]
        public static extern int PostMessage(int hwnd, int wMsg, int wParam, int lParam);

        [DllImport("user32")]
        public static extern int SetActiveWindow(int hWnd);

        /// <summary>
        /// Shortens pszSrc with an ellipsis to fit cchMax characters including the terminating
        /// null. pszOut needs at least cchMax capacity, and dwFlags must be 0.
        /// </summary>
        [DllImport("shlwapi", EntryPoint = "PathCompactPathExA")]
        public static extern int PathCompactPathEx(System.Text.StringBuilder pszOut, string pszSrc, int cchMax, int dwFlags);

        [DllImport("user32.dll", EntryPoint = "SystemParametersInfoA")]
        public static extern int SystemParametersInfo(int uiAction, int uiParam, int pvParam, int fWinIni);

        [DllImport("user32.dll")]
        public static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll")]
        public static extern int SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// Returns the thread that created hwnd and writes its process ID through lpdwProcessId.
        /// Attaching that thread's input to the caller's through AttachThreadInput lets
        /// SetForegroundWindow take effect more often, and the attachment is undone by calling
        /// again with fAttach false.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int GetWindowThreadProcessId(IntPtr hwnd, ref int lpdwProcessId);

        [DllImport("user32.dll")]
        public static extern bool AttachThreadInput(int idAttach, int idAttachTo, bool fAttach);

        /// <summary>
        /// No CharSet is given, so strings marshal as ANSI, the DllImport default. The W variants
        /// below take Unicode explicitly.
        /// </summary>
        [DllImport("KERNEL32.DLL", SetLastError = true)]
        public static extern int WritePrivateProfileString(string lpAppName, string lpKeyName, string lpString, string lpFileName);

        /// <summary>
        /// CharSet.Auto makes the runtime bind the Unicode entry point on current Windows. nSize
        /// counts characters including the terminating null, and the return value is the number of
        /// characters copied.
        /// </summary>
        [DllImport("KERNEL32.DLL", CharSet = CharSet.Auto)]
        public static extern int GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, System.Text.StringBuilder lpReturnedString, int nSize, string lpFileName);

        /// <summary>
        /// Returns nDefault when the section or key is absent; otherwise the integer parsed from
        /// the stored text.
        /// </summary>
        [DllImport("KERNEL32.DLL", CharSet = CharSet.Auto)]
        public static extern int GetPrivateProfileInt(string lpAppName, string lpKeyName, int nDefault, string lpFileName);

        [DllImport("KERNEL32.DLL", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern int WritePrivateProfileStringW(string lpAppName, string lpKeyName, string lpString, string lpFileName);

        [DllImport("KERNEL32.DLL", CharSet = CharSet.Unicode)]
        public static extern int GetPrivateProfileStringW(string lpAppName, string lpKeyName, string lpDefault, System.Text.StringBuilder lpReturnedString, int nSize, string lpFileName);

        [DllImport("KERNEL32.DLL", CharSet = CharSet.Unicode)]
        public static extern int GetPrivateProfileIntW(string lpAppName, string lpKeyName, int nDefault, string lpFileName);

        /// <summary>
        /// Returns the length written. When the buffer is too small it returns the size needed
        /// instead, and it returns 0 on failure such as a path that does not exist.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern int GetShortPathName(string longPath, System.Text.StringBuilder shortPathBuffer, int bufferLength);


        // =================================================================================================

        /// <summary>
        /// メイン処理
        /// </summary>
        /// <remarks></remarks>
        [STAThread]
        private static void Main(string[] args)
        {
            // Named after Application.ProductName, so every copy with the same product name in the
            // same session competes for one named mutex. Passing false means it is not owned until
            // WaitOne succeeds.
            var mutex = new System.Threading.Mutex(false, Application.ProductName);

            // Mutexのwait処理
            try
            {
                // A timeout of 0 tests without waiting. True means this process now owns the
                // mutex; false means another copy holds it, and the else branch exits.
                if (mutex.WaitOne(0, false))
                {
                    // Keeps the mutex object reachable while the message loop runs, so it cannot
                    // be collected and released early; Close in the finally also refers to it.
                    System.GC.KeepAlive(mutex);

                    // メッセージループの初期化
                    m_mainApplicationContext = new System.Windows.Forms.ApplicationContext();
                    // Has to run before any control is created, which is why it precedes the
                    // splash dialog; forms created first would draw with classic styles.
                    Application.EnableVisualStyles();

                    // Splash Form表示
                    SplashScreenITPAK dlg = new SplashScreenITPAK();
                    // ShowDialog blocks until the splash form closes, so none of the setup below
                    // runs while it is on screen.
                    dlg.ShowDialog();

                    // ドングルチェックの判定
                    m_bDongleEnable = false;

                    // グループページの登録
                    itpak.Solronix.ComPortManage.AddKikiGroup("GROUP_PAGE", new itpak.SetApl_Module.KikiGroup());
                    // Uses the same key string as the registration just above, tying the view
                    // model to that KikiGroup entry.
                    itpak.SetApl_WPF.ViewComModel.ComPortName = "GROUP_PAGE";

                    // 設定ファイル読込
                    // On a read failure LoadPrivateConfig has already applied its defaults, so
                    // startup goes on either way.
                    LoadPrivateConfig();
                    {
                        // Checked after LoadPrivateConfig; the duplicate check
                        // needs the device list that GetUSBITDevicesInfo read from the ini, so it
                        // must stay after the load.
                        if (itpak.Solronix.CommonModuleHelper.IsDuplicateDevNumber())
                        {
                            // DefaultDesktopOnly shows the box on the default desktop without an
                            // owner window. The return that follows ends Main before any form
                            // exists, so the program exits once OK is pressed.
                            System.Windows.Forms.MessageBox.Show(ResourceModule.gErrMessage20, ResourceModule.gCaption1, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxOptions.DefaultDesktopOnly);
                            return;
                        }
                        else
                        {
                            // Runs only when no duplicate device number was found, so the helper
                            // starts from a device list without clashes.
                            itpak.Solronix.CommonModuleHelper.Init();
                            // When LoadPrivateConfig fell back to its defaults, the level passed
                            // here is -1.
                            itpak.Solronix.ComLogger.Log.SetLogLevel = m_debugLogLevel;

                            m_bDongleEnable = true;

                            if (m_bDongleEnable)
                            {
                                // 通信用初期設定
                                ListupVCP.InitWMIService();

                                // Excelの起動初回(立ち上げ状態確認用)
                                m_bRunExcel = false;

                                // メインフォームの生成
                                FormMain = My_Project.FormFactory.TFormMain;

                                // メニューフォームの生成
                                FormMenu = My_Project.FormFactory.TFormMenu;

                                // FormMain must already come from the factory line above. Its
                                // serial setup runs before InitAppConfig and before NextPage shows
                                // any window.
                                FormMain.InitSerialPortConfig();

                                // アプリケーション初期値の設定
                                InitAppConfig();

                                // nextstep
                                NextPage(true);

                                // メッセージループ
                                Application.Run(m_mainApplicationContext);
                            }
                            else
                            {
                                System.Windows.Forms.MessageBox.Show(ResourceModule.gUSBDongleCheck1 + "\r\n" + ResourceModule.gUSBDongleCheck2, ResourceModule.gCaption1, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxOptions.DefaultDesktopOnly);
                                return;
                            }
                        }
                    }
                }
                else
                {
                    // Mutexの待機に失敗 = すでに起動されているか
                    Application.Exit();
                }
            }
            finally
            {
                // Mutexを破棄
                mutex.Close();
                // Runs on every exit path, including duplicate device and a
                // second copy, so "Finish" is logged even when the message loop never started.
                itpak.Solronix.ComLogger.Log.Debug("Main", "Finish");
            }
        }
        /// <summary>
        /// With start true and login active, the login view is shown and no MainForm is assigned
        /// here, so the form choice happens on a later call. Otherwise the quick menu flag chooses
        /// between FormMenu and FormMain.
        /// </summary>
        public static void NextPage(bool start)
        {
            if (start && itpak.Solronix.LoginInfo.IsLogin)
            {
                itpak.Solronix.ComFactory.LoginWinModel.ShowView();
                return;
            }
            // Example: m_nUseQuickMenu 1 converts to true and opens FormMenu; 0 converts to false
            // and opens FormMain.
            if (Conversions.ToBoolean(m_nUseQuickMenu))
            {
                // Setting MainForm ties the context to that form: when it closes, the context ends
                // Application.Run, so only the form chosen here ends the program.
                m_mainApplicationContext.MainForm = FormMenu;
                FormMenu.ShowCommand();
            }
            else
            {
                m_mainApplicationContext.MainForm = FormMain;
                FormMain.ShowCommand(true);
            }
        }

        // =================================================================================================

        /// <summary>
        /// 小数点桁区切りの可変
        /// </summary>
        /// <param name="nReplace"></param>
        /// <remarks></remarks>
        public static void SetReplaceDecimalSeparator(int nReplace)
        {
            // Stores the choice only; it reaches itpak.ini when SaveReplaceDecimalSeparator runs.
            m_nReplaceDecimalSeparator = nReplace;
        }
        public static void SetCulture(string strCulture)
        {
            // Only records the name and notifies FormMain; the thread UI culture and the resource
            // strings are not changed here, unlike in SetInitCulture. FormMain must already be
            // set, or the next call throws a NullReferenceException.
            m_strCulture = strCulture;
            // TFormMainへ通知
            FormMain.UpdateViewCulture(m_strCulture);
        }

        public static void SetInitCulture(string strCulture)
        {
            // Turns a neutral name into a specific one, for example "ja" into ja-JP and "en" into
            // en-US. An unknown name throws CultureNotFoundException, which inside
            // LoadPrivateConfig sends control to its catch.
            System.Globalization.CultureInfo newCulture = System.Globalization.CultureInfo.CreateSpecificCulture(strCulture);
            // Only the UI culture changes, so resource lookups follow the new language while
            // number and date formatting on this thread keep CurrentCulture.
            System.Threading.Thread.CurrentThread.CurrentUICulture = newCulture;
            m_strCulture = strCulture;
            // The field and the resource call receive the name as passed, not the specific culture
            // built above. With "ja" the field holds "ja" while the thread uses ja-JP.
            ResourceModule.SetResourceString(strCulture);
        }

        /// <summary>
        /// Fills the module-level settings from itpak.ini in the application folder. Returns true
        /// when every step finishes; on any exception it logs it, applies built-in defaults and
        /// returns false, and Main then starts with those defaults.
        /// </summary>
        public static bool LoadPrivateConfig()
        {
            const string funcName = "CommonModule.LoadPrivateConfig";

            try
            {
                // Based on the AppDomain's base folder, so the ini is looked up next to the
                // executable whatever the current directory is.
                string iniPath = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"\itpak.ini";

                // デバッグログの設定
                GetDebugLogEnabledInfo(iniPath);

                // UWaveデータクリア機能の設定
                GetUWaveDataClearInfo(iniPath);

                // デフォルトタイマ時間の設定
                GetDefaultTimerIntervalInfo(iniPath);

                // エクセルへのExport方法設定
                GetExportDataToFilesInfo(iniPath);

                // クイックメニューフォームの設定
                GetUseQuickMenuInfo(iniPath);

                // 前回使用状態の設定
                GetLastProjectPath(iniPath);

                // Excelフォルダ位置保存
                GetLastExcelPath(iniPath);

                // 小数点桁区切り
                GetReplaceDecimalSeparator(iniPath);

                // カルチャ保存
                GetCultureConfig(iniPath);

                // ComPort情報
                GetUSBITDevicesInfo(iniPath);

                // 最近使ったファイル
                GetResentFileInfo(iniPath);

                // ウィンドウ表示位置
                GetDaqFormDeskTopLocationInfo(iniPath);

                // ログイン機能使用設定
                GetLoginFunc(iniPath);

                //開発あれこれ用(二方向のみ)
                GetTwoWayMode(iniPath);

                // ITN USBHIDモードの有効/無効
                GetItnHidMod(iniPath);
                // GetKikiIcon is the last of sixteen steps. An exception in any step skips every
                // step after it.
                GetKikiIcon(iniPath);
                // Reached only when all sixteen steps ran without throwing.
                return true;
            }
            catch (Exception ex)
            {
                // Only the fields listed below are reset. Others, such as m_strLastProjectPath and
                // m_strLastExcelPath, keep what earlier steps stored, or stay null when the
                // failing step came before theirs.
                itpak.Solronix.ComLogger.Log.Exception(funcName, ex);
                m_nExportToExcelFileMethod = 1;
                m_nExportToTextFileMethod = 0;
                m_nExportToTextFileSeparator = 1;
                m_nDefaultTimerInterval = 50;
                m_nUWaveDataClear = 1;
                m_nDebugLogEnabled = 0;
                m_nUseQuickMenu = 1;
                m_nUseLastProject = 0;
                m_nReplaceDecimalSeparator = 1;

                // Falls back to the installed UI culture, the same source GetCultureConfig uses
                // for an empty key. The call also resets the thread UI culture and the resource
                // strings.
                SetInitCulture(System.Globalization.CultureInfo.InstalledUICulture.ToString());
                m_nLocationX = 1;
                m_nLocationY = 1;
                m_checkUsbDonglue = 1;

                m_tcpComConMode = 0;                 //通信方向切り替え
                m_conTimeOut = 3000;                 //タイムアウト時間
                m_connectSeqMode = 1;                //接続シーケンス方法

                // The log level default is -1, unlike the other flags; CommonModuleHelper.Init and
                // SetLogLevel still run after this path, because Main goes on when the load
                // returns false.
                m_debugLogLevel = -1;                         //ロギング情報
                m_debugReqSend = 1;                           //リクエスト受信判定の有無

                //ログイン画面使用の判断
                m_loginEnable = 1;
                // Unlike most flags here, the ITN HID mode falls back to 0 while login is enabled
                // with 1.
                m_itnHidMode = 0;
                // Colour strings are stored exactly as given. The NG high and NG low entries
                // receive the same value.
                m_kousaGoCol = "#0F9445";
                m_kousaNgHightCol = "#A10604";
                m_kousaNgLowCol = "#A10604";
                // Empty rather than null, so string operations on the log folder do not throw
                // after a failed load.
                m_measureLogDir = string.Empty;
                // Returns false even though defaults are set, so callers can tell a read failure
                // occurred.
                return false;
            }
        }

        /// <summary>
        /// 小数点位置の可変の取得情報
        /// </summary>
        /// <param name="strPath"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static int GetReplaceDecimalSeparator(string strPath)
        {
            // Default 1 when the key is missing. The method always returns 0, so the return value
            // never shows whether the key existed; the result lives in the field.
            m_nReplaceDecimalSeparator = GetPrivateProfileIntFnc(CONFIG_INFO, REPLACEDECIMALSEPALATOR, 1, strPath);
            return 0;
        }

        /// <summary>
        /// 小数点位置の可変の保存情報
        /// </summary>
        /// <param name="strPath"></param>
        /// <remarks></remarks>
        public static void SaveReplaceDecimalSeparator(string strPath)
        {
            // Example: a value of 1 is written as "1" including the quotes. Every Save method in
            // this module quotes its value the same way.
            string strTemp = "\"" + m_nReplaceDecimalSeparator + "\"";
            WritePrivateProfileStringFnc(CONFIG_INFO, REPLACEDECIMALSEPALATOR, strTemp, strPath);
        }

        /// <summary>
        /// カルチャ設定情報
        /// </summary>
        /// <param name="strPath"></param>
        /// <remarks></remarks>
        public static void GetCultureConfig(string strPath)
        {
            // Capacity COMMON_LENGTH (81) lets at most 80 characters of culture name come back,
            // which holds names such as ja-JP.
            System.Text.StringBuilder cultureData = new System.Text.StringBuilder(COMMON_LENGTH);
            GetPrivateProfileStringFnc(CONFIG_INFO, CULTUREDATA, "", cultureData, cultureData.Capacity, strPath);
            string strCulture = cultureData.ToString();
            // A missing key yields the empty default and falls back to the installed UI culture. A
            // non-empty but unknown name instead throws inside SetInitCulture.
            if (string.IsNullOrEmpty(strCulture))
                strCulture = System.Globalization.CultureInfo.InstalledUICulture.ToString();
            SetInitCulture(strCulture);
        }

        // カルチャ設定保存情報
        public static void SaveCultureConfig(string strPath)
        {
            string strTemp = "\"" + m_strCulture + "\"";
            WritePrivateProfileStringFnc(CONFIG_INFO, CULTUREDATA, strTemp, strPath);
        }

        /// <summary>
        /// 前回使用プロジェクトファイルパスの取得
        /// </summary>
        /// <param name="strIniPath"></param>
        /// <remarks></remarks>
        public static void GetLastProjectPath(string strIniPath)
        {
            // FILENAME_LENGTH (256) returns at most 255 characters. A longer stored path comes
            // back cut short and then normally fails the existence test below.
            var sBuf = new System.Text.StringBuilder(CommonModule.FILENAME_LENGTH);

            // 最後に使ったプロジェクトを開く
            m_nUseLastProject = GetPrivateProfileIntFnc(CommonModule.CONFIG_INFO, CommonModule.USELASTPROJECT, 0, strIniPath);

            // 最後に使ったプロジェクトパスを取得
            CommonModule.GetPrivateProfileStringFnc(CommonModule.CONFIG_INFO, CommonModule.LASTPROJECTPATH, "", sBuf, sBuf.Capacity, strIniPath);
            CommonModule.m_strLastProjectPath = sBuf.ToString();

            // パスの存在有無
            if (!Microsoft.VisualBasic.FileIO.FileSystem.DirectoryExists(CommonModule.m_strLastProjectPath))
            {
                // A missing key, an empty value or a folder that no longer exists all end here,
                // because DirectoryExists returns false for an empty string. The value is tested
                // as a folder, so a stored file path is replaced as well.
                CommonModule.m_strLastProjectPath = "C:" + @"\";
            }
        }

        // 前回使用プロジェクトファイルパスの保存
        public static void SaveLastProjectPath(string strIniPath)
        {
            // Writes both the reopen flag and the folder. The folder saved is whatever the field
            // holds, including the C:\ fallback from loading.
            string strTemp = "\"" + m_nUseLastProject + "\"";
            WritePrivateProfileStringFnc(CONFIG_INFO, USELASTPROJECT, strTemp, strIniPath);
            strTemp = "\"" + m_strLastProjectPath + "\"";
            WritePrivateProfileStringFnc(CONFIG_INFO, LASTPROJECTPATH, strTemp, strIniPath);
        }

        // 前回使用Excelフォルダの取得
        public static void GetLastExcelPath(string strIniPath)
        {
            // Same buffer size and truncation rule as in GetLastProjectPath.
            var sBuf = new System.Text.StringBuilder(CommonModule.FILENAME_LENGTH);
            // 最後に使ったExcelパスを取得
            GetPrivateProfileStringFnc(CONFIG_INFO, LASTEXCELPATH, "", sBuf, sBuf.Capacity, strIniPath);
            m_strLastExcelPath = sBuf.ToString();

            // パスの存在有無
            if (!Microsoft.VisualBasic.FileIO.FileSystem.DirectoryExists(m_strLastExcelPath))
            {
                // Same fallback as for the project path: an empty or vanished folder becomes C:\.
                m_strLastExcelPath = "C:" + @"\";
            }
        }

        // 前回使用Excelフォルダの保存
        public static void SaveLastExcelPath(string strIniPath)
        {
            // Pairs with GetLastExcelPath through the same section and key.
            string strTemp = "\"" + m_strLastExcelPath + "\"";
            WritePrivateProfileStringFnc(CONFIG_INFO, LASTEXCELPATH, strTemp, strIniPath);
        }

        /// <summary>
        /// クイックメニューフォーム有無設定の取得
        /// </summary>
        /// <param name="strIniPath"></param>
        /// <remarks></remarks>
        public static void GetUseQuickMenuInfo(string strIniPath)
        {
            // Sets 1 without reading strIniPath, so the quick menu flag is on after every load.
            // NextPage then opens FormMenu at start unless the login branch applies or the field
            // is changed later.
            m_nUseQuickMenu = 1;
        }

        // クイックメニューフォーム有無設定の保存
        public static void SaveUseQuickMenuInfo(string strIniPath)
        {
        }

        /// <summary>
        /// エクセルへのエクスポート情報の取得
        /// </summary>
        /// <param name="strIniPath"></param>
        /// <remarks></remarks>
        public static void GetExportDataToFilesInfo(string strIniPath)
        {
            // Excel用方式
            m_nExportToExcelFileMethod = GetPrivateProfileIntFnc(CONFIG_INFO, EXPORTTOEXCELFILEMETHOD, 1, strIniPath);
            // テキスト用方式
            m_nExportToTextFileMethod = GetPrivateProfileIntFnc(CONFIG_INFO, EXPORTTOTEXTFILEMETHOD, 0, strIniPath);
            // 区切り記号
            m_nExportToTextFileSeparator = GetPrivateProfileIntFnc(CONFIG_INFO, EXPORTTOTEXTSEPARATOR, 1, strIniPath);
        }

        // エクセルへのエクスポート情報の保存
        public static void SaveExportDataToFilesInfo(string strIniPath)
        {
            // Excel用方式
            string strTemp = "\"" + m_nExportToExcelFileMethod + "\"";
            // Same section and keys as GetExportDataToFilesInfo, which reads these back with
            // defaults 1, 0 and 1 when a key is absent.
            WritePrivateProfileStringFnc(CONFIG_INFO, EXPORTTOEXCELFILEMETHOD, strTemp, strIniPath);
            // テキスト用方式
            strTemp = "\"" + m_nExportToTextFileMethod + "\"";
            // Example: a text method of 0 is written as "0", quoted like the other values.
            WritePrivateProfileStringFnc(CONFIG_INFO, EXPORTTOTEXTFILEMETHOD, strTemp, strIniPath);
            // 区切り記号
            strTemp = "\"" + m_nExportToTextFileSeparator + "\"";
            // Last of the three writes. Each write is a separate profile call, so a failure
            // partway through leaves the earlier keys already updated.
            WritePrivateProfileStringFnc(CONFIG_INFO, EXPORTTOTEXTSEPARATOR, strTemp, strIniPath);
        }

        /// <summary>
        /// デフォルトタイマ時間情報の取得
        /// </summary>
        /// <param name="strIniPath"></param>
        /// <remarks></remarks>
        public static void GetDefaultTimerIntervalInfo(string strIniPath)
        {
            // タイマ時間
            m_nDefaultTimerInterval = GetPrivateProfileIntFnc(CONFIG_INFO, DEFAULTTIMERINTERVAL, 50, strIniPath);
        }
    }
}

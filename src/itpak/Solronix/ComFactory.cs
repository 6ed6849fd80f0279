/*
 * Creates the serial port used for device communication and keeps one shared instance of each
 * window and view model used by the main and reset screens. CreateSerialPort reads
 * CommonModuleHelper.IsTcpDebugMode on every call. It returns a real SerialPort normally and a
 * SerialPortToTcpDebug in debug mode. Each window or model property builds its object on the first
 * get and keeps it in a static field, so every later caller shares that object and its state for
 * the life of the process. USB_ST_DATA and PrepaeSetInfo only carry per-device state and
 * preset-panel values between other classes.
 */
using itpak.Solronix;
using MainApl.ViewModels;
using MainApl.Views;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.IO.Ports;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using SetApl.ViewModels;
using SetApl.Views;
using itpak.SetApl_WPF;
using Prism.Mvvm;
using System.Reactive.Linq;
using System.Windows;

namespace itpak.Solronix
{
    /// <summary>
    /// 通信ポートオブジェクト取得の統一クラス</summary>
    /// <remarks>デバッグモードでの起動の場合を考慮して、ＳｅｒｉａｌＰｏｒｔオブジェクト取得
    /// の統一クラスを作り、デバッグモードでの場合は、TCPソケットを使用します。
    /// そのためにFactoryパターンを利用にいたしました。
    /// Singletonパターンも利用にいたしました。
    /// </remarks>
    public class ComFactory
    {
        /// <summary>
        /// SerialPortオブジェクト取得統一と仮作成.
        /// 実運用とデバッグの通信具合に応じて作ることができる
        /// </summary>
        /// <param name="portName"></param>
        /// <param name="baudRate"></param>
        /// <param name="parity"></param>
        /// <param name="dataBits"></param>
        /// <param name="stopBits"></param>
        /// <returns></returns>
        public static SerialPort CreateSerialPort(string portName, int baudRate, System.IO.Ports.Parity parity, int dataBits, System.IO.Ports.StopBits stopBits)
        {
            // The flag is read on each call, so ports created before and after it changes can be
            // of different kinds. In debug mode only the port name reaches SerialPortToTcpDebug;
            // baud rate, parity, data bits and stop bits are not used.
            if (CommonModuleHelper.IsTcpDebugMode == false)
            {
                return new SerialPort(portName, baudRate, parity, dataBits, stopBits);
            }
            else
            {
                return new SerialPortToTcpDebug(portName);
            }
        }

        /// <summary>
        /// 再セットウィンドウ取得
        /// </summary>
        public static SetAplMainWindow SetAplMainWindow
        {
            get
            {
                // The window is built on the first access only. Later gets return the same window,
                // so whatever was set on it stays there between showings.
                if (m_setAplMainWindow == null)
                {
                    // 再セットウィンドウに表示のダイアログの作詞
                    m_setAplMainWindow = new SetAplMainWindow();
                    // Lets this WPF window take keyboard input when it is shown modeless from a
                    // Windows Forms message loop. It runs once, right after construction, and each
                    // window property below repeats the same step.
                    ElementHost.EnableModelessKeyboardInterop(m_setAplMainWindow);
                }
                return m_setAplMainWindow;
            }
        }

        private static SetAplMainWindow m_setAplMainWindow;

        /// <summary>
        /// 再セットウィンドウモデル取得
        /// </summary>
        public static SetAplMainWindowModel SetAplMainWindowModel
        {
            get
            {
                // Uses the same lazy pattern as the window but with its own static field. This
                // getter does not set the model as the window's DataContext.
                if (m_setAplMainWindowModel == null)
                {
                    m_setAplMainWindowModel = new SetAplMainWindowModel();
                }

                return m_setAplMainWindowModel;
            }
        }

        private static SetAplMainWindowModel m_setAplMainWindowModel;
        /// <summary>
        /// Unlike the lazily built members, this is a plain auto-property. It stays null until some
        /// caller assigns it, and a get never creates one.
        /// </summary>
        public static AllSetReadKikiInfo AllSetReadKikiInfo { get; set; }

        /// <summary>
        /// メインアプリの計測機情報ウィンドウ取得
        /// </summary>
        public static KikiIfoListWin KikiIfoListWin
        {
            get
            {
                if (m_kikiIfoListWin == null)
                {
                    m_kikiIfoListWin = new KikiIfoListWin();
                    ElementHost.EnableModelessKeyboardInterop(m_kikiIfoListWin);
                }
                return m_kikiIfoListWin;
            }
        }

        private static KikiIfoListWin m_kikiIfoListWin;

        /// <summary>
        /// 計測機情報モデル取得
        /// </summary>
        public static KikiIfoListWinModel KikiIfoListWinModel
        {
            get
            {
                if (m_kikiIfoListWinModel == null)
                {
                    m_kikiIfoListWinModel = new KikiIfoListWinModel();
                }

                return m_kikiIfoListWinModel;
            }
        }

        private static KikiIfoListWinModel m_kikiIfoListWinModel;

        /// <summary>
        /// メインアプのメニューモデル取得
        /// </summary>
        public static MenuWinModel MenuWinModel
        {
            // Only a model is kept for the menu; no menu window is created here.
            get
            {
                if (m_menuWinModel == null)
                {
                    m_menuWinModel = new MenuWinModel();
                }

                return m_menuWinModel;
            }
        }

        private static MenuWinModel m_menuWinModel;

        /// <summary>
        /// ログインウィンドウ取得
        /// </summary>
        public static LoginWin LoginWin
        {
            get
            {
                if (m_loginWin == null)
                {
                    m_loginWin = new LoginWin();
                    ElementHost.EnableModelessKeyboardInterop(m_loginWin);
                }

                return m_loginWin;
            }
        }

        private static LoginWin m_loginWin;

        /// <summary>
        /// ログインウィンドウモデル取得
        /// </summary>
        public static LoginWinModel LoginWinModel
        {
            get
            {
                if (m_loginWinModel == null)
                {
                    m_loginWinModel = new LoginWinModel();
                }
                return m_loginWinModel;
            }
        }

        private static LoginWinModel m_loginWinModel;

        /// <summary>
        /// ユーザ設定ウィンドウ取得
        /// </summary>
        public static SetUserWin SetUserWin
        {
            get
            {
                if (m_userWin == null)
                {
                    m_userWin = new SetUserWin();
                    ElementHost.EnableModelessKeyboardInterop(m_userWin);
                }

                return m_userWin;
            }
        }

        private static SetUserWin m_userWin;

        /// <summary>
        /// ユーザ設定モデル取得
        /// </summary>
        public static SetUserWinModel SetUserWinModel
        {
            get
            {
                if (m_setUserWinModel == null)
                {
                    m_setUserWinModel = new SetUserWinModel();
                }

                return m_setUserWinModel;
            }
        }

        private static SetUserWinModel m_setUserWinModel;

        /// <summary>
        /// ユーザ設定完了ウィンドウ取得
        /// </summary>
        public static SetUserFinishWin SetUserFinishWin
        {
            get
            {
                if (m_userFinishWin == null)
                {
                    m_userFinishWin = new SetUserFinishWin();
                    ElementHost.EnableModelessKeyboardInterop(m_userFinishWin);
                }
                return m_userFinishWin;
            }
        }

        private static SetUserFinishWin m_userFinishWin;

        /// <summary>
        /// ユーザ設定完了モデル取得
        /// </summary>
        public static SetUserFinishWinModel SetUserFinishWinModel
        {
            get
            {
                if (m_setUserFinishWinModel == null)
                {
                    m_setUserFinishWinModel = new SetUserFinishWinModel();
                }

                return m_setUserFinishWinModel;
            }
        }

        private static SetUserFinishWinModel m_setUserFinishWinModel;

        /// <summary>
        /// Uses the same create-once pattern as the other windows, with keyboard interop enabled
        /// right after construction.
        /// </summary>
        public static ResultMessageWin ResultMessageWin
        {
            get
            {
                if (m_messageWin == null)
                {
                    m_messageWin = new ResultMessageWin();
                    ElementHost.EnableModelessKeyboardInterop(m_messageWin);
                }
                return m_messageWin;
            }
        }

        private static ResultMessageWin m_messageWin;

        public static ResultMessageWinModel ResultMessageWinModel
        {
            get
            {
                if (m_messageWinModel == null)
                {
                    m_messageWinModel = new ResultMessageWinModel();
                }

                return m_messageWinModel;
            }
        }

        private static ResultMessageWinModel m_messageWinModel;

        /// <summary>
        /// 再セットの進捗状態のウィンドウ取得
        /// </summary>
        public static WinProgressBar WinProgressBar
        {
            get
            {
                if (m_winProgressBar == null)
                {
                    m_winProgressBar = new WinProgressBar();
                    ElementHost.EnableModelessKeyboardInterop(m_winProgressBar);
                }

                return m_winProgressBar;
            }
        }

        private static WinProgressBar m_winProgressBar;

        /// <summary>
        /// UWAVEアンテナ
        /// </summary>
        public static SelectUWaveChannelModel SelectUWaveChannelModel
        {
            get
            {
                if (m_waveChannelModel == null)
                {
                    m_waveChannelModel = new SelectUWaveChannelModel();
                }

                return m_waveChannelModel;
            }
            // The setter replaces the shared model for every later caller. Assigning null makes
            // the next get build a fresh SelectUWaveChannelModel instead of returning null.
            set
            {
                m_waveChannelModel = value;
            }
        }

        private static SelectUWaveChannelModel m_waveChannelModel;

        public static SelectUWaveChannel SelectUWaveChannel
        {
            get
            {
                if (m_uWaveChannel == null)
                {
                    m_uWaveChannel = new SelectUWaveChannel();
					ElementHost.EnableModelessKeyboardInterop(m_uWaveChannel);                    
                }

                return m_uWaveChannel;
            }
        }

        private static SelectUWaveChannel m_uWaveChannel;

        /// <summary>
        /// 仕上げのプログレスウィンド取得
        /// </summary>
        public static WinProgressBarModel WinProgressBarModel
        {
            get
            {
                if (m_winProgressBarModel == null)
                {
                    m_winProgressBarModel = new WinProgressBarModel();
                }

                return m_winProgressBarModel;
            }
            // As with SelectUWaveChannelModel, an assignment swaps the shared instance, and null
            // leads to a new model on the next get.
            set { m_winProgressBarModel = value; }
        }

        private static WinProgressBarModel m_winProgressBarModel;

        /// <summary>
        /// ライセンス情報ウィンドウ取得
        /// </summary>
        public static LicensInfoWin LicensInfoWin
        {
            get
            {
                if (m_licensInfoWin == null)
                {
                    m_licensInfoWin = new LicensInfoWin();
                    ElementHost.EnableModelessKeyboardInterop(m_licensInfoWin);
                }

                return m_licensInfoWin;
            }
        }

        private static LicensInfoWin m_licensInfoWin;

        /// <summary>
        /// メインライセンス情報モデル取得
        /// </summary>
        public static LicensInfoWinModel LicensInfoWinModel
        {
            get
            {
                if (m_infoWinModel == null)
                {
                    m_infoWinModel = new LicensInfoWinModel();
                }
                return m_infoWinModel;
            }
        }

        private static LicensInfoWinModel m_infoWinModel;

        /// <summary>
        /// あいての国の日時に変更する機能
        /// </summary>
        public static ComDateTimeCulture ComDateTimeCulture
        {
            get
            {
                // This object is not a window, so it needs no keyboard interop; one shared
                // instance serves all callers.
                if (m_comDateTimeCulture == null)
                {
                    m_comDateTimeCulture = new ComDateTimeCulture();
                }

                return m_comDateTimeCulture;
            }
        }

        private static ComDateTimeCulture m_comDateTimeCulture;
    }

    /// <summary>
    /// テスト状態管理情報
    /// </summary>
    public class USB_ST_DATA
    {
        /// <summary>既知情報</summary>
        public string ItnDeviceId;
        /// <summary>計測情報</summary>
        public int NewOldType;
        /// <summary>
        /// ComPortConnect.Start and ComPortDebug fill these as text. ComPortConnect.Start takes
        /// Unit from the second element of the DataOutPutDisp reply.
        /// </summary>
        public string Unit;
        public string Batery;
        public string CalibeDay;
        public string PowerState;
        public string ErrCode;
        /// <summary>
        /// ComPortConnect.Start sets this to 0 once the port opens. It sets -1 when the open or a
        /// later device query fails or throws.
        /// </summary>
        public int ConnectStatus;

        /// <summary>
        /// ComPortConnect.Start sets both from the third element of the DataOutPutDisp reply at
        /// connect time, so they start out equal.
        /// </summary>
        public string InitConMode;
        public string CurConMode;
        public string RecvData;

        /// <summary>
        /// 仕上げログインユーザ管理番号
        /// </summary>
        public string UserMngNo { get; set; }

        /// <summary>
        /// 型式→工番量産準備用
        /// </summary>
        public string Model { get; set; }

        /// <summary>
        /// 製品コード管理番号→型番品番量産準備用
        /// </summary>
        public string ProductCode { get; set; }

        /// <summary>
        /// ユニットシリアルNo 量産準備用
        /// </summary>
        public string SerialNo { get; set; }

        /// <summary>
        /// All fields start at null or 0, and 0 equals ComPortConnect.CON_OLD, so a fresh record
        /// counts as an old-type device until it is classified.
        /// </summary>
        public USB_ST_DATA()
        {
        }
    }

    /// <summary>
    /// プリセットパネル表示情報
    /// </summary>
    public class PrepaeSetInfo
    {
        /// <summary>
        /// 当回使用COMポート
        /// </summary>
        public string StrComPort;

        /// <summary>
        /// プリセット実施
        /// </summary>
        public bool PreSetFlg;

        /// <summary>
        /// プリセットコマンド
        /// </summary>
        public string PreCommand;

        /// <summary>
        /// プリセット値
        /// </summary>
        public string PresetVal;

        /// <summary>
        /// 公差上限
        /// </summary>
        public string KousaUpVal;

        /// <summary>
        /// 公差下限
        /// </summary>
        public string KousaDnVal;

        /// <summary>
        /// 単位
        /// </summary>
        public string PreSeUnit;

        /// <summary>
        /// 項目ＯＫ無
        /// </summary>
        public bool FileNone;

        /// <summary>
        /// 既知情報
        /// </summary>
        public string ItnDevId { get; set; }
        /// <summary>
        /// These identity fields have the same names as those on USB_ST_DATA, but nothing in this
        /// class links the two types.
        /// </summary>
        public string SerialNo { get; set; }
        public string ProductCode { get; set; }
        public string Model { get; set; }
    }
}

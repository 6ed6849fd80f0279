/*
 * Static helpers shared across the application, covering process setup, a registry of USB_ST_DATA
 * records, UI wrappers and text conversion. Init installs the unhandled-exception handler and
 * captures the UI synchronization context. AddUsbSTData fills a static COM-port-keyed dictionary,
 * which the two-way and new-mode checks and IsCheckMeasureData then read; ClearUsbSTData empties
 * it. Most other methods convert serial traffic between strings, ASCII and hex bytes, validate
 * received frames by prefix and length, and reformat numbers between the configured culture's
 * decimal separator and an en-US '.' form, driven by CommonModule.m_nReplaceDecimalSeparator.
 * Device-ID helpers search CommonModule.m_USBITInfo, and SetItnHidMode opens each qualifying ITN
 * port in turn to write its HID mode.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Drawing;
using itpak.Solronix;
using System.Runtime.InteropServices;
using System.Threading;
using System.Globalization;
using Microsoft.VisualBasic;
using itpak.SetApl_Module;

namespace itpak.Solronix
{
    /// <summary>
    /// 共通モジュールヘルパークラス
    /// </summary>
    public class CommonModuleHelper
    {
        /// <summary>
        /// 同期コンテキスト。
        /// </summary>
        public static SynchronizationContext MainContext;

        /// <summary>
        /// 1インチ
        /// </summary>
        private const double KIESU_MMIN = 25.4;
        /// <summary>
        /// 表示フォーマット　インチ
        /// </summary>
        private const int DISP_IN = 5;
        /// <summary>
        /// 表示フォーマット　ミリ
        /// </summary>
        private const int DISP_MM = 4;

        #region API

        /// <summary>
        /// 32ビット符号付き整数に現在のウィンドウ スタイルを格納するときに使用する値
        /// </summary>
        public const int GWL_STYLE = -16;
        /// <summary>
        /// タイトル バーにウィンドウ メニューがあるウィンドウを作成します。WS_CAPTION も指定しなければなりません。
        /// </summary>
        public const int WS_SYSMENU = 0x80000;
        /// <summary>
        /// 最小化ボタンを持つウィンドウを作成します。WS_SYSMENU も指定しなければなりません。
        /// </summary>
        public const int WS_MINIMIZEBOX = 0x20000;
        /// <summary>
        /// 最大化ボタンを持つウィンドウを作成します。WS_SYSMENU も指定しなければなりません。
        /// </summary>
        public const int WS_MAXIMIZEBOX = 0x10000;

        /// <summary>
        /// 指定されたウィンドウの 32 ビット (long) 値を取得します。
        /// </summary>
        /// <param name="hWnd">ウィンドウのハンドルと、間接的に、ウィンドウが属しているクラスのハンドルを指定します。</param>
        /// <param name="nIndex">取得する値のオフセットを指定します。 有効な値の範囲は、0 から追加ウィンドウメモリのバイト数から 4 バイトを引いたものです。たとえば、3 つの 32 ビット整数をウィンドウに追加した場合は、nIndex の有効な値の範囲は 0 から 8 になります。</param>
        /// <returns></returns>
        [DllImport("user32.dll")]
        public static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        /// <summary>
        /// 指定したオフセットの位置にある指定されたウィンドウの情報を変更します。 また、extra ウィンドウ メモリの 32 ビットの値を設定します。
        /// </summary>
        /// <param name="hWnd">ウィンドウのハンドルと、間接的に、ウィンドウに関連付けられているクラスのハンドルを指定します。</param>
        /// <param name="nIndex">設定する値の開始バイトのオフセットを指定します。 有効な値は、0 から追加ウィンドウメモリのバイト数から 4 バイトを引いたものです。 たとえば、3 つの 32 ビット整数情報をウィンドウに追加した場合は、nIndex の有効な値として、0 から 8 を設定できます。</param>
        /// <param name="dwNewLong">置換する値を指定します。</param>
        /// <returns></returns>
        [DllImport("user32.dll")]
        public static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);
        #endregion

        /// <summary>
        /// USBステ有りのCOMポートの保存用のDictonery
        /// </summary>
        private static Dictionary<string, USB_ST_DATA> m_usbSTDataDictionary = new Dictionary<string, USB_ST_DATA>();
        /// <summary>
        /// カード画面（起動モード）
        /// </summary>
        public static int FormGuidanceMode = 0; //カードガイダンス画面（起動モード）
        /// <summary>
        /// ガイダンス画面から該当グループ有無を渡す
        /// </summary>
        public static int SimplModewGrpNum = 0;
        /// <summary>
        /// カールチャ変換対象の名称
        /// </summary>
        private static string[] m_convertCulture = new string[] { "DataOutDisp", "CurPointOutput", "Preset1", "Preset2", "Preset3", "OriginOffSetVal", "MinDisp", "KousaP1Up", "KousaP1Dn", "KousaP2Up", "KousaP2Dn", "KousaP3Up", "KousaP3Dn", "KousaPIncUp", "KousaPIncDn", "CalculattionA", "CalculattionB", "CalculattionC", "AnalogVarVal", "TotalMove" };

        /// <summary>
        /// Application.UnhandledExceptionのハンドラメソッドです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void Application_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
           
            // Init subscribes this to AppDomain.CurrentDomain.UnhandledException, so it runs for
            // exceptions that no handler caught on any thread.
            const string methodName = "CommonModuleHelper.Application_UnhandledException";
            ComLogger.Log.Debug(methodName, "Start");

            // The type test is exact, because GetType() == typeof(...) does not match derived
            // types. Only ObjectDisposedException itself returns early, and it skips
            // Application.Exit.
            if (e.ExceptionObject != null && e.ExceptionObject.GetType() == typeof(ObjectDisposedException))
            {
                //オブジェクトディスポーズ後にアクセスした場合は確実に発生するので、無視する。
                ComLogger.Log.Debug(methodName, "Catch ObjectDisposedException");
                return;
            }

            // Any other exception is logged through ComLogger. Application.Exit then tells every
            // message loop to end and closes the application's windows.
            ComLogger.Log.Exception(methodName, (Exception)e.ExceptionObject);

            Application.Exit();
        }

        /// <summary>
        /// 初期化。
        /// </summary>
        public static void Init()
        {
            // Each call adds another subscription, so calling Init twice would run the handler
            // twice per exception. The handler is attached before LoginInfo.Init, so exceptions
            // raised there already reach it.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(Application_UnhandledException);

            //スレッドプールスレッド数を増やす。
            int workThreads;
            int ioThreads;
            // The current minimums are read so that the I/O completion minimum can be passed back
            // unchanged; only the worker minimum becomes 50. Up to that minimum, the pool creates
            // workers at once on demand instead of adding them gradually. If the minimum was
            // already above 50, this lowers it to 50.
            ThreadPool.GetMinThreads(out workThreads, out ioThreads);
            Console.WriteLine("MinThreads work={0}, i/o={1}", workThreads, ioThreads);
            ThreadPool.SetMinThreads(50, ioThreads);

            LoginInfo.Init();

            // SynchronizationContext.Current belongs to the calling thread and is null on a thread
            // without one. Init must therefore run on the UI thread, after WinForms has installed
            // its context, for MainContext to post to the UI.
            MainContext = SynchronizationContext.Current;
        }

        /// <summary>
        /// ニューモード品番
        /// </summary>
        /// <param name="portName">COMポート名称</param>
        /// <returns></returns>
        public static bool IsTwoWayComPort(string portName)
        {
            // Returns true only when the port has a registered USB_ST_DATA whose NewOldType is
            // exactly 2; null or unregistered port names give false. IsNewItn accepts type 1 as
            // well, so a type-2 port passes both checks and a type-1 port passes only IsNewItn.
            bool blnRet = false;

            USB_ST_DATA usbStData = GetUsbSTData(portName);
            if (usbStData == null)
            {
                return blnRet;
            }

            if (usbStData.NewOldType == 2)
            {
                blnRet = true;
            }

            return blnRet;
        }

        /// <summary>
        /// ニューモード品番
        /// </summary>
        /// <param name="devId">機器番号</param>
        /// <returns></returns>
        public static bool IsTwoWayComPortFromDevId(string devId)
        {
            // Same test, keyed by ITN device ID through GetUsbSTDataFromDevID. Null, empty or
            // unregistered IDs give false, exactly as IsTwoWayDevice does.
            bool blnRet = false;

            USB_ST_DATA usbStData = GetUsbSTDataFromDevID(devId);
            if (usbStData == null)
            {
                return blnRet;
            }

            if (usbStData.NewOldType == 2)
            {
                blnRet = true;
            }

            return blnRet;
        }

        /// <summary>
        /// USB Dongle チェックモード。USB Dongleを検出し、USB Dongleがない場合は起動しない
        /// </summary>
        public static bool IsDongleCheckMode
        {
            get
            {
                // Reads the CommonModule setting on every access instead of caching it. Only the
                // value 1 enables the mode; 0, 2 or any other value reads as false.
                if (CommonModule.m_checkUsbDonglue == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Tcpリモートデバック。HostへのソケットCOM接続デバックを行う
        /// </summary>
        public static bool IsTcpDebugMode
        {
            get
            {
                // Same pattern for m_tcpComConMode. When true, CreateNinshikiComPortList takes
                // port names from ListupVCP instead of the system serial port list.
                if (CommonModule.m_tcpComConMode == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// _connectSeqMode。接続確立を待たない。
        /// </summary>
        public static bool IsConnectSeqMode
        {
            get
            {
                // Same pattern: only m_connectSeqMode equal to 1 reads as true.
                if (CommonModule.m_connectSeqMode == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// 通信デバックログ  _debugReqSend	無応答のデバック
        /// </summary>
        public static bool IsDebugReqSend
        {
            get
            {
                // Same pattern: only m_debugReqSend equal to 1 reads as true.
                if (CommonModule.m_debugReqSend == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// USB情報構造体をカスタムDictionaryへ格納する
        /// </summary>
        /// <param name="comPort">カスタムDictionaryのKEY</param>
        /// <param name="usb"></param>
        public static void AddUsbSTData(string comPort, USB_ST_DATA usb)
        {
            // A null key is ignored here because Dictionary rejects null keys. An existing entry
            // for the port is removed first so that Add cannot throw on a duplicate, which makes
            // this a replace-or-insert where the last call for a port wins.
            if (comPort == null)
            {
                return;
            }

            if (m_usbSTDataDictionary.ContainsKey(comPort))
            {
                USB_ST_DATA usbOld = m_usbSTDataDictionary[comPort];
                m_usbSTDataDictionary.Remove(comPort);
            }

            m_usbSTDataDictionary.Add(comPort, usb);
        }

        /// <summary>
        /// AddUsbSTDataで追加したCOMポートを削除する
        /// </summary>
        public static void ClearUsbSTData()
        {
            // The keys are copied into a list before anything is removed. Removing entries while
            // enumerating Dictionary.Keys directly would invalidate the enumerator and throw.
            // Clear then runs whether or not the loop ran.
            if (m_usbSTDataDictionary != null && m_usbSTDataDictionary.Count > 0)
            {
                List<string> listKeys = new List<string>(m_usbSTDataDictionary.Keys);

                foreach (string strKey in listKeys)
                {
                    USB_ST_DATA usbOld = m_usbSTDataDictionary[strKey];
                    m_usbSTDataDictionary.Remove(strKey);
                }
            }

            m_usbSTDataDictionary.Clear();
        }

        /// <summary>
        /// USBシリアルポートを一覧を返す
        /// </summary>
        /// <returns></returns>
        public static string[] CreateNinshikiComPortList()
        {
            const string METHOD_NAME = "CommonModuleHelper.CreateNinshikiComPortList";
            ComLogger.Log.Debug(METHOD_NAME, "Start");
            string[] comPortList = null;

            // In normal mode the names come from SerialPort.GetPortNames, whose order is not
            // guaranteed. In TCP debug mode they are the PortName values of
            // ListupVCP.gITVCPItemList, in list order. Either way the array length equals the
            // source count, so an empty source gives an empty array, not null.
            if (IsTcpDebugMode == false)
            {
                comPortList = new string[System.IO.Ports.SerialPort.GetPortNames().Length];
                for (int i = 0; i <= System.IO.Ports.SerialPort.GetPortNames().Length - 1; ++i)
                {
                    comPortList[i] = System.IO.Ports.SerialPort.GetPortNames()[i];
                }
            }
            else
            {
                int iCount = 0;
                comPortList = new string[ListupVCP.gITVCPItemList.Count];
                foreach (ListupVCP.ITVCPItemList itVCPItem in ListupVCP.gITVCPItemList)
                {
                    comPortList[iCount] = itVCPItem.PortName;
                    iCount++;
                }
            }

            ComLogger.Log.Debug(METHOD_NAME, "End");

            return comPortList;
        }

        /// <summary>
        /// USBIT情報構造体を返す
        /// </summary>
        /// <param name="portName">COMポート名称</param>
        public static CommonModule.USBIT_DATA GetUsbItData(string portName)
        {
            // Linear search of CommonModule.m_VCPITDevicesInfo; the first entry whose ComPort
            // equals portName is returned. When nothing matches, the caller gets a newly
            // constructed USBIT_DATA instead of null, so absence has to be judged from its field
            // values.
            CommonModule.USBIT_DATA usbIt = new CommonModule.USBIT_DATA();

            foreach (CommonModule.USBIT_DATA data in CommonModule.m_VCPITDevicesInfo)
            {
                if (data.ComPort.Equals(portName))
                {
                    usbIt = data;
                    break;
                }
            }
            return usbIt;
        }

        /// <summary>
        /// USBIT情報構造体を返す
        /// </summary>
        /// <param name="devid">ITN機器番号</param>
        public static CommonModule.USBIT_DATA GetUsbItDataFromDevid(string devid)
        {
            // Same search keyed on DeviceID. If several entries share an ID, the first one in
            // array order wins.
            CommonModule.USBIT_DATA usbIt = new CommonModule.USBIT_DATA();

            foreach (CommonModule.USBIT_DATA data in CommonModule.m_VCPITDevicesInfo)
            {
                if (data.DeviceID.Equals(devid))
                {
                    usbIt = data;
                    break;
                }
            }
            return usbIt;
        }

        /// <summary>
        /// USBST情報構造体(COM)を返す
        /// </summary>
        /// <param name="comPort">カスタムDictionaryのKEY</param>
        /// <returns>USB情報構造体</returns>
        public static USB_ST_DATA GetUsbSTData(string comPort)
        {
            // Null is checked first because ContainsKey throws ArgumentNullException on a null
            // key. A null result means AddUsbSTData has not registered the port since the last
            // ClearUsbSTData.
            if (comPort == null)
            {
                return null;
            }

            if (m_usbSTDataDictionary.ContainsKey(comPort))
            {
                return m_usbSTDataDictionary[comPort];
            }

            return null;
        }

        /// <summary>
        /// USBST情報構造体(COM)を返す
        /// </summary>
        /// <param name="devId">機器番号</param>
        public static USB_ST_DATA GetUsbSTDataFromDevID(string devId)
        {
            // The dictionary is keyed by COM port, so a lookup by device ID scans every entry
            // comparing ItnDeviceId. If two ports report the same ID, which one is returned
            // depends on Dictionary enumeration order.
            if (string.IsNullOrEmpty(devId))
            {
                return null;
            }

            USB_ST_DATA usbST = null;
            foreach (string comPort in m_usbSTDataDictionary.Keys)
            {
                USB_ST_DATA itemUsbST = m_usbSTDataDictionary[comPort];
                if (itemUsbST.ItnDeviceId.Equals(devId))
                {
                    usbST = itemUsbST;
                    break;
                }
            }
            return usbST;
        }

        /// <summary>
        /// ニューモード品番
        /// </summary>
        /// <param name="devList">機器番号</param>
        /// <returns></returns>
        public static bool IsTwoWayDeviceList(List<string> devList)
        {
            // Null or empty lists give false. Otherwise the scan stops at the first ID that
            // IsTwoWayDevice accepts. For example, with IDs A and B where only B is registered
            // with NewOldType 2, the result is true after checking B.
            bool blnRet = false;

            if (devList == null)
            {
                return false;
            }

            foreach (string itemDev in devList)
            {
                if (IsTwoWayDevice(itemDev))
                {
                    blnRet = true;
                    break;
                }

            }

            return blnRet;
        }

        /// <summary>
        /// ニューモード品番
        /// </summary>
        /// <param name="devId">機器番号</param>
        /// <returns></returns>
        public static bool IsTwoWayDevice(string devId)
        {

            // An unregistered, null or empty ID gives a null usbST and therefore false. Only
            // NewOldType 2 counts as two-way.
            USB_ST_DATA usbST = GetUsbSTDataFromDevID(devId);

            if (usbST == null)
            {
                return false;
            }

            if (usbST.NewOldType == 2)
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// 通信モード判定
        /// </summary>
        /// <param name="comPortName">COMポート名称</param>
        /// <returns></returns>
        public static bool IsNewItn(string comPortName)
        {
            // This is a threshold, not an equality: NewOldType 1, 2 or any larger value counts as
            // new-mode. Zero, negative values and unregistered ports do not.
            USB_ST_DATA usbST = GetUsbSTData(comPortName);

            if (usbST == null)
            {
                return false;
            }

            if (usbST.NewOldType >= 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// ファーム版数抽出
        /// </summary>
        /// <param name="srcArray">パス</param>
        public static int GetFwVer(string[] srcArray)
        {
            // Only the first path is examined. It is split on backslashes, the second segment must
            // contain REV_, and everything after REV_ is parsed as an int. Example: dir\PKG_REV_12
            // gives the segment PKG_REV_12; REV_ is found at index 4, the tail starts at 8, "12"
            // is parsed and the result is 12.
            int nRet = 0;
            const string METHOD_NAME = "CommonModuleHelper.ConvertFwVer";

            try
            {
                if (srcArray == null || srcArray.Length < 1)
                {
                    return nRet;
                }
                if (srcArray[0] == null)
                {
                    return nRet;
                }

                // A path without a backslash has only one segment, so index [1] throws. That case,
                // and a non-numeric tail such as REV_12a, are caught, logged and yield 0, the same
                // value returned for a missing REV_ marker or an empty array.
                string tmpStr = srcArray[0].Split('\\')[1];
                int idx = tmpStr.IndexOf("REV_");
                if (idx == -1)
                {
                    return 0;
                }
                idx = idx + "REV_".Length;
                tmpStr = tmpStr.Substring(idx);
                nRet = int.Parse(tmpStr);
            }
            catch (Exception e)
            {
                ComLogger.Log.Exception(METHOD_NAME, e);
            }

            return nRet;
        }

        /// <summary>
        /// Ninshikiのみ
        /// </summary>
        /// <param name="sData"></param>
        public static bool IsUWaveFormat(string sData)
        {
            // Frames are classified by their first three characters. ST1, RI1 and TI1 are accepted
            // on prefix alone; DT1 also needs characters 7 to 18 to parse as an en-US number.
            // Strings of two characters or fewer are rejected.
            try
            {
                if (sData.Length > 2)
                {
                    if ((sData.Substring(0, 3) ?? "") == "ST1")
                    {
                        return true;
                    }
                    if ((sData.Substring(0, 3) ?? "") == "RI1")
                    {
                        return true;
                    }
                    if ((sData.Substring(0, 3) ?? "") == "TI1")
                    {
                        return true;
                    }
                    if ((sData.Substring(0, 3) ?? "") == "DT1")
                    {
                        // Substring(7, 12) needs at least 19 characters; a shorter DT1 string
                        // throws, and the catch turns that into false, as it does for a null
                        // sData. Example: a DT1 frame whose positions 7–18 hold -00012.34500
                        // parses to -12.345 and is accepted.
                        sData = sData.Substring(7, 12);
                        double dblDatax;
                        if (!TryDoubleParseStandard(sData, out dblDatax))
                        {
                            return false;
                        }
                        return true;
                    }
                    return false;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 通常メッセージボックスを表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="strMessage"></param>
        /// <param name="strCaption"></param>
        public static int DisplayNormal(dynamic sender, string strMessage, string strCaption)
        {
            int iRtn;
            // sender is dynamic, so its members are bound at run time. The test looks only at the
            // immediate base type's name, so only a class deriving directly from Form is used as
            // the owner window. Any other object goes to the else branch and must have an Activate
            // method, or the call throws a runtime binder exception.
            if (sender.GetType().BaseType.Name.Equals("Form"))
            {
                // The caption is ResourceModule.gCaption2, not strCaption, and the icon is
                // Information. The DialogResult is returned cast to int.
                iRtn = (int)MessageBox.Show(sender,
                                strMessage,
                                ResourceModule.gCaption2,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
            }
            else
            {
                // This overload has no owner window, so the sender is activated just before the
                // box is shown.
                sender.Activate();
                iRtn = (int)MessageBox.Show(strMessage,
                                    ResourceModule.gCaption2,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
            }
            return iRtn;
        }

        /// <summary>
        /// エラーメッセージボックスを表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="strMessage"></param>
        /// <param name="strCaption"></param>
        public static int DisplayError(dynamic sender, string strMessage, string strCaption)
        {
            int iRtn;
            // Same dispatch as DisplayNormal, but with ResourceModule.gCaption1 and the Error
            // icon.
            if (sender.GetType().BaseType.Name.Equals("Form"))
            {
                iRtn = (int)MessageBox.Show(sender,
                                strMessage,
                                ResourceModule.gCaption1,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
            else
            {
                sender.Activate();
                iRtn = (int)MessageBox.Show(strMessage,
                                    ResourceModule.gCaption1,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
            }
            return iRtn;
        }


        /// <summary>
        /// 保存ファイルダイアログを表示します。
        /// </summary>
        /// <returns>選択した完全なファイル パスが格納されている文字列</returns>
        public static string SaveFileDialog()
        {
            // The dialog starts in CommonModule.m_strLastProjectPath and offers only *.ini files,
            // labelled with gMeasureToolParamFile. RestoreDirectory puts the process current
            // directory back after the dialog closes, so browsing does not change what relative
            // paths resolve to. Cancel or close returns string.Empty.
            string filePass = string.Empty;
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.InitialDirectory = CommonModule.m_strLastProjectPath;
            saveFileDialog.Filter = ResourceModule.gMeasureToolParamFile + "(*.ini)|*.ini";
            saveFileDialog.FilterIndex = 1;
            saveFileDialog.RestoreDirectory = true;
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                filePass = saveFileDialog.FileName;
            }
            return filePass;
        }

        /// <summary>
        /// 保存ファイルダイアログを表示します。
        /// </summary>
        /// <param name="filter">ファイルの拡張子に基づくフィルタ</param>
        /// <returns>選択した完全なファイル パスが格納されている文字列</returns>
        public static string SaveFileDialog(string filter)
        {
            // The caller supplies the filter, which must follow the Label|*.ext pair format or
            // setting Filter throws ArgumentException. FilterIndex 1 selects its first pair.
            string filePass = string.Empty;
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.InitialDirectory = CommonModule.m_strLastProjectPath;
            saveFileDialog.Filter = filter;
            saveFileDialog.FilterIndex = 1;
            saveFileDialog.RestoreDirectory = true;
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                filePass = saveFileDialog.FileName;
            }
            return filePass;
        }

        /// <summary>
        /// 開くファイルダイアログを表示します。
        /// </summary>
        /// <returns>選択した完全なファイル パスが格納されている文字列</returns>
        public static string OpenFileDialog()
        {
            // Unlike the save dialogs, no InitialDirectory is set, so the starting folder is left
            // to the dialog. The *.ini filter and the empty-string-on-cancel result are the same.
            string filePass = string.Empty;
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = ResourceModule.gMeasureToolParamFile + "(*.ini)|*.ini";
            openFileDialog.FilterIndex = 1;
            openFileDialog.RestoreDirectory = true;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                filePass = openFileDialog.FileName;
            }
            return filePass;
        }

        /// <summary>
        /// 開くファイルダイアログを表示します。
        /// </summary>
        /// <param name="filter">ファイルの拡張子に基づくフィルタ</param>
        /// <returns>選択した完全なファイル パスが格納されている文字列</returns>
        public static string OpenFileDialog(string filter)
        {
            // Caller-supplied filter with the same pair-format rule; string.Empty means the user
            // chose nothing.
            string filePass = string.Empty;
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = filter;
            openFileDialog.FilterIndex = 1;
            openFileDialog.RestoreDirectory = true;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                filePass = openFileDialog.FileName;
            }
            return filePass;
        }


        /// <summary>
        /// トップスウィッチ処理
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="flg"></param>
        public static void SetTopMost(dynamic obj, bool flg)
        {
            // Null is ignored. As in DisplayNormal, only a direct Form subclass gets TopMost. Any
            // other object must expose a property spelled Topmost, which is bound at run time and
            // throws if it is missing.
            if (obj == null)
            {
                return;
            }
            if (obj.GetType().BaseType.Name.Equals("Form"))
            {
                obj.TopMost = flg;
            }
            else
            {
                obj.Topmost = flg;
            }
        }

        /// <summary>
        /// 送信文字列をAsciiコードでログ出力する
        /// COMポートから受信してきBYTEバイト配列
        /// </summary>
        /// <param name="strComPort">COMポート名称</param>
        /// <param name="msgByteArray">BYTEバイト配列</param>
        /// <param name="bTransmit">【IN】送受信フラグ true:送信、false:受信</param>
        public static void OutputDebugLogSerailPort(string strComPort, byte[] msgByteArray, bool bTransmit)
        {
            // A null array logs nothing, while an empty array still logs an empty string. The
            // bytes are rendered by BytesToStringLog as spaced hex, so {0x02, 0x41} is passed on
            // as "02 41 " with the direction flag unchanged.
            if (msgByteArray == null)
            {
                return;
            }
            CommonModule.OutputDebugLogSerailPort(strComPort, BytesToStringLog(msgByteArray), bTransmit);
        }
        /// <summary>
        /// ANSIエンコードしたString配列をBYTE配列に変更
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public static byte[] ConvertAscii(string src)
        {
            // Null or empty input returns null, not an empty array, so callers such as AddAscii
            // have to check. Encoding.ASCII replaces any character above 0x7F with '?'. Example:
            // "R1" gives {0x52, 0x31}.
            if (string.IsNullOrEmpty(src))
            {
                return null;
            }
            return Encoding.ASCII.GetBytes(src);
        }
        /// <summary>
        /// asciiをStringに変更
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public static string ToAsciiStr(byte[] src)
        {

            // Decodes the whole array; bytes above 0x7F become '?'. A null array throws because
            // src.Length is read.
            return Encoding.ASCII.GetString(src, 0, src.Length);
        }

        /// <summary>
        /// Asciiのバイナリ配列を作る。
        /// </summary>
        /// <param name="src"></param>
        /// <param name="byteList"></param>
        public static void AddAscii(string src, List<byte> byteList)
        {
            // Bytes are appended in order to the caller's list, so successive calls build one
            // command buffer. Null or empty src adds nothing.
            byte[] bytes = CommonModuleHelper.ConvertAscii(src);
            if (bytes != null)
            {
                foreach (byte bt in bytes)
                {
                    byteList.Add(bt);
                }
            }
        }


        /// <summary>
        /// Int値をAsciiコードに変更して配列化(16進数)
        /// </summary>
        /// <param name="src"></param>
        /// <param name="byteList"></param>
        public static void AddIntAscii(int src, List<byte> byteList)
        {
            // "X2" sets a minimum width, not a fixed one. 10 becomes "0A" (bytes 0x30 0x41), 300
            // becomes "12C" (three bytes), and -1 becomes "FFFFFFFF" because negative ints format
            // as two's complement. A caller that needs exactly two characters must keep src within
            // 0–255.
            byte[] bytes = CommonModuleHelper.ConvertAscii(src.ToString("X2"));
            if (bytes != null)
            {
                foreach (byte bt in bytes)
                {
                    byteList.Add(bt);
                }
            }
        }

        /// <summary>
        /// ANSIでエンコードしたバイト配列をStringにして返す。
        /// </summary>
        /// <param name="recvDataArray"></param>
        /// <param name="offset"></param>
        /// <param name="dataLen"></param>
        /// <returns></returns>
        public static string ConvertAscii(byte[] recvDataArray, int offset, int dataLen)
        {
            // A null array gives an empty string. offset and dataLen must lie inside the array or
            // GetString throws ArgumentOutOfRangeException. Example: {0x30, 0x31, 0x0D} with
            // offset 0 and length 2 gives "01".
            if (recvDataArray == null)
            {
                return string.Empty;
            }
            return System.Text.Encoding.ASCII.GetString((byte[])recvDataArray, offset, dataLen);
        }

        /// <summary>
        /// バイト配列を全てチェックしてAsciiで表現出来るかをチェックする。
        /// </summary>
        /// <param name="recvDataArray"></param>
        /// <returns></returns>
        public static bool IsCheckAscii(byte[] recvDataArray)
        {
            // A null array counts as ASCII. Any single byte above 127 fails the whole array;
            // {0x41, 0x80} returns false at the second byte.
            if (recvDataArray == null)
            {
                return true;
            }

            foreach (byte bt in recvDataArray)
            {
                if (bt > 127)
                {
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// UTF16_LEでエンコード
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public static byte[] ConvertUTF16LE(string src)
        {
            // Encoding.Unicode is UTF-16 little-endian, and GetBytes writes no byte-order mark, so
            // "A" gives {0x41, 0x00}. Null or empty input returns null.
            if (string.IsNullOrEmpty(src))
            {
                return null;
            }
            return Encoding.Unicode.GetBytes(src);
        }

        /// <summary>
        /// UTF8で暗号化してByteに変更
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public static byte[] StrToBinary(string src)
        {
            // Plain UTF-8 encoding with no byte-order mark; a null src throws. BinaryToStr
            // reverses it.
            return Encoding.UTF8.GetBytes(src);
        }

        /// <summary>
        /// ByteからUTF8で暗号化してStringに変更
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public static string BinaryToStr(byte[] src)
        {
            // UTF-8 decoding: invalid byte sequences become U+FFFD, and a null array throws.
            return System.Text.Encoding.UTF8.GetString(src);
        }

        /// <summary>
        /// バイナリフォーマットからバイト配列を作成する。
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static byte[] StringToBytes(string str)
        {
            List<byte> bytes = new List<byte>();
            // Reads pairs of hex digits in either case, so "0d0A" gives {0x0D, 0x0A}. The length
            // is halved with integer division, so an odd trailing digit is dropped ("ABC" gives
            // {0xAB}). A non-hex pair throws FormatException, and null throws. BytesToString is
            // the inverse.
            for (int i = 0; i < str.Length / 2; i++)
            {
                bytes.Add(Convert.ToByte(str.Substring(i * 2, 2), 16));
            }
            return bytes.ToArray();
        }

        /// <summary>
        /// バイト配列を文字列フォーマットに作成する。
        /// </summary>
        /// <param name="sendByteArray"></param>
        /// <returns></returns>
        public static string BytesToString(byte[] sendByteArray)
        {
            StringBuilder sbData = new StringBuilder();

            if (sendByteArray == null)
            {
                return string.Empty;
            }

            try
            {
                // Each byte becomes two uppercase hex digits with no separator, so {0x0D, 0x0A}
                // gives "0D0A". This is the format StringToBytes and CutLinkingData read back.
                foreach (byte bt in sendByteArray)
                {
                    sbData.Append(bt.ToString("X2"));
                }
            }
            catch (Exception ex)
            {
                sbData.Append(ex.Message);
            }

            return sbData.ToString();
        }

        /// <summary>
        /// バイト配列を文字列フォーマットに作成する。
        /// </summary>
        /// <param name="sendByteArray"></param>
        /// <returns></returns>
        public static string BytesToStringLog(byte[] sendByteArray)
        {
            StringBuilder sbData = new StringBuilder();

            if (sendByteArray == null)
            {
                return string.Empty;
            }

            try
            {
                foreach (byte bt in sendByteArray)
                {
                    // Each byte is written as two uppercase hex digits, then bt.ToString(" ").
                    // That custom format has no digit placeholders, so it outputs only the space,
                    // and {0x0D, 0x0A} becomes "0D 0A " with a trailing space.
                    sbData.Append(bt.ToString("X2"));
                    sbData.Append(bt.ToString(" "));
                }
            }
            catch (Exception ex)
            {
                sbData.Append(ex.Message);
            }

            return sbData.ToString();
        }

        /// <summary>
        /// 数値を頭の０を取って返す
        /// </summary>
        /// <param name="src">任意の数値フォーマット</param>
        /// <returns>０埋め文字列</returns>
        public static string NormalNumber(string src)
        {
            // int.TryParse uses the current culture and accepts surrounding whitespace and a sign.
            // So "007" gives "7" and "-05" gives "-5". Decimals such as "1.5", values outside the
            // int range, non-numeric text and empty input all give string.Empty.
            if (string.IsNullOrEmpty(src))
            {
                return string.Empty;
            }
            int intValue;
            if (int.TryParse(src, out intValue))
            {
                return intValue.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// 定寸値を返す
        /// </summary>
        /// <param name="src">任意のフォーマット</param>
        /// <returns></returns>
        public static string GetMeasureData(string src)
        {
            // Removes a leading 01A header, then a leading '+'. The last two patterns are
            // character classes, so they remove every 'm', 'i' and 'n' anywhere in the string.
            // Example: 01A+0012.50mm becomes +0012.50mm, then 0012.50mm, then 0012.50. A minus
            // sign is kept, and a null src throws.
            string dataStr = Regex.Replace(src, "^[0]{1}1{1}[A]{1}", "");
            dataStr = Regex.Replace(dataStr, "^[+]{1}", "");
            dataStr = Regex.Replace(dataStr, "[mm]", "");
            dataStr = Regex.Replace(dataStr, "[in]", "");
            return dataStr;
        }

        /// <summary>
        /// 色コードからColor型に変換する
        /// </summary>
        /// <param name="colorCode">色コード</param>
        /// <returns>カラー型変数</returns>
        public static Color ConvertStrToColor(string colorCode)
        {
            // Expects #RRGGBB: index 0 is skipped and three two-digit hex pairs are read. #FF8000
            // gives red 255, green 128 and blue 0, with alpha 255 from FromArgb(r, g, b). Strings
            // shorter than seven characters throw, and anything after position 6 is ignored.
            byte red = System.Convert.ToByte(System.Convert.ToInt32(colorCode.Substring(1, 2), 16));
            byte gre = System.Convert.ToByte(System.Convert.ToInt32(colorCode.Substring(3, 2), 16));
            byte blue = System.Convert.ToByte(System.Convert.ToInt32(colorCode.Substring(5, 2), 16));

            return System.Drawing.Color.FromArgb(red, gre, blue);
        }

        /// <summary>
        /// U-WAVE単位記号を差し替える
        /// </summary>
        /// <param name="src">[出力]任意のデータ</param>
        /// <returns></returns>
        public static string ConvertUWaveUnit(string src)
        {
            const string METHOD_NAME = "CommonModuleHelper.ConvertUwEaveUnit";
            string unitStr = string.Empty;

            try
            {
                // The unit flag is the character at index 19, the same position IsChkUWaveDT
                // checks. 'M' gives "mm", 'I' gives "in", and anything else, including '0', gives
                // an empty string. Input shorter than 20 characters throws; the exception is
                // logged and the result is also empty.
                string strMmIn = src.Substring(19, 1);
                if (strMmIn.Equals("M"))
                {
                    unitStr = "mm";
                }
                else if (strMmIn.Equals("I"))
                {
                    unitStr = "in";
                }
            }
            catch (Exception ex)
            {
                ComLogger.Log.Exception(METHOD_NAME, ex);
            }
            return unitStr;
        }

        /// <summary>
        /// 連結したデータを先頭から解析して返却（Cr区切り）
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public static string CutLinkingData(string src)
        {
            // src is a hex string in BytesToString format. The loop finds the first CR byte
            // (0x0D). crPos stays 0 when there is none, so a CR at index 0 is treated the same as
            // no CR.
            string strRetData = src;
            if (string.IsNullOrEmpty(src))
            {
                return strRetData;
            }

            byte[] targetData = StringToBytes(src);
            int crPos = 0;

            for (int i = 0; i < targetData.Length; i++)
            {
                //CRの位置を調べる
                if (targetData[i] == 0x0D)
                {
                    crPos = i;
                    break;
                }
            }

            //ターミネータがなければ元のデータを返却
            if ((crPos == 0 || targetData.Length == crPos + 1))
            {
                // Nothing is cut when no usable CR was found, or when the first CR is already the
                // last byte and the data holds exactly one terminated frame.
                return strRetData;
            }

            // Keeps the bytes up to and including the first CR and re-encodes them as uppercase
            // hex. Example: 31320D33340D gives bytes 31 32 0D 33 34 0D, crPos 2 and result 31320D.
            // Lowercase input comes back uppercase only when a cut happens.
            byte[] result = new byte[crPos + 1];

            //終端キーまでを連結
            Array.Copy(targetData, result, crPos + 1);
            strRetData = BytesToString(result);

            return strRetData;

        }

        /// <summary>
        /// デジマチック連結したデータを先頭から解析して返却（Cr区切り）
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public static string CutLinkingDataDegimatic(string src)
        {
            // Works on plain ASCII text instead of hex, and the result leaves the CR out. Example:
            // 01A+0012.345 followed by CR and a second frame gives crPos 12 and result
            // 01A+0012.345. Unlike CutLinkingData, a single frame ending in CR is trimmed; no CR,
            // or a CR at index 0, returns src unchanged.
            string strRetData = src;
            if (string.IsNullOrEmpty(src))
            {
                return strRetData;
            }

            byte[] targetData = ConvertAscii(src);
            int crPos = 0;

            //CRの位置を調べる
            for (int i = 0; i < targetData.Length; i++)
            {
                if (targetData[i] == 0x0D)
                {
                    crPos = i;
                    break;
                }
            }

            //ターミネータがなければ元のデータを返却
            if (crPos == 0)
            {
                return strRetData;
            }

            byte[] result = new byte[crPos];

            //終端キーまでを連結
            Array.Copy(targetData, result, crPos);
            strRetData = ToAsciiStr(result);

            return strRetData;

        }

        /// <summary>
        /// OSのカールチャを取得
        /// </summary>
        /// <returns></returns>
        public static string GetNumberDecimalSeparatorOSDef()
        {
            // Reads the current thread's culture. For a thread running under de-DE this is ",",
            // and under en-US it is ".".
            return System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;
        }
        /// <summary>
        /// OSのカールチャを取得
        /// </summary>
        /// <returns></returns>
        public static string GetNumberGroupSeparatorOSDef()
        {
            //1000以上の場合のグループ記号を排除
            return string.Empty;
        }
        /// <summary>
        /// （デジマ）小数点をOS設定に応じて変更させる　小数点以下有効桁数は５、３桁区切りをしない
        /// </summary>
        /// <param name="strData"></param>
        /// <returns></returns>
        public static string ConvertDecimalForDigimatic(string strData, int start, int end)
        {
            // start and end go straight to Substring as start index and length. The count of
            // digits after '.' in that slice becomes the fixed decimal count, so trailing zeros
            // survive while leading zeros and '+' are dropped. Example: 01A+00012.340 with start 3
            // and length 10 gives +00012.340, 3 decimals, Val 12.34 and "12.340".
            double dblDatax;
            string[] strBuf;
            int offsetValue;

            string separator = ".";
            string groupSeparator = string.Empty;

            // The thread culture's separator replaces '.' only when m_nReplaceDecimalSeparator is
            // 1; with a comma culture the example above becomes "12,340". The group separator is
            // always empty because GetNumberGroupSeparatorOSDef returns string.Empty, so "N"
            // formatting never inserts a thousands mark.
            if (CommonModule.m_nReplaceDecimalSeparator == 1)
            {
                separator = GetNumberDecimalSeparatorOSDef();
                groupSeparator = GetNumberGroupSeparatorOSDef();
            }
            // A CultureInfo created this way is writable, so its NumberFormat can be changed
            // without touching any shared culture object. An unknown m_strCulture name throws
            // CultureNotFoundException.
            NumberFormatInfo format = new System.Globalization.CultureInfo(CommonModule.m_strCulture, false).NumberFormat;
            format.NumberDecimalSeparator = separator;
            format.NumberGroupSeparator = groupSeparator;

            string strDataForSep = strData.Substring(start, end);

            //小数点が存在するか
            strBuf = Strings.Split(strDataForSep, ".", -1, CompareMethod.Binary);
            if (strBuf.Length > 1)
            {
                offsetValue = Strings.Len(strBuf[1]);
            }
            else
            {
                offsetValue = 0;
            }

            // Conversion.Val always reads '.' as the decimal point, whatever the culture, and
            // stops at the first character it cannot use. The value is therefore parsed
            // culture-independently before being formatted for display.
            dblDatax = Conversion.Val(strDataForSep);
            return dblDatax.ToString("N" + offsetValue.ToString(), format);
        }

        /// <summary>
        /// ツーウェイ小数点をOS設定に応じて変更させる　小数点以下有効桁数は５、３桁区切りをしない
        /// </summary>
        /// <param name="strData"></param>
        /// <returns></returns>
        public static string ConvertDecimalForTwoWay(string strData)
        {
            string dataSeparator = string.Empty;
            double dblDatax;
            string[] strBuf;
            int offsetValue;

            string separator = ".";
            string groupSeparator = string.Empty;

            if (CommonModule.m_nReplaceDecimalSeparator == 1)
            {
                separator = GetNumberDecimalSeparatorOSDef();
                groupSeparator = GetNumberGroupSeparatorOSDef();
            }
            System.Globalization.NumberFormatInfo format = new System.Globalization.CultureInfo(CommonModule.m_strCulture, false).NumberFormat;
            format.NumberDecimalSeparator = separator;
            format.NumberGroupSeparator = groupSeparator;

            // Same formatting as ConvertDecimalForDigimatic, but on the whole string. UnitSplit
            // splits off a trailing mm or in, which is appended back after formatting. Example:
            // -001.50mm gives -001.50 and mm, 2 decimals, and "-1.50mm".
            string strDataForSep = strData;
            //単位記号を分離する
            string[] unitList = UnitSplit(strDataForSep);
            strDataForSep = unitList[0];
            dataSeparator = unitList[1];

            //小数点が存在するか
            strBuf = Strings.Split(strDataForSep, ".", -1, CompareMethod.Binary);
            if (strBuf.Length > 1)
            {
                offsetValue = Strings.Len(strBuf[1]);
            }
            else
            {
                offsetValue = 0;
            }

            dblDatax = Conversion.Val(strDataForSep);
            return dblDatax.ToString("N" + offsetValue.ToString(), format) + dataSeparator;
        }


        /// <summary>
        /// 指定カールチャから標準カールチャに変更
        /// </summary>
        /// <param name="src"></param>
        /// <param name="keyName">変更対象名称</param>
        /// <returns></returns>
        public static string ConvertCulturetToStanDard(string src, string keyName, string culture = null)
        {
            // Turns a display value back into en-US form. src comes back unchanged when separator
            // replacement is off, when keyName is not one of m_convertCulture's names, or when src
            // is empty.
            string strMessage = "CommonModuleHelper.ConvertCulturetToStanDard";
            try
            {
                if (CommonModule.m_nReplaceDecimalSeparator == 0)
                {
                    return src;
                }
                if (Array.IndexOf(m_convertCulture, keyName) == -1)
                {
                    return src;
                }
                if (string.IsNullOrEmpty(src))
                {
                    return src;
                }

                // The source culture is m_strCulture unless the culture argument names another.
                // Either way its decimal separator is replaced by the current thread's, which
                // matches what ConvertStanDardToCulturet writes.
                System.Globalization.CultureInfo format = new System.Globalization.CultureInfo(CommonModule.m_strCulture, false);
                if (!String.IsNullOrEmpty(culture))
                {
                    format = new System.Globalization.CultureInfo(culture, false);
                }
                format.NumberFormat.NumberDecimalSeparator = GetNumberDecimalSeparatorOSDef(); 
                format.NumberFormat.NumberGroupSeparator = GetNumberGroupSeparatorOSDef();
                //単位を切り離す
                string unitStr = string.Empty;
                // A trailing mm or in is removed and remembered so it can be put back after
                // formatting. Both checks run, so the second one sees the result of the first.
                if (Regex.IsMatch(src, "[m]{1}[m]{1}" + "$"))
                {
                    src = Regex.Replace(src, "[m]{1}[m]{1}" + "$", "");
                    unitStr = "mm";
                }
                if (Regex.IsMatch(src, "[i]{1}[n]{1}" + "$"))
                {
                    src = Regex.Replace(src, "[i]{1}[n]{1}" + "$", "");
                    unitStr = "in";
                }
                // Only a leading sign and a decimal point are allowed, so whitespace, thousands
                // marks or exponents make the parse throw and the method returns the text ERROR.
                // Example with a comma thread separator: "12,50mm" gives unit mm and "12,50",
                // which parses to 12.5; splitting on ',' gives 2 decimals and the result
                // "12.50mm".
                double dd = double.Parse(src, System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint, format);

                // The output uses en-US with no group separator, so a large value comes out as
                // 1234.50 rather than 1,234.50.
                format = new System.Globalization.CultureInfo("en-US", false);
                format.NumberFormat.NumberGroupSeparator = string.Empty;

                string[] dataBuf = Strings.Split(src, GetNumberDecimalSeparatorOSDef(), -1, CompareMethod.Binary);
                int offsetValue;
                if (dataBuf.Length > 1)
                {
                    offsetValue = Strings.Len(dataBuf[1]);
                }
                else
                {
                    offsetValue = 0;
                }
                return dd.ToString("N" + offsetValue.ToString(), format) + unitStr;

            }
            catch (Exception ex)
            {
                ComLogger.Log.Exception(strMessage, ex);
                return "ERROR";
            }

        }

        /// <summary>
        /// 標準カールチャから指定カールチャに変更
        /// </summary>
        /// <param name="src"></param>
        /// <param name="keyName">変更対象名称</param>
        /// <returns></returns>
        public static string ConvertStanDardToCulturet(string src, string keyName)
        {
            // Inverse of ConvertCulturetToStanDard, with the same three early returns. The input
            // must be plain en-US text with an optional sign and '.'. A unit suffix, a comma or
            // whitespace makes the parse throw, and since strConvert still holds src, the original
            // text is returned.
            string strMessage = "CommonModuleHelper.ConvertStanDardToCulturet";
            string strConvert = src;
            if (CommonModule.m_nReplaceDecimalSeparator == 0)
            {
                return src;
            }
            if (Array.IndexOf(m_convertCulture, keyName) == -1)
            {
                return src;
            }
            if (string.IsNullOrEmpty(src))
            {
                return src;
            }


            try
            {
                System.Globalization.CultureInfo format = new System.Globalization.CultureInfo("en-US", false);

                double dd = double.Parse(src, System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint, format);

                // The decimal count comes from the part after '.' in the en-US source. Example
                // with a comma thread separator: 1234.50 gives 1234.5, 2 decimals, and "1234,50"
                // with no thousands mark.
                format = new System.Globalization.CultureInfo(CommonModule.m_strCulture, false);
                format.NumberFormat.NumberDecimalSeparator = GetNumberDecimalSeparatorOSDef(); 
                format.NumberFormat.NumberGroupSeparator = GetNumberGroupSeparatorOSDef();

                string[] dataBuf = Strings.Split(src, ".", -1, CompareMethod.Binary);
                int offsetValue;
                if (dataBuf.Length > 1)
                {
                    offsetValue = Strings.Len(dataBuf[1]);
                }
                else
                {
                    offsetValue = 0;
                }
                strConvert = dd.ToString("N" + offsetValue.ToString(), format);

            }
            catch (Exception ex)
            {
                ComLogger.Log.Exception(strMessage, ex);
            }

            return strConvert;
        }

        /// <summary>
        /// 文字列をdoubleに変換
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public static double DoubleParse(string src)
        {
            // Parses with m_strCulture's rules, using the thread's decimal separator when
            // replacement is on. double.Parse given only a provider uses the Float and
            // AllowThousands styles. Any failure, including null input, is logged and returns 0,
            // so the caller cannot tell a real 0 from unparsable text.
            string strMessage = "CommonModuleHelper.DoubleParse";
            double dReturn = 0;
            string separator = ".";
            string groupSeparator = string.Empty;


            if (CommonModule.m_nReplaceDecimalSeparator == 1)
            {
                separator = GetNumberDecimalSeparatorOSDef();
                groupSeparator = GetNumberGroupSeparatorOSDef();
            }
            System.Globalization.CultureInfo format = new System.Globalization.CultureInfo(CommonModule.m_strCulture, false);
            format.NumberFormat.NumberDecimalSeparator = separator;
            format.NumberFormat.NumberGroupSeparator = groupSeparator;

            try
            {
                dReturn = double.Parse(src, format.NumberFormat);
            }
            catch (Exception ex)
            {
                ComLogger.Log.Exception(strMessage, ex);
            }

            return dReturn;

        }

        /// <summary>
        /// 標準カールチャでtryパース
        /// </summary>
        /// <param name="src">数値文字列</param>
        /// <param name="dest">doubleで出力</param>
        /// <returns></returns>
        public static bool TryDoubleParseStandard(string src, out double dest)
        {
            // Accepts only an optional leading sign and '.' as decimal point, under en-US rules.
            // "-12.5" succeeds, while " 12.5", "1,000", "1e3" and "12,5" return false with dest 0.
            // IsUWaveFormat and IsCheckMeasureData rely on this strictness to reject malformed
            // frames.
            string strMessage = "CommonModuleHelper.TryDoubleParseStandard";
            bool dReturn = true;
            dest = 0;
            string separator = ".";
            string groupSeparator = string.Empty;

            System.Globalization.CultureInfo format = new System.Globalization.CultureInfo("en-US", false);
            format.NumberFormat.NumberDecimalSeparator = separator;
            format.NumberFormat.NumberGroupSeparator = groupSeparator;

            try
            {
                dReturn = double.TryParse(src, System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint, format, out dest);
            }
            catch (Exception ex)
            {
                ComLogger.Log.Exception(strMessage, ex);
                dReturn = false;
            }

            return dReturn;

        }

        /// <summary>
        /// 文字列をdoubleに変換　標準カールチャ
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public static double DoubleParseStandard(string src)
        {
            // Unlike TryDoubleParseStandard, double.Parse with a provider uses the default Float
            // and AllowThousands styles, so surrounding whitespace and an exponent such as "1e3"
            // are accepted. A failure is logged and returns 0.
            string strMessage = "CommonModuleHelper.DoubleParseStandard";
            double dReturn = 0;
            string separator = ".";
            string groupSeparator = string.Empty;

            System.Globalization.CultureInfo format = new System.Globalization.CultureInfo("en-US", false);
            format.NumberFormat.NumberDecimalSeparator = separator;
            format.NumberFormat.NumberGroupSeparator = groupSeparator;

            try
            {
                dReturn = double.Parse(src, format.NumberFormat);
            }
            catch (Exception ex)
            {
                ComLogger.Log.Exception(strMessage, ex);
            }

            return dReturn;
        }

        /// <summary>
        /// 標準カールチャのString型変換
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public static string DoubleStrParseStandard(string src)
        {
            // Normalizes en-US text while keeping its decimal count: +0012.340 gives 12.34 with 3
            // decimals, so "12.340". Leading zeros and '+' are dropped. Unparsable input is logged
            // and returned unchanged.
            string strMessage = "CommonModuleHelper.DoubleStrParseStandard";
            string strRet = src;

            try
            {
                System.Globalization.CultureInfo format = new System.Globalization.CultureInfo("en-US", false);
                format.NumberFormat.NumberDecimalSeparator = ".";
                format.NumberFormat.NumberGroupSeparator = string.Empty;

                double dd = double.Parse(src, System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint, format);

                string[] dataBuf = Strings.Split(src, ".", -1, CompareMethod.Binary);
                int offsetValue;
                if (dataBuf.Length > 1)
                {
                    offsetValue = Strings.Len(dataBuf[1]);
                }
                else
                {
                    offsetValue = 0;
                }
                strRet = dd.ToString("N" + offsetValue.ToString(), format);

            }
            catch (Exception ex)
            {
                ComLogger.Log.Exception(strMessage, ex);
            }

            return strRet;
        }

        /// <summary>
        /// 数値データと単位符号を切り離す
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public static string[] UnitSplit(string src)
        {
            // Returns two elements: the number text, and the unit mm or in, or an empty unit when
            // neither suffix is present. The else-if removes at most one suffix, and matching is
            // case-sensitive, so 5MM keeps its letters. Example: 12.5in gives 12.5 and in. A null
            // src throws ArgumentNullException from Regex.IsMatch.
            string[] strArrBuf = new string[2];
            if (Regex.IsMatch(src, "[m]{1}[m]{1}" + "$"))
            {
                strArrBuf[0] = Regex.Replace(src, "[m]{1}[m]{1}" + "$", "");
                strArrBuf[1] = "mm";
            }
            else if (Regex.IsMatch(src, "[i]{1}[n]{1}" + "$"))
            {
                strArrBuf[0] = Regex.Replace(src, "[i]{1}[n]{1}" + "$", "");
                strArrBuf[1] = "in";
            }
            else
            {
                strArrBuf[0] = src;
                strArrBuf[1] = string.Empty;
            }

            return strArrBuf;
        }

        #region プライベートメソッド
        /// <summary>
        /// 切り捨て処理
        /// </summary>
        /// <param name="val"></param>
        /// <param name="keta"></param>
        /// <returns></returns>
        private static decimal ConvertCut(decimal val, int keta)
        {
            // Truncates at five decimal places by scaling by 10^5, flooring and scaling back.
            // Example: 1.234567 becomes 123456.7, then 123456, then 1.23456. Floor rounds toward
            // negative infinity, so -1.234567 gives -1.23457.
            decimal decimalValue = (decimal)Math.Pow(10, 5);
            val = decimal.Multiply(val, decimalValue);
            val = (decimal)System.Math.Floor(val);
            val = decimal.Divide(val, decimalValue);
            return val;
        }


        #endregion

        /// <summary>
        /// 単位の変換
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public static string ConvertUnitNone(string src)
        {
            // Null or empty units are replaced by the localized ResourceModule.gUnitNone text; any
            // other value passes through unchanged.
            string strRet = src;

            if(string.IsNullOrEmpty(src))
            {
                strRet = ResourceModule.gUnitNone;
            }
            return strRet;
        }

        /// <summary>
        /// FWの機能設定を表示文字列に変換
        /// </summary>
        /// <param name="switchExpr"></param>
        /// <returns></returns>
        public static string GetFwFunctionStr(int switchExpr)
        {
            // Codes 0 to 5 each select a localized ResourceModule label. Any other value,
            // including negatives, gives string.Empty.
            string strRetVal = string.Empty;
            switch ((int)switchExpr)
            {
                case 0:
                    strRetVal = ResourceModule.gDataQuery;
                    break;
                case 1:
                    strRetVal = ResourceModule.gDataCancel;
                    break;
                case 2:
                    strRetVal = ResourceModule.gDataSkip;
                    break;
                case 3:
                    strRetVal = ResourceModule.gZeroset;
                    break;
                case 4:
                    strRetVal = ResourceModule.gPreset;
                    break;
                case 5:
                    strRetVal = ResourceModule.gPeekreset;
                    break;
                default:
                    strRetVal = string.Empty;
                    break;
            }

            return strRetVal;
        }

        /// <summary>
        /// 重複した機器番号の存在チェック
        /// </summary>
        public static bool IsDuplicateDevNumber()
        {
            // The dictionary acts as a set of the DeviceID values already seen in
            // CommonModule.m_USBITInfo; the first repeat stops the scan with true. The default
            // string comparer is used, so IDs that differ only in case are distinct. An empty
            // array returns false.
            bool blnRet = false;
            Dictionary<string, string> dic = new Dictionary<string,string>();
            for (int i = 0; i < CommonModule.m_USBITInfo.Length; i++)
            {
                string strSammokuDevID = CommonModule.m_USBITInfo[i].DeviceID;
                if (dic.ContainsKey(strSammokuDevID))
                {
                    blnRet = true;
                    break;
                }
                dic.Add(strSammokuDevID, strSammokuDevID);
            }
            return blnRet;
        }

        /// <summary>
        /// USBIT情報を更新する
        /// </summary>
        /// <param name="updateNum">更新後の値</param>
        public static void UpdateUSBITDevicesInfo(int oldNum, int updateNum)
        {
            // The ini path is itpak.ini in the application base directory. SaveUSBITDevicesInfo
            // writes the current entries first. When the count shrank, each numbered entry beyond
            // updateNum is then deleted. Example: oldNum 5 and updateNum 3 give count 2, which
            // deletes entries 4 and 5. When updateNum is not below oldNum, nothing is deleted.
            string inisFilePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"\" + "itpak.ini";
            CommonModule.SaveUSBITDevicesInfo(inisFilePath);
            int count = oldNum - updateNum;

            if (count == 0) return;

            for (int i = 0; i < count; i++)
            {
                // The pre-increment makes the first deleted index updateNum + 1, so the entry
                // numbered updateNum is kept.
                CommonModule.DeleteUSBITDevicesInfo(++updateNum, inisFilePath);
            }
        }

        /// <summary>
        /// iniファイルに登録済のユニークな機器番号を返す。
        /// </summary>
        /// <returns></returns>
        public static string GetUniqueDevId(string devId)
        {
            // An ID not yet in m_USBITInfo is returned as it is. Otherwise suffixes _00 to _98 are
            // tried in order and the first unused one is returned; if X and X_00 are taken, the
            // result is X_01. If every candidate is taken, the loop ends with the last one tried,
            // X_98.
            string strRet = devId;
            if (!IsIniFileDevId(strRet))
            {
                return strRet;
            }
            for (int i = 0; i < 99; i++)
            {
                strRet = devId + "_" + string.Format("{0:00}", i);
                if (!IsIniFileDevId(strRet))
                {
                    break;
                }
            }

            return strRet;
        }

        /// <summary>
        /// iniファイルに存在するかを返す。
        /// </summary>
        /// <param name="devId"></param>
        /// <returns></returns>
        private static bool IsIniFileDevId(string devId)
        {
            // Checks the in-memory CommonModule.m_USBITInfo array with String.Equals, an exact
            // match; a null devId throws.
            bool bFlg = false;
            for (int i = 0; i < CommonModule.m_USBITInfo.Length; i++)
            {
                string strSammokuDevID = CommonModule.m_USBITInfo[i].DeviceID;
                if (devId.Equals(strSammokuDevID))
                {
                    bFlg = true;
                    break;
                }
            }

            return bFlg;
        }

        /// <summary>
        /// String型(yyyy/MM/dd)からDateTimeに変換
        /// </summary>
        /// <param name="src">(yyyy/MM/dd)</param>
        /// <returns></returns>
        public static DateTime ConvertDateFromStr(string src)
        {
            // The input is year, month token and day separated by '/'. The token's index in
            // CreateKikiItemConf.DATA_COMBOX_MONTH_LSIT becomes the two-digit month.
            // ConvertStrFromDate indexes the same list by month number, so the two round-trip. The
            // rebuilt string is parsed with the current culture.
            string strMessage = "CommonModuleHelper.ConvertDateStr";

            try
            {
                string[] details = src.Split(new string[] { "/" }, System.StringSplitOptions.None);
                // A token not in the list gives index -1 and the month text "-1", which
                // DateTime.Parse rejects. That case, a missing part, or any other failure is
                // logged, and the fixed fallback date is returned instead of an exception.
                int monthNumber = Array.IndexOf(CreateKikiItemConf.DATA_COMBOX_MONTH_LSIT.ToArray(), details[1]);

                StringBuilder sb = new StringBuilder();
                sb.Append(details[0]);
                sb.Append("/");
                sb.Append(monthNumber.ToString("D2"));
                sb.Append("/");
                sb.Append(details[2]);

                return DateTime.Parse(sb.ToString());

            }
            catch (Exception ex)
            {
                ComLogger.Log.Exception(strMessage, ex);

                return DateTime.Parse("2020/01/01");

            }

        }

        /// <summary>
        /// DateTimeからString型(yyyy/+/dd)に変換
        /// </summary>
        /// <param name="dateSrc"></param>
        /// <returns></returns>
        public static string ConvertStrFromDate(DateTime dateSrc)
        {
            string strMessage = "CommonModuleHelper.ConvertStrFromDate";

            try
            {
                //DataToStringと同じだがカースチャが固定
                string[] details = dateSrc.ToString("yyyy/MM/dd").Split(new string[] { "/" }, System.StringSplitOptions.None);
                // details[1] holds the two-digit month, so month is always 1 to 12 and is used
                // directly as the list index; index 0 of the list is never read here.
                int month = int.Parse(details[1]);
                string monthStr = CreateKikiItemConf.DATA_COMBOX_MONTH_LSIT[month];

                StringBuilder sb = new StringBuilder();
                sb.Append(details[0]);
                sb.Append("/");
                sb.Append(monthStr);
                sb.Append("/");
                sb.Append(details[2]);
                return sb.ToString();

            }
            catch (Exception ex)
            {
                ComLogger.Log.Exception(strMessage, ex);

                return "2020/01/01";

            }

        }

        /// <summary>
        /// データフォーマットをチェック
        /// </summary>
        /// <param name="sData">パーサー前の受信データ</param>
        /// <param name="comPort">COMポート名称</param>
        public static bool IsCheckMeasureData(string sData, string comPort)
        {
            // Validates one received frame before it is parsed. For a two-way port, only the
            // registered ErrCode is checked and the raw text is parsed directly. For other ports
            // the prefix selects the check: 91 and ST1 are rejected as error frames, 01A goes to
            // IsChkDigimatic, DT1 goes to IsChkUWaveDT, and anything else fails.
            string strMessage = "CommonModuleHelper.IsCheckMeasureData";
            bool bFlg = true;
            try
            {
                
                if (string.IsNullOrEmpty(sData))
                {
                    bFlg = false;
                    return bFlg;
                }

                USB_ST_DATA usbST = GetUsbSTData(comPort);
                // IsTwoWayComPort returns true only when GetUsbSTData finds an entry for this
                // port, so usbST is non-null inside this branch.
                if (IsTwoWayComPort(comPort))
                {
                    if(!string.IsNullOrEmpty(usbST.ErrCode))
                    {
                        bFlg = false;
                        return bFlg;
                    }
                }
                else
                {

                    string[] checkctrl = new string[] {                                                                 
                                             "91"                                //エラーメッセージが含まれる？
                                            ,"ST1"                              //マスカメラ読取りエラー
                                            };

                    // The 91 test needs two characters and the ST1 test three. Shorter strings
                    // skip them and are then rejected by the length check below.
                    if (sData.Length > 1)
                    {
                        if ((sData.Substring(0, 2) ?? "") == checkctrl[0]){
                            //エラーメッセージ
                            bFlg = false;
                            return bFlg;
                        }
                    }

                    if (sData.Length > 2)
                    {
                        if ((sData.Substring(0, 3) ?? "") == checkctrl[1])
                        {
                            //マスカメラ読取りエラー
                            bFlg = false;
                            return bFlg;
                        }
                    }


                    if (sData.Length > 3)
                    {
                        if ((sData.Substring(0, 3) ?? "") == "01A")
                        {
                            //デジマチック
                            if (!IsChkDigimatic(sData))
                            {
                                bFlg = false;
                                return bFlg;
                            }
                        }
                        else if ((sData.Substring(0, 3) ?? "") == "DT1")
                        {
                            //ニンシキ
                            if (!IsChkUWaveDT(sData))
                            {
                                bFlg = false;
                                return bFlg;
                            }
                            // Only the 12-character value field goes on to GetMeasureData.
                            // Digimatic frames are passed whole: 01A+0012.345 is cleaned to
                            // 0012.345 and parses to 12.345.
                            sData = sData.Substring(7, 12);
                        }
                        else
                        {
                            bFlg = false;
                            return bFlg;
                        }
                    }
                    else
                    {
                        bFlg = false;
                        return bFlg;
                    }

                }

                // The cleaned text must pass TryDoubleParseStandard's strict rules, so a value
                // containing spaces or commas fails here.
                string tempStr = GetMeasureData(sData);
                double dblDatax = 0;
                if (!TryDoubleParseStandard(tempStr, out dblDatax))
                {
                    bFlg = false;
                    return bFlg;
                }

                //自動静止判定時
                if (usbST != null && !string.IsNullOrEmpty(usbST.ErrCode))
                {
                    // An ErrCode on the port's entry rejects the frame even when its value parsed.
                    // This also applies to non-two-way ports that have a registered entry.
                    bFlg = false;
                    return bFlg;
                }

                return bFlg;

            }
            catch
            {
                // Any exception is treated as a format error. The finally block logs Format Error
                // for every false result, whichever path produced it.
                bFlg = false;
                return bFlg;
            }
            finally
            {
                if (!bFlg)
                {
                    ComLogger.Log.Debug(strMessage, "Format Error");
                }
            }

        }
        /// <summary>
        /// 受信したデータをデジマチック形式のデータチェック
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public static bool IsChkDigimatic(string src)
        {
            bool bRet = true;
            // Only the length is checked: 12 or 13 characters pass, such as 01A+0012.345 with 12.
            // The content is checked later by GetMeasureData and TryDoubleParseStandard.
            if (src.Length < 12 || src.Length > 13)
            {
                return false;
            }

            return bRet;
        }

        /// <summary>
        /// 受信したデータをニンシキ形式のDTデータチェック
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public static bool IsChkUWaveDT(string src)
        {
            bool bRet = true;
            if (src.Length != 20)
            {
                return false;
            }

            string strMmIn = src.Substring(19, 1);
            if (!strMmIn.Equals("M") && !strMmIn.Equals("I") && !strMmIn.Equals("0"))
            {
                return false;
            }

            return bRet;
        }

        /// <summary>
        /// 受信したデータをニンシキ形式のSTデータチェック
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public static bool IsChkUWaveST(string src)
        {
            bool bRet = true;
            // Length-only check: exactly 19 characters pass.
            if (src.Length != 19)
            {
                return false;
            }

            return bRet;
        }

        /// <summary>
        /// 受信したデータをニンシキ形式のTIデータチェック
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public static bool IsChkUWaveTI(string src)
        {
            bool bRet = true;
            // Length-only check: exactly 21 characters pass.
            if (src.Length != 21)
            {
                return false;
            }

            return bRet;
        }

        /// <summary>
        /// ITNのハードウェアHIDモードを指定する。
        /// 接続中の各ITNに設定値のHIDモードを書き込む。
        /// </summary>
        public static bool SetItnHidMode()
        {
            // CheckITVCPDevices runs first so that CommonModule.m_VCPITDevicesInfo lists the ports
            // present now. Each device for which ComPortConnect.CheckUSBITN returns 1 is opened,
            // written and closed before the next one.
            const string METHOD_NAME = "CommonModuleHelper.SetItnHidMode";
            bool result = true;
            ComLogger.Log.Debug(METHOD_NAME, "Start");

            //VCP Check
            CommonModule.CheckITVCPDevices(false, false, false);
            for (int idx = 0; idx < CommonModule.m_VCPITDevicesInfo.Length; ++idx)
            {
                CommonModule.USBIT_DATA m_USBIT = CommonModule.m_VCPITDevicesInfo[idx];
                if (ComPortConnect.CheckUSBITN(m_USBIT) == 1)
                {
                    ComLogger.Log.Debug(METHOD_NAME, "Set ITN HID MODE = " + m_USBIT.DeviceID);
                    // The connection timeout is a shared static that is set to 1000 around the
                    // open and the write. The finally block restores the saved value and calls
                    // ComClose on every path, including a break or an exception, so later
                    // connections keep the original timeout.
                    int iBkTimeout = CommonModule.m_conTimeOut;
                    try
                    {
                        CommonModule.m_conTimeOut = 1000;

                        // A non-zero return from SimpleOpen or SetItnParam ends the loop with
                        // false, and the remaining devices are not written. The finally block
                        // still runs ComClose for the device that failed.
                        if (ComPortConnect.SimpleOpen(m_USBIT.ComPort, null) != 0)
                        {
                            result = false;
                            break;
                        }
                    
                                                                                           
                        // The value written is CommonModule.m_itnHidMode converted with ToString,
                        // passed as a one-element array under the ItnHidMode name.
                        if (ITNSetter.SetItnParam(m_USBIT.DeviceID, "ItnHidMode", "ItnHidMode"
                                                , new string[] { CommonModule.m_itnHidMode.ToString() }) != 0)
                        {
                            result = false;
                            break;
                        }
                    }
                    finally
                    {
                        CommonModule.m_conTimeOut = iBkTimeout;
                        ComPortConnect.ComClose();
                    }
                }
            }
            ComLogger.Log.Debug(METHOD_NAME, "End");
            // True means every qualifying device was written, or that no device qualified.
            return result;
        }
    }
}

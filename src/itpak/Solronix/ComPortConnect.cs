/*
 * Opens serial ports for measuring devices through ComPortManage. On a full connect it also
 * classifies each device as old or new type and records its details through CommonModuleHelper.
 * SimpleOpen resets ComPortManage's per-port arrays to one slot, opens slot 0 through SimpleStart,
 * and turns a failing status into a message that is shown and logged. ComClose stops and closes
 * each slot and shrinks those arrays to zero length. Start opens the port under a shared lock,
 * registers a device group, then queries the device with KikiGetter to fill a USB_ST_DATA. Status
 * 0 means success throughout, and -12 marks a caught exception.
 */
using System.IO.Ports;
namespace itpak.Solronix
{
    /// <summary>
    /// シリアルポートのインスタンス生成
    /// </summary>
    public class ComPortConnect
    {
        /// <summary>
        /// Slot index into ComPortManage's per-port arrays. It is passed to Open, SendRecvDigimatic
        /// and the KikiGetter queries.
        /// </summary>
        private int m_portIndex;
        private string m_comPortName;
        /// <summary>
        /// Static, so one lock covers every instance. Start uses it to serialize the USB lookup,
        /// port open and group registration across ports; SimpleStart takes no lock.
        /// </summary>
        private static object m_lockOpen = new object();

        /// <summary>
        /// itpak
        /// </summary>
        private static int[,] m_itnSerialNo = {
            { 11000001,19000000 },
            { 19100001,19999000 },
            { 21000001,29000000 },
            { 29100001,29999000 },
            { 61000001,69000000 },
            { 69100001,69999000 },
            { 71000001,79000000 },
            { 79100001,79999000 },
            { 80090001,89000000 },
            { 89100001,89999000 },
            { 19999001,19999999 },
            { 29999001,29999999 },
            { 69999001,69999999 },
            { 79999001,79999999 },
            { 89999001,89999999 },
            { 99999000,99999999 },
        };

        /// <summary>
        /// These values are stored in USB_ST_DATA.NewOldType and returned by CheckUSBITN. Start
        /// sets CON_ITN_NEW before the new-type queries and may later replace it with CON_NEW.
        /// </summary>
        public const int CON_OLD = 0;
        public const int CON_ITN_NEW = 1;
        public const int CON_NEW = 2;
        public const int CON_ERR = -1;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="portIndex"></param>
        /// <param name="comPortName"></param>
        public ComPortConnect(int portIndex, string comPortName)
        {
            m_portIndex = portIndex;
            m_comPortName = comPortName;
        }

        /// <summary>
        /// Returns the open status, which is 0 on success. If winObj is null, failures are only
        /// logged and not displayed.
        /// </summary>
        public static int SimpleOpen(string comPortName, object winObj)
        {
            int idx = 0;
            string errMsg;
            string logMsg;

            string methodName = "ComPortConnect.ComOpen";

            // してい済みＣＯＭポートの状態をしていなし状態にする
            ComPortManage.IsOpenCom = new bool[idx + 1];
            ComPortManage.OpenComNameArray = new string[idx + 1];
            ComPortManage.SerialPortArray = new SerialPort[idx + 1];
            ComPortManage.RecieveData = new string[idx + 1];
            ComPortManage.QueryData = new bool[idx + 1];
            ComPortManage.ConnectRetCodeArray = new int[idx + 1];
            ComPortManage.CreateRecvDateTime(idx + 1);

            int j = 0;
            ComPortManage.IsOpenCom[j] = false;
            ComPortManage.OpenComNameArray[j] = "";
            ComPortManage.RecieveData[j] = "";
            ComPortManage.QueryData[j] = false;
            ComPortManage.RecvDateTimeList[j] = System.DateTime.Now;

            // 識別用、オープンしたポートのリストを取得します。
            ComPortManage.CurEnableCOMPortStrArray = CommonModuleHelper.CreateNinshikiComPortList();

            // 通信ポート接続
            ComPortConnect portConnect = new ComPortConnect(0, comPortName);
            // SimpleStart only opens the port; nothing on this path queries or classifies the
            // device.
            int status = portConnect.SimpleStart();

            if (status != 0)
            {
                string portName = comPortName;

                // -11 gets a fixed pair of resource messages without the port name. -12, which
                // SimpleStart returns after catching an exception, gets a message that names the
                // port.
                if (status == -11)
                {
                    errMsg = ResourceModule.gMessage71 + "\r\n" + ResourceModule.gMessage73;

                    if (winObj != null)
                    {
                        CommonModuleHelper.DisplayError(winObj, errMsg, ResourceModule.gCaption1);
                    }

                    logMsg = errMsg;
                    ComLogger.Log.Error(methodName, logMsg);
                }
                else if(status == -12)
                {
                    errMsg = ResourceModule.gOpenComErr1 + "[ " + portName + " ]" + "\r\n" + ResourceModule.gOpenComErr2;

                    if (winObj != null)
                    {
                        CommonModuleHelper.DisplayError(winObj, errMsg, ResourceModule.gCaption1);
                    }

                    logMsg = errMsg;
                    ComLogger.Log.Error(methodName, logMsg);
                }
                else
                {
                    // Any other nonzero code is turned into text by ComStatusCode. The text is
                    // followed by the bracketed port name, for example "[ COM5 ]", and the second
                    // open-error line.
                    errMsg = ComStatusCode.GetMessage(status, null, 0);
                    errMsg = errMsg + "[ " + portName + " ]" + "\r\n" + ResourceModule.gOpenComErr2;

                    if (winObj != null)
                    {
                        CommonModuleHelper.DisplayError(winObj, errMsg, ResourceModule.gCaption1);
                    }

                    logMsg = errMsg;
                    ComLogger.Log.Error(methodName, logMsg);
                }
            }

            // The status is stored even when it is 0, so slot 0 always holds the result of the
            // latest attempt.
            ComPortManage.ConnectRetCodeArray[j] = status;

            return status;
        }

        /// <summary>
        /// ＣＯＭポートをクローズします。
        /// </summary>
        public static void ComClose()
        {
            // クローズします。
            int ic = ComPortManage.SerialPortArray.Length;
            ComPortManage.CurEnableCOMPortStrArray = CommonModuleHelper.CreateNinshikiComPortList();
            string openComPort = string.Empty;

            if (ComPortManage.IsOpenCom.Length > 0)
            {
                ComPortManage pm = new ComPortManage();

                for (int j = 0; j < ic; j++)
                {
                    // For each slot, receive events are stopped first and the port is closed
                    // afterwards, using the name ComPortManage reports for that slot.
                    openComPort = pm.GetOpenComPortName(j);
                    ComPortManage.StopRecvEvent(openComPort);
                    ComPortManage.Close(j, openComPort);
                }
            }

            // The arrays become empty rather than null, so later Length checks see zero instead of
            // throwing.
            ComPortManage.SerialPortArray = new SerialPort[0];
            ComPortManage.RecieveData = new string[0];
            ComPortManage.QueryData = new bool[0];
            ComPortManage.IsOpenCom = new bool[0];
            ComPortManage.OpenComNameArray = new string[0];
            ComPortManage.RecvDateTimeList.Clear();
        }

        /// <summary>
        /// 通信ポートにつなげます
        /// </summary>
        /// <returns>コード</returns>
        public int Start()
        {
            // Returns 0 on success, the failing status when the open or a device query fails, or
            // -12 after an exception. Every path ends in the finally block, which logs the
            // collected device details.
            string methodName = "ComPortConnect.Start";
            int status = 0;

            // 計測器情報の初期化
            USB_ST_DATA paramData = new USB_ST_DATA();

            ComLogger.Log.Debug(methodName, "Start");

            try
            {
                // ＵＳＢ識別情報を取得します。
                CommonModule.USBIT_DATA usbIt;
                // The lock is held across the lookup, open, group registration and first
                // classification. The early returns inside the block still release it.
                lock (m_lockOpen)
                {
                    usbIt = CommonModuleHelper.GetUsbItData(m_comPortName);

                    paramData.ItnDeviceId = usbIt.DeviceID;

                    // ポートを開きます。
                    status = ComPortManage.Open(m_portIndex, usbIt.ComPort, ComPortManage.GetDeviceTypeFromType(usbIt.Type));

                    // When the open fails, the record is stored with ConnectStatus -1 and no
                    // further steps run.
                    if (status != 0)
                    {
                        paramData.ConnectStatus = -1;
                        // 計測器情報の追加
                        CommonModuleHelper.AddUsbSTData(m_comPortName, paramData);

                        return status;
                    }

                    paramData.ConnectStatus = 0;

                    // 機器グループ情報追加
                    itpak.SetApl_Module.KikiGroup keyVal = new itpak.SetApl_Module.KikiGroup();
                    // The group is registered with ComPortManage before InitMasterGroup runs on
                    // it.
                    ComPortManage.AddKikiGroup(m_comPortName, keyVal);

                    // マスターの作成
                    keyVal.InitMasterGroup();

                    // デバッグ場合ここ飛ばす
                    if (CommonModuleHelper.IsTcpDebugMode == false)
                    {
                        // 新旧機種判断初期化
                        paramData.NewOldType = CON_OLD;
                        // 計測器情報の追加
                        CommonModuleHelper.AddUsbSTData(m_comPortName, paramData);

                        // ITNはみ【ｉｔｐａｋ用】
                        if (CheckUSBITN(usbIt) == CON_ITN_NEW)
                        {
                            // On the normal path the record is first stored as CON_OLD. It is
                            // raised to CON_ITN_NEW here when CheckUSBITN accepts the unit.
                            paramData.NewOldType = CON_ITN_NEW;

                            // Outside connect-sequence mode the device is not queried. Identity
                            // fields are built from the slot index, the device is marked CON_NEW,
                            // and 0 is returned.
                            if (CommonModuleHelper.IsConnectSeqMode == false)
                            {
                                // 自動計測場合、計測情報を作り込みます。
                                paramData.UserMngNo = "STOOL " + m_portIndex.ToString();
                                // Format pads the index to two digits. For example, index 3 gives
                                // Model ID-P003, ProductCode 100-10-03, SerialNo 10040003 and
                                // UserMngNo "STOOL 3".
                                paramData.Model = "ID-P0" + Microsoft.VisualBasic.Strings.Format(m_portIndex, "00");
                                paramData.ProductCode = "100-10-" + Microsoft.VisualBasic.Strings.Format(m_portIndex, "00");
                                paramData.SerialNo = "100400" + Microsoft.VisualBasic.Strings.Format(m_portIndex, "00");
                                paramData.NewOldType = CON_NEW;
                                paramData.Batery = "100";
                                paramData.CalibeDay = "2021/01/01";
                                paramData.Unit = "mm";

                                return status;
                            }
                        }
                    }
                    else if (CommonModuleHelper.IsTcpDebugMode == true)
                    {
                        // In TCP debug mode nothing is stored here. A unit that is not a new ITN
                        // returns 0; otherwise the record registered earlier for this port
                        // replaces the local one, and its NewOldType drives the steps below.
                        if (CheckUSBITN(usbIt) != CON_ITN_NEW)
                        {
                            return status;
                        }

                        // 計測器情報の取得
                        paramData = CommonModuleHelper.GetUsbSTData(m_comPortName);
                    }
                }

                // Old-type devices get none of the new-protocol queries. An ITN unit exchanges one
                // Digimatic request and returns that status; other types return 0.
                if(paramData.NewOldType == CON_OLD)
                {
                    if(usbIt.Type.Equals("ITN"))
                    {
                        // itpak用
                        ComPortManage portMgr = new ComPortManage();
                        string strData = string.Empty;
                        status = portMgr.SendRecvDigimatic(m_portIndex,ref strData);
                        return status;
                    }
                    return status;
                }

                // 新機種
                string[] outStrArray = null;
                KikiGetter getter = new KikiGetter();
                // Elements 0 to 3 of the reply are read below: 1 is the unit, 2 the connection
                // mode, and 3 is checked for NACK.
                status = getter.DataOutPutDisp(m_portIndex,usbIt.ComPort, out outStrArray);

                if (status != 0)
                {
                    paramData.ConnectStatus = -1;
                    return status;
                }

                paramData.Unit = outStrArray[1];
                paramData.InitConMode = outStrArray[2];
                paramData.CurConMode = outStrArray[2];

                // A NACK reply marks the device as new type. Without it, an empty first element,
                // or one starting with 01A, ends the connect with status 0 and leaves the type
                // unchanged.
                if (!string.IsNullOrEmpty(outStrArray[3]) && outStrArray[3].Equals("NACK"))
                {
                    paramData.NewOldType = CON_NEW;
                }
                else
                {
                    if (string.IsNullOrEmpty(outStrArray[0]))
                    {
                        return status;
                    }

                    if (outStrArray[0].StartsWith("01A"))
                    {
                        return status;
                    }
                }

                // BaseInfo is queried only in connect-sequence mode.
                if (!CommonModuleHelper.IsConnectSeqMode)
                {
                    return status;
                }

                outStrArray = null;
                status = getter.BaseInfo(m_portIndex,usbIt.ComPort, out outStrArray);

                if (status != 0)
                {
                    paramData.ConnectStatus = -1;
                    return status;
                }

                paramData.SerialNo = outStrArray[0];
                paramData.ProductCode = outStrArray[1];
                paramData.Model = outStrArray[2];
                paramData.UserMngNo = outStrArray[3];

                // Serial number, product code and model must all be non-empty for CON_NEW.
                // Otherwise the type set so far is kept, for example CON_ITN_NEW.
                if ((!string.IsNullOrEmpty(paramData.SerialNo)) &&
                   (!string.IsNullOrEmpty(paramData.ProductCode)) &&
                   (!string.IsNullOrEmpty(paramData.Model)))
                {
                    paramData.NewOldType = CON_NEW;
                }

                return status;
            }
            catch (System.Exception ex)
            {
                ComLogger.Log.Exception(methodName, ex);

                paramData.ConnectStatus = -1;
                // Any exception becomes -12, which SimpleOpen reports with the open-error message
                // that names the port.
                return -12;
            }
            finally
            {
                ComLogger.Log.Debug(methodName, string.Format("ComPort {0}", m_comPortName));

                // Only CON_NEW is logged as the new type; CON_ITN_NEW and CON_OLD are both logged
                // as the old type.
                if (paramData.NewOldType == CON_NEW)
                {
                    ComLogger.Log.Debug(methodName, string.Format("KikiType {0}", "新機種"));
                }
                else
                {
                    ComLogger.Log.Debug(methodName, string.Format("KikiType {0}", "旧機種"));
                }

                ComLogger.Log.Debug(methodName, string.Format("InitConMode {0}", paramData.InitConMode));
                ComLogger.Log.Debug(methodName, string.Format("SerialNo {0}", paramData.SerialNo));
                ComLogger.Log.Debug(methodName, string.Format("ProductCode {0}", paramData.ProductCode));
                ComLogger.Log.Debug(methodName, string.Format("UserMngNo {0}", paramData.UserMngNo));
                ComLogger.Log.Debug(methodName, string.Format("Model {0}", paramData.Model));
                ComLogger.Log.Debug(methodName, "End");
            }
        }

        public int SimpleStart()
        {
            string methodName = "ComPortConnect.SimpleStart";
            int status = 0;

            ComLogger.Log.Debug(methodName, "Start");

            try
            {
                // ＵＳＢ識別情報を取得します。
                CommonModule.USBIT_DATA usbIt;

                // Does the same lookup and open as Start, but without m_lockOpen, device groups or
                // any USB_ST_DATA record.
                usbIt = CommonModuleHelper.GetUsbItData(m_comPortName);

                // ポートを開きます。
                status = ComPortManage.Open(m_portIndex, usbIt.ComPort, ComPortManage.GetDeviceTypeFromType(usbIt.Type));

                return status;
            }
            catch (System.Exception ex)
            {
                ComLogger.Log.Exception(methodName, ex);

                return -12;
            }
            finally
            {
                ComLogger.Log.Debug(methodName, string.Format("ComPort Open{0}", m_comPortName));
                ComLogger.Log.Debug(methodName, "End");
            }
        }

        /// <summary>
        /// itpak.
        /// itpak用のITNを判別するためのメソッド
        /// </summary>
        /// <param name="usbIT"></param>
        /// <returns></returns>
        public static int CheckUSBITN(CommonModule.USBIT_DATA usbIT)
        {
            // Defaults to CON_OLD. Only a type equal to ITN, compared case-sensitively, with
            // firmware version 1201 or higher yields CON_ITN_NEW: 1200 returns CON_OLD and 1201
            // returns CON_ITN_NEW.
            int ret = CON_OLD;
            string type = usbIT.Type;
            int version = usbIT.ItnWfVersion;

            if ((string.IsNullOrEmpty(type) == true) || (type.Equals("ITN") == false))
            {
                return ret;
            }

            // A version of 0 means it has not been read, so the unit stays old type.
            if (version == 0)
            {
                // バージョン情報取得フラグ初期値
                return ret;
            }

            if (version >= 1201)
            {
                ret = CON_ITN_NEW;
            }
            return ret;
        }
    }
}

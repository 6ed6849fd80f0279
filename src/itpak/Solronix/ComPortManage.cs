/*
 * Drives a set of serial-port slots, indexed by comIndex, that exchange framed ASCII messages with
 * attached gauges. Open and Close manage the SerialPort in each slot along with the parallel
 * static arrays SerialPortArray, IsOpenCom, OpenComNameArray and QueryData and the list
 * RecvDateTimeList. The caller must size all of these to the slot count before any slot is opened,
 * the list through CreateRecvDateTime. The simple exchange, SendRecvDigimatic, writes a line with
 * SendDigimatic and reads up to a trailing CR with RecvDigimatic. The two-way exchange,
 * SendRecvTwoWay, builds a request per KikiItem with CreateSendRequest, sends it with SendToway,
 * reads the reply with RecvTwoWay, validates it with ErrorCheck and decodes it into the item with
 * ParseRecvData, whose decoders mirror the request encoders. When
 * CommonModuleHelper.IsTcpDebugMode is set, slot objects are cast to SerialPortToTcpDebug, and
 * Open's port-name check and the buffer discards are skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using itpak.Solronix;
using System.IO.Ports;
using System.Management;
using itpak.SetApl_Module;
using System.Threading;
using itpak.SetApl_WPF;
using itpak.My_Project;

namespace itpak.Solronix
{
    /// <summary>
    /// All state is static, so every instance shares the same slots, timestamps and group
    /// dictionary, whether a method is static or called on an instance.
    /// </summary>
    public class ComPortManage
    {
        //モジュールレベルの変数の宣言
        public static string[] CurEnableCOMPortStrArray;  //PCで接続されているシリアルポート

        /// <summary>
        /// Holds negative return codes of the kind this class produces. For example, SendRecvTwoWay
        /// sets -100 when sending fails and -101 when receiving fails. SendRecvDigimatic returns -9
        /// for any bad reply, and device error digits 1 to 9 come back negated as -1 to -9.
        /// </summary>
        public static int[] SendErrStopList = new int[] {
            -1,
            -2,
            -3,
            -4,
            -8,
            -9,
            -100,
            -101
        };

        public static List<CommonModule.COMPORT_INFO> TaskComPortList = new List<CommonModule.COMPORT_INFO>();

        /// <summary>
        /// SerialPortArray, IsOpenCom, OpenComNameArray and QueryData are parallel arrays addressed
        /// by the same comIndex. Open writes into them by index without growing them, so they must
        /// already be allocated with at least as many elements as there are slots.
        /// </summary>
        public static SerialPort[] SerialPortArray;  //実際に使用するシリアルポートの一覧
        public static bool[] IsOpenCom;              //該当のシリアルポートをオープンしたらTrue
        public static string[] OpenComNameArray;     //現在オープンしているシリアルポートの一覧 

        public static int[] ConnectRetCodeArray;

        public static String[] RecieveData;
        /// <summary>
        /// Set to true just before a request is written to a slot. It is cleared after the matching
        /// receive finishes, whether the receive succeeded or timed out, and it is also cleared
        /// when the send itself throws.
        /// </summary>
        public static bool[] QueryData;


        //ローカル変数宣言
        private static Dictionary<String, KikiGroup> m_kikiGrpDictionary = new Dictionary<string, KikiGroup>(); //ｼﾘｱﾙ番号をキーにｷｷｸﾞﾙｰﾌﾟを管理する

        /// <summary>
        /// Time of the last receive for each slot, read by SendToway to keep an 80 ms gap after the
        /// previous reply. Because it is a List and not an array, Open and the getters assign by
        /// index, so CreateRecvDateTime must have filled it first. Otherwise the assignment in Open
        /// throws and Open returns -12.
        /// </summary>
        public static List<DateTime> RecvDateTimeList = new List<DateTime>();


        /// <summary>
        /// Maps a device type text to the numeric code used by Open: "UWR" gives 10 and "DP1" gives
        /// 20. Any other text, including an empty string, gives 0. Open then opens 10 at 57600 baud
        /// and both 20 and 0 at 2400 baud.
        /// </summary>
        public static int GetDeviceTypeFromType(string type)
        {
            int retDevtype = 0;

            switch (type)
            {
                case "UWR":
                    retDevtype = 10;
                    break;
                case "DP1":
                    retDevtype = 20;
                    break;
                default:
                    retDevtype = 0;
                    break;
            }
            return retDevtype;
        }

        //関数名　：  Open
        //機能　　：　指定したシリアルポートをオープンする
        public static int Open(int comIndex, string comPortName, int comPortDevType)
        {
            // Returns 0 on success. It returns -11 when the name is not in
            // CurEnableCOMPortStrArray, a check made outside TCP debug mode only. It returns -12
            // when any step in the try throws, such as a bad index, an unsized RecvDateTimeList or
            // a failing Open on the port.
            string strFn = "ComPortManage.Open";
            ComLogger.Log.Debug(strFn, "Start");
            string strPortName;

            try
            {
                //ｼﾘｱﾙ番号をﾁｪｯｸする
                if (!CommonModuleHelper.IsTcpDebugMode && Array.IndexOf(CurEnableCOMPortStrArray, comPortName) == -1)
                {
                    // The requested name is not among the ports found on the PC, so no SerialPort
                    // is created and the slot is left as it was.
                    ComLogger.Log.Debug(strFn, "comIndex = " 
                        +  comIndex.ToString() + " IsCom = " + IsOpenCom.Length.ToString());
                    return -11;
                }

                strPortName = comPortName;

                // Device types 10 and 12 are opened at 57600 baud and every other type at 2400;
                // both use 8 data bits, no parity and one stop bit. For example,
                // GetDeviceTypeFromType("UWR") yields 10 and so 57600 baud, while "DP1" yields 20
                // and so 2400 baud.
                if(comPortDevType == 10 | comPortDevType == 12)
                {
                    SerialPortArray[comIndex] = ComFactory.CreateSerialPort(strPortName, 57600,
                                Parity.None, 8, StopBits.One);
                }
                else
                {
                    SerialPortArray[comIndex] =  ComFactory.CreateSerialPort(strPortName, 2400, 
                                Parity.None, 8, StopBits.One);
                }
                /* add 2015/05/21 クラスに移動 */
                ComLogger.Log.Debug(strFn, "comIndex = " + comIndex.ToString() + " IsCom = " + IsOpenCom.Length.ToString());
                // The open flag, timestamp and port name are written before the physical Open
                // call. If that call then throws, the catch resets IsOpenCom, but OpenComNameArray
                // and RecvDateTimeList keep the values written here.
                IsOpenCom[comIndex] = true;
                //最新受信日時を設定する 2018/02/09
                RecvDateTimeList[comIndex] = System.DateTime.Now;
                //最近オープンしたポート名を記録しておく 2018/02/09
                OpenComNameArray[comIndex] = SerialPortArray[comIndex].PortName;
                /* add 2015/05/21 クラスに移動 */

                SerialPortArray[comIndex].DtrEnable = true;
                SerialPortArray[comIndex].RtsEnable = true;

                // -1 is SerialPort.InfiniteTimeout, so reads never time out on their own.
                // RecvDigimatic and RecvTwoWay instead enforce their own limit by polling against
                // CommonModule.m_conTimeOut, and writes time out after that same number of
                // milliseconds.
                SerialPortArray[comIndex].ReadTimeout = -1;
                SerialPortArray[comIndex].WriteTimeout = CommonModule.m_conTimeOut;

                // With ASCII encoding and CR as NewLine, WriteLine in SendDigimatic ends each
                // message with a CR. That matches RecvDigimatic, which stops reading when the
                // received text ends in a CR.
                SerialPortArray[comIndex].Encoding = new System.Text.ASCIIEncoding();
                SerialPortArray[comIndex].NewLine = Microsoft.VisualBasic.Constants.vbCr;

                if (!CommonModuleHelper.IsTcpDebugMode)
                {
                    // Once the real port is open, both buffers are cleared, so bytes that were
                    // waiting on the line are not taken as the reply to the first request.
                    SerialPortArray[comIndex].Open();
                    //受信ﾊﾞｯﾌｧ初期化
                    SerialPortArray[comIndex].DiscardInBuffer();
                    SerialPortArray[comIndex].DiscardOutBuffer();
                }
                else
                {
                    ((SerialPortToTcpDebug)(object)SerialPortArray[comIndex]).Open();
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and the slot is marked closed, so SendDigimatic and
                // SendToway will refuse it with -10 until a later Open succeeds.
                ComLogger.Log.Exception(strFn, ex);
                //2016/07/21 bugfix not close port.
                ComLogger.Log.Error(strFn, "comIndex = " + comIndex.ToString() + " IsCom = " + IsOpenCom.Length.ToString());
                IsOpenCom[comIndex] = false;
                return -12;
            }

            ComLogger.Log.Debug(strFn, "End");

            return 0; //正常終了
        }

        //関数名　：  Close
        //機能　　：　指定したシリアルポートをクローズする
        public static void Close(int comIndex, String comPortName)
        {
            // targetCom records whether the port name is still present in
            // CurEnableCOMPortStrArray. When it is not, the open flag is cleared before the close
            // attempt. Either way the close is attempted.
            bool targetCom = false;

            string strFn = "ComPortManage.Close";
            ComLogger.Log.Debug(strFn, "Start");

            if (Array.IndexOf(CurEnableCOMPortStrArray, comPortName) != -1)
            {
                targetCom = true;
            }

            // Nothing happens for a slot not flagged open. For an open slot the flag ends up false
            // whether Close and Dispose succeed or throw, and exceptions are only logged.
            if (IsOpenCom[comIndex])
            {
                if (!targetCom)
                {
                    //2015/05/21 クローズ失敗の可能性を追記
                    IsOpenCom[comIndex] = false;
                }
                try
                {
                    if (!CommonModuleHelper.IsTcpDebugMode)
                    {
                        // The disposed object stays in SerialPortArray, so a later Open must
                        // create a fresh port, which Open does through
                        // ComFactory.CreateSerialPort.
                        SerialPortArray[comIndex].Close();
                        SerialPortArray[comIndex].Dispose();
                    }
                    else
                    {
                        ((SerialPortToTcpDebug)(object)SerialPortArray[comIndex]).Close();
                    }
                    IsOpenCom[comIndex] = false;       //該当のｼﾘｱﾙﾎﾟｰﾄﾌﾗｸﾞ初期化
                }
                catch (Exception ex)
                {
                    IsOpenCom[comIndex] = false;
                    ComLogger.Log.Exception(strFn, ex);
                }
            }

            ComLogger.Log.Debug(strFn, "End");
        }

        /*********************************************************************************
                'DIGIMATIC出力制御信号送信
        *********************************************************************************/
        public int SendDigimatic(int nCommIndex, String sendMsg)
        {
            // Returns -10 when the slot is not flagged open, -1 when writing throws (with
            // QueryData cleared again) and 0 after a successful write.
            int nRetCode = 0;
            string strFn = "ComPortManage.SendDigimatic";

            try
            {
                if (IsOpenCom[nCommIndex] == false)
                {
                    return -10;
                }
                
                //送信
                ComLogger.Log.Debug(strFn, "Send");

                //2013/07/01 連続印刷時に受信ﾊﾞｯﾌｧの値がクリアされない可能性がある
                QueryData[nCommIndex] = true;
                // Stale input is discarded right before the write, so the next RecvDigimatic sees
                // only bytes that arrive after this request.
                if (!CommonModuleHelper.IsTcpDebugMode)
                {
                    SerialPortArray[nCommIndex].DiscardInBuffer();
                    SerialPortArray[nCommIndex].WriteLine(sendMsg);
                }
                else
                {
                    ((SerialPortToTcpDebug)(object)SerialPortArray[nCommIndex]).WriteLine(sendMsg);
                }
                
                //送信ログを出力する
                if (Conversions.ToBoolean(CommonModule.m_nDebugLogEnabled))
                {
                    // The text is logged only when CommonModule.m_nDebugLogEnabled converts to
                    // true; the final argument true marks this entry as a send.
                    CommonModule.OutputDebugLogSerailPort(SerialPortArray[nCommIndex].PortName, sendMsg, true);
                }
            }
            catch (Exception ex)
            {
                ComLogger.Log.Exception(strFn, ex);
                QueryData[nCommIndex] = false;
                return -1;
            }
            return nRetCode;
        }
        /*********************************************************************************
                'DIGIMATIC出力制御信号受信
        *********************************************************************************/
        public int RecvDigimatic(int nCommIndex, ref string sRecvData, int srcForm)
        {
            // Returns 0 and the reply without its trailing CR in sRecvData. On timeout it returns
            // -1 with an empty sRecvData, and if an exception escapes it returns -1 without
            // setting sRecvData.
            string strFn = "ComPortManage.RecvDigimatic";
            int nRet = 0;

            try
            {
                string strRet = "";
                string strData = "";
                bool isRecv = false;

                // The loop polls ReadExisting without pausing and appends whatever has arrived. It
                // ends when the accumulated text ends in a CR, or when more seconds than
                // CommonModule.m_conTimeOut divided by 1000 have passed; a value of 3000 gives a
                // limit of 3 seconds.
                DateTime TimeStart = System.DateTime.Now;

                do
                {
                    if ((System.DateTime.Now - TimeStart).TotalSeconds > CommonModule.m_conTimeOut / 1000)
                    {
                        ComLogger.Log.Error(strFn, "Recv TimeOut");
                        break;
                    }
                    // srcForm 0 makes the loop refresh the guidance form's message on every pass
                    // while the elapsed timer flag is on; SendRecvDigimatic passes 0.
                    if (srcForm == 0)
                    {
                        if (CommonModule.m_bElapsedTimerOn)
                        {
                            FormFactory.FormGuidance.UpdateMessageView(ResourceModule.gMessage84);
                        }
                    }

                    if (!CommonModuleHelper.IsTcpDebugMode)
                    {
                        strData = strData + SerialPortArray[nCommIndex].ReadExisting();
                    }
                    else
                    {
                        strData = strData + ((SerialPortToTcpDebug)(object)SerialPortArray[nCommIndex]).ReadExisting();
                    }
                    
                    // Only the last character is tested. A CR in the middle of text that has
                    // already arrived does not end the read, while a chunk ending in CR does.
                    if (strData.Length > 0)
                    {
                        if ((strData.Substring(strData.Length - 1) ?? "") == Microsoft.VisualBasic.Constants.vbCr)
                        {
                            isRecv = true;
                        }
                    }
                } while (!(isRecv));


                ComLogger.Log.Debug(strFn, "Received");

                // isRecv is false here only when the loop left through the timeout break.
                if (isRecv)
                {
                    //< added 2014.04.01 >
                    if (Conversions.ToBoolean(CommonModule.m_nDebugLogEnabled))
                    {
                        CommonModule.OutputDebugLogSerailPort(SerialPortArray[nCommIndex].PortName, strData, false);
                    }
                    
                    //ﾃﾞｰﾀ加工・取得
                    //終端のCRを削除
                    strData = strData.Substring(0, strData.Length - 1);
                    // One character is removed from the end. For example, "01A5" followed by CR
                    // arrives as five characters and is returned as "01A5".
                    strRet = strData;
                }
                else
                {
                    strRet = "";
                    nRet = -1;
                }

                //受信ﾃﾞｰﾀ(返り値)
                sRecvData = strRet;

                //送信フラグをﾘｾｯﾄ
                QueryData[nCommIndex] = false;

                //受信ﾊﾞｯﾌｧ初期化
                if (!CommonModuleHelper.IsTcpDebugMode)
                {
                    // Both buffers are cleared after every receive, so late bytes from this reply
                    // are not read as part of the next one.
                    SerialPortArray[nCommIndex].DiscardInBuffer();
                    SerialPortArray[nCommIndex].DiscardOutBuffer();
                }
            }
            catch (Exception ex)
            {
                ComLogger.Log.Exception(strFn, ex);
                nRet = -1;
            }
            return nRet;
        }

        /*********************************************************************************
                'DIGIMATIC出力制御信号送信
        *********************************************************************************/
        public int SendRecvDigimatic(int nCommIndex, ref string sRecvData)
        {
            // Sends the single character "1", which WriteLine ends with CR, and maps the reply to
            // a code. A reply starting with "01A" gives 0. A reply starting with "91" gives the
            // negated digit that follows, so "913" gives -3. A short reply, any other text and any
            // send or receive failure give -9.
            int nRet = 0;
            string strFn = "ComPortManage.SendRecvDigimatic";
            try
            {
                ComLogger.Log.Debug(strFn, String.Format("ComPort = {0} Start", OpenComNameArray[nCommIndex]));

                //送信処理
                //2011/07/07 通信ﾃﾞｰﾀ挿入する
                string SendMsg = "1";
                // SendDigimatic returns -10 or -1 on failure; both are reported to the caller as
                // -9 without attempting a receive.
                if (SendDigimatic(nCommIndex, SendMsg) != 0)
                {
                    nRet = -9;
                    return nRet;
                }

                //受信処理
                //2011/07/07 <8:受信ﾃﾞｰﾀ> 取得に変更する
                if (RecvDigimatic(nCommIndex, ref sRecvData, 0) == 0)
                {
                    //リセット、再起動コマンドには正常の応答が返ってこない|2018/02/09出力結果チェック追加
                    if (sRecvData.Length > 2)
                    {
                        // Three or more characters are needed for this check. "01A" is tested
                        // before "91", so a reply such as "01A..." never reaches the error-digit
                        // branch.
                        if ((sRecvData.Substring(0, 3) ?? "") == "01A")
                        {
                            nRet = 0;
                        }
                        else if((sRecvData.Substring(0,2) ?? "") == "91")
                        {
                            //payload
                            nRet = Conversions.ToInteger(Conversion.Val(sRecvData.Substring(2, 1))) * -1;
                        }
                        else
                        {
                            nRet = -9;
                        }
                    }
                    else if (sRecvData.Length > 1)
                    {
                        if ((sRecvData.Substring(0, 2) ?? "") == "91")
                        {
                            //payload
                            nRet = Conversions.ToInteger(Conversion.Val(sRecvData.Substring(2, 1))) * -1;
                        }
                        else
                        {
                            nRet = -9;
                        }
                    }
                    else
                    {
                        nRet = -9;
                    }
                }
                else
                {
                    //受信異常を明確化する
                    nRet = -9;
                }
                ComLogger.Log.Debug(strFn, String.Format("ComPort = {0} End", OpenComNameArray[nCommIndex]));
            }
            catch (Exception ex)
            {
                nRet = -9;
                ComLogger.Log.Exception(strFn, ex);
            }
            return nRet;
        }

        /*********************************************************************************
                'DIGIMATIC出力制御信号送信
        *********************************************************************************/
        public int SendToway(int nCommIndex, byte[] sendMsg)
        {
            // Returns -10 when the slot is not flagged open, -1 when the write throws (with
            // QueryData cleared again) and 0 otherwise. The bytes are written as given, so the
            // caller must already have put the closing 0x0D in sendMsg.
            int nRetCode = 0;
            string strFn = "ComPortManage.SendToway";
            try
            {
                if (IsOpenCom[nCommIndex] == false)
                {
                    //ﾎﾟｰﾄのｵｰﾌﾟﾝ確認が取れていない場合
                    return -10;
                }

                //2012/06/22 送受信の間隔時間を空ける                
                double dbWaitMs = 80.0d;
                // Keeps at least 80 ms between the last recorded receive on this slot and the next
                // send. For example, if the last receive was 30.4 ms ago, the code sleeps for 80
                // minus 30.4, rounded, which is 50 ms.
                TimeSpan diffTime = System.DateTime.Now - GetRecvDateTime(nCommIndex);

                if (diffTime.TotalMilliseconds < dbWaitMs)
                {
                    ComLogger.Log.Debug(strFn, "Send Wait");

                    // Both values pass through their string form into decimal before being
                    // subtracted, and the rounded difference is the sleep length in milliseconds.
                    Decimal waitTime = decimal.Parse(dbWaitMs.ToString());
                    Decimal diffTimeDec = decimal.Parse(diffTime.TotalMilliseconds.ToString());

                    System.Threading.Thread.Sleep(decimal.ToInt32(Math.Round(decimal.Subtract(waitTime, diffTimeDec))));
                }

                //送信
                ComLogger.Log.Debug(strFn, "Send");

                //2013/07/01 連続印刷時に受信ﾊﾞｯﾌｧの値がクリアされない可能性がある
                QueryData[nCommIndex] = true;
                // Input is discarded immediately before the write, so RecvTwoWay starts collecting
                // only bytes sent after this request.
                if(CommonModuleHelper.IsTcpDebugMode == false)
                {
                    SerialPortArray[nCommIndex].DiscardInBuffer();
                    SerialPortArray[nCommIndex].Write(sendMsg, 0, sendMsg.Length);
                }
                else
                {
                    ((SerialPortToTcpDebug)(object)SerialPortArray[nCommIndex]).Write(sendMsg);
                }

                ///送信ログを出力する
                if (Conversions.ToBoolean(CommonModule.m_nDebugLogEnabled))
                {
                    // The raw bytes go to the debug log only when CommonModule.m_nDebugLogEnabled
                    // converts to true; true marks this entry as a send.
                    CommonModuleHelper.OutputDebugLogSerailPort(SerialPortArray[nCommIndex].PortName, sendMsg, true);
                }
            }
            catch (Exception ex)
            {
                ComLogger.Log.Exception(strFn, ex);
                QueryData[nCommIndex] = false;
                return -1;
            }
            return nRetCode;
        }
        /*********************************************************************************
                'DIGIMATIC出力制御信号受信
        *********************************************************************************/
        public int RecvTwoWay(int nCommIndex, out byte[] recvDataArray,int srcForm)
        {
            // Returns 0 with the received bytes in recvDataArray, or -1 with recvDataArray set to
            // null when the timeout passes or an exception is caught.
            string strFn = "ComPortManage.RecvTwoWay";
            int nRet = 0;
            // The port name is read before the try block. It is used for the debug log and to look
            // up the USB status record that receives the converted text.
            string curPortName = SerialPortArray[nCommIndex].PortName;
            recvDataArray = null;
            try
            {
                // Each read asks for up to 254 bytes at the current fill position initIndex, so
                // received bytes accumulate from the start of this 512-byte buffer.
                byte[] tmpRecvDataArray = new byte[512];

                int initIndex = 0;
                int readLength = 0;
                bool isRecv = false;

                DateTime TimeStart = System.DateTime.Now;

                do
                {
                    // The time limit works as in RecvDigimatic: seconds since the start are
                    // compared with CommonModule.m_conTimeOut divided by 1000. The guidance
                    // message is refreshed only when srcForm is 0, and SendRecvTwoWay passes 1.
                    if ((System.DateTime.Now - TimeStart).TotalSeconds > CommonModule.m_conTimeOut / 1000)
                    {
                        ComLogger.Log.Error(strFn, "Recv TimeOut");
                        break;
                    }
                    if (srcForm == 0)
                    {
                        if (CommonModule.m_bElapsedTimerOn)
                        {
                            FormFactory.FormGuidance.UpdateMessageView(ResourceModule.gMessage84);
                        }
                    }

                    //受信データがある場合のみ読み込み処理をおこなう
                    if (!CommonModuleHelper.IsTcpDebugMode)
                    {
                        // Read is called only when BytesToRead is positive, because ReadTimeout is
                        // infinite and a read on an empty port would block past the loop's own
                        // timeout.
                        if (SerialPortArray[nCommIndex].BytesToRead > 0)
                        {
                            readLength = SerialPortArray[nCommIndex].Read(tmpRecvDataArray, initIndex, 254);
                            initIndex += readLength;
                        }
                    }
                    else
                    {
                        readLength = ((SerialPortToTcpDebug)(object)SerialPortArray[nCommIndex]).Read(tmpRecvDataArray, initIndex, 254);
                        initIndex += readLength;
                    }

                    //受信した場合
                    if (readLength > 0 && tmpRecvDataArray.Contains((byte)13))
                    {
                        isRecv = true;
                    }
                    // A 10 ms pause between polls stops the loop from spinning while waiting for
                    // the device.
                    Thread.Sleep(10);
                } while (!(isRecv));

                if (isRecv)
                {
                    //ﾃﾞｰﾀ加工・取得
                    recvDataArray = new byte[initIndex];
                    // Only the initIndex bytes that were actually received are copied, so the
                    // caller's array is exactly as long as the data, CR included.
                    Array.Copy(tmpRecvDataArray, recvDataArray, initIndex);

                    //受信ログを出力する
                    if (Conversions.ToBoolean(CommonModule.m_nDebugLogEnabled))
                    {
                        CommonModuleHelper.OutputDebugLogSerailPort(curPortName, recvDataArray, false);
                    }

                    // The USB status record for this port name gets the ASCII conversion of the
                    // received bytes, using the arguments 0 and the array length minus one.
                    CommonModuleHelper.GetUsbSTData(curPortName).RecvData = CommonModuleHelper.ConvertAscii(recvDataArray, 0, recvDataArray.Length - 1);
                }
                else
                {
                    // On timeout the bytes gathered so far are still logged, if the last read
                    // returned data and debug logging is on.
                    recvDataArray = null;
                    nRet = -1;

                    //デバッグではエラーでも出力したいのでデータがあるかつログ出力ONかを確認する|2015/09/29 新規追加
                    if (readLength > 0 && Conversions.ToBoolean(CommonModule.m_nDebugLogEnabled))
                    {
                        CommonModuleHelper.OutputDebugLogSerailPort(curPortName, tmpRecvDataArray, false);
                    }
                }

                ComLogger.Log.Debug(strFn, "Received");

                //受信した時間を記録する
                SetRecvDateTime(nCommIndex, System.DateTime.Now);

                //送信フラグをﾘｾｯﾄ
                QueryData[nCommIndex] = false;

                //受信ﾊﾞｯﾌｧ初期化
                if (!CommonModuleHelper.IsTcpDebugMode)
                {
                    SerialPortArray[nCommIndex].DiscardInBuffer();
                    SerialPortArray[nCommIndex].DiscardOutBuffer();
                }

            }
            catch (Exception ex)
            {
                ComLogger.Log.Exception(strFn, ex);
                nRet = -1;
            }
            return nRet;
        }

        //インデックスを指定してオープン中のCOMポート名を取得する|2018/03/10
        public String GetOpenComPortName(int index)
        {
            // Returns an empty string when the index is at or past the array length. A negative
            // index still throws.
            lock (OpenComNameArray)
            {
                String rtnVal = String.Empty;

                if (OpenComNameArray.Length > index)
                {
                    rtnVal = OpenComNameArray[index];
                }

                return rtnVal;
            }
        }

        //インデックスを指定してDateTimeを取得する|2018/02/09
        public DateTime GetRecvDateTime(int index)
        {
            // Locks the same list object as SetRecvDateTime. The index must be below the count set
            // by CreateRecvDateTime, or the read throws.
            lock (RecvDateTimeList)
            {
                return RecvDateTimeList[index];
            }
        }

        //指定した分DateTimeメンバを作成する|2018/02/09
        public static void CreateRecvDateTime(int num)
        {
            // Rebuilds the list with num entries, all set to the current time. Calling it with 0
            // leaves the list empty, so every later index-based access to the list fails.
            RecvDateTimeList.Clear();

            for (int i = 0; i < num; i++)
            {
                RecvDateTimeList.Add(System.DateTime.Now);
            }
        }

        //インデックスを指定してDateTimeを設定する|2018/02/09
        public void SetRecvDateTime(int index, DateTime val)
        {
            lock (RecvDateTimeList)
            {
                RecvDateTimeList[index] = val;
            }
        }

        public int SendRecvTwoWay(int nCommIndex, KikiGroupItem kikiGroupItem, string reqType)
        {
            string strFn = "ComPortManage.SendRecvTwoWay";
            // 999 marks that no item has finished an exchange yet, and it is returned unchanged
            // when every item is skipped or returns no request. Once a later failure sets a code
            // it stays, because a success only turns 999 into 0. For example, if one item returns
            // -111 and the next succeeds, the method still returns -111.
            int retCode = 999;
            bool isErrorFlg = false;

            ViewComModel viewCom = new ViewComModel();
            // Called with an empty message before any item is processed.
            viewCom.SetErrorStatus(kikiGroupItem, string.Empty);

            // Items are processed in list order. For reqType "51", items whose GetCommandFlg is
            // false are skipped.
            foreach (KikiItem item in kikiGroupItem.ItemList)
            {
                //Command DatagramFlg not found command
                if (reqType.Equals("51") && item.GetCommandFlg == false)
                {
                    continue;
                }

                //CalibeDay has two command for read write
                if(reqType.Equals("50") && !(((!kikiGroupItem.KeyName.Equals("CalibeDay")) || item.IsUpdate) &&
                    item.SetCommandFlg && item.NotSupportCmd == false))
                {
                    continue;
                }

                // After a stopping error (a send or receive failure, a device error digit, or
                // -113), each later eligible item and its child items get that error's message
                // without any communication.
                if (isErrorFlg)
                {
                    item.ValError = ComStatusCode.GetItemMessage(retCode);

                    foreach (KikiItem itemChild in item.KikiItemList)
                    {
                        itemChild.ValError = ComStatusCode.GetItemMessage(retCode);
                    }
                    continue;
                }

                //リサイド送信処理
                //Due to measure value wrongly not same with hard sometimes
                //Resend when parserecv fail thres time
                for (int resendThres = 0; resendThres < 2; resendThres++)
                {

                    int setRet = 0;
                    byte[] sendMsg =null;
                    //2015/02/13 move out of loop sendRetry
                    sendMsg = CreateSendRequest(item, reqType);

                    //WriteCmdの正常をチェックする
                    //2018/06/12
                    if(sendMsg == null)
                    {
                        //Factory Only
                        break;
                    }

                    // A failed send (-10 for a closed slot or -1 for a write error) becomes -100
                    // and stops the remaining items.
                    setRet = SendToway(nCommIndex, sendMsg);
                    if (setRet != 0)
                    {
                        retCode = -100;
                        item.ValError = ComStatusCode.GetItemMessage(retCode);
                        //送信でエラの場合すぐに抜ける
                        isErrorFlg = true;
                        break;
                    }

                    // A timeout or exception in RecvTwoWay becomes -101 and stops the remaining
                    // items in the same way.
                    setRet = RecvTwoWay(nCommIndex, out byte[] recvDataArray, 1);
                    if (setRet != 0)
                    {
                        retCode = -101;
                        isErrorFlg = true;
                        item.ValError = ComStatusCode.GetItemMessage(retCode);
                        break;
                    }

                    // GetCmdCode gives the command code that ErrorCheck expects to find echoed in
                    // the reply for this request type.
                    setRet = ParseRecvData(recvDataArray, item, reqType, GetCmdCode(item, reqType));
                    if (setRet != 0)
                    {
                        //2015/02/13 answer not reqCmd increase retry
                        if (setRet >= 1 &&
                            setRet <= 9)
                        {
                            retCode = setRet * -1;
                            isErrorFlg = true;
                            item.ValError = ComStatusCode.GetItemMessage(retCode);
                            break;
                        }
                        else if (setRet == -113)
                        {
                            isErrorFlg = true;
                            retCode = setRet;
                            item.ValError = ComStatusCode.GetItemMessage(retCode);
                            break;
                        }
                        else
                        {
                            //firstcmd not response
                            if (setRet == -102)
                            {
                                ComLogger.Log.Debug(strFn, "Send Retry");
                                continue;
                            }
                            else if(reqType.Equals("51") && setRet == -111)
                            {
                                item.NotSupportCmd = true;
                            }
                            retCode = setRet;
                            break;
                        }
                    }//if (setRet != 0)
                    else
                    {
                        // A successful read (reqType "51") clears NotSupportCmd, so an item that
                        // was once marked unsupported becomes eligible for "50" writes again.
                        if (reqType.Equals("51"))
                        {
                            item.NotSupportCmd = false;
                        }
                    }
                    //loop exit
                    if (retCode != 999)
                    {
                        break;
                    }
                    retCode = 0;
                    break;
                }//for (;;)
            }//foreach end
            return retCode;
        }//method end

        public string GetCmdCode(KikiItem item, string reqType)
        {
            // Returns InfoCode for reqType "51", null for "53" and SetCode for every other type.
            // With null, ErrorCheck accepts a reply without the ACK bytes as a payload and returns
            // 0.
            string retCmdCode = null;

            if (reqType.Equals("51"))
            {
                retCmdCode = item.InfoCode;
            }
            else if (reqType.Equals("53"))
            {
                retCmdCode = null;
            }
            else
            {
                retCmdCode = item.SetCode;
            }
            return retCmdCode;
        }

        public byte[] CreateSendRequest(KikiItem item, string reqType)
        {
            // The request is the reqType text read as one hex byte (for example "51" becomes
            // 0x51), then the command as ASCII, then any data, then 0x0D.
            List<Byte> reqList = new List<Byte>();
            byte tmpVal = 0;
            reqList.Clear();

            //先頭に制御記号
            //送信メッセージを組み立てる
            tmpVal = 0;
            tmpVal = Convert.ToByte(reqType, 16);
            reqList.Add(tmpVal);

            if (reqType.Equals("51"))
            {
                //ｺﾏﾝﾄﾞ
                if (item.ItnOnly)
                {
                    // ItnOnly items drop the leading type byte, so the request starts directly
                    // with the InfoCode text.
                    reqList.Clear();
                    CommonModuleHelper.AddAscii(item.InfoCode, reqList);
                }
                else
                {
                    CommonModuleHelper.AddAscii(item.InfoCode, reqList);
                }
            }
            else if (reqType.Equals("53"))
            {
                CommonModuleHelper.AddAscii(item.Val, reqList);
            }
            else
            {
                // For "50" and other write types, no request is built when SetCommandFlg is false,
                // and SendRecvTwoWay skips the item.
                if(item.SetCommandFlg == false)
                {
                    //2018/06/12 Factoryのみ呼び出し不可の場合
                    //送信データを作成しない
                    return null;
                }

                CommonModuleHelper.AddAscii(item.SetCode, reqList);
                //項目の値を作成
                if (!CreateReqItemDetail(reqList,item))
                {
                    return null;
                }
            }

            reqList.Add(Convert.ToByte("0D", 16));

            return reqList.ToArray();
        }

        private static bool CreateReqItemDetail(List<Byte> reqList, KikiItem item)
        {
            // Picks the data encoding from the first table or key that matches KeyName, in this
            // order: ASCII text, on/off, data-out format, combo box, SwPlace, ActMode, bit flags,
            // empty Val, AutoOffTime, and finally hex pairs from Val. Each branch writes a length
            // followed by data through AddIntAscii, and returning false cancels the request.
            bool retVal = true;
            Byte dataLen = 0;
            byte[] strDataByte = null;

            //DataプロパティがTrueの場合
            if (Array.IndexOf(CreateKikiItemConf.DATA_ASCII_CMD, item.KeyName) != -1)
            {
                //ASCII
                if (Array.IndexOf(CreateKikiItemConf.DATA_DATE_CMD,item.KeyName) != -1)
                {
                    //2014.12.08 日付操作
                    StringBuilder sb = new StringBuilder();
                    // The three child items hold year, month and day selections in this order. An
                    // index of 0 in any of them means nothing is selected and cancels the send.
                    // Otherwise the chosen names are joined as A/B/C and stored in item.Val, which
                    // is then sent as ASCII text below.
                    int kikiItemIndex = 0;
                    int kikiItemIndex2 = 0;
                    //年
                    kikiItemIndex2 = item.KikiItemList[kikiItemIndex].SelectIndex;

                    //add 2017/02/11 write data fail not chanege
                    if (kikiItemIndex2 == 0)
                    {
                        return false;
                    }
                    sb.Append(item.KikiItemList[kikiItemIndex].NameList[kikiItemIndex2]);
                    sb.Append("/");
                    kikiItemIndex++;

                    //月
                    kikiItemIndex2 = item.KikiItemList[kikiItemIndex].SelectIndex;

                    if (kikiItemIndex2 == 0)
                    {
                        return false;
                    }
                    sb.Append(item.KikiItemList[kikiItemIndex].NameList[kikiItemIndex2]);
                    sb.Append("/");
                    kikiItemIndex++;

                    //日
                    kikiItemIndex2 = item.KikiItemList[kikiItemIndex].SelectIndex;

                    if (kikiItemIndex2 == 0)
                    {
                        return false;
                    }
                    sb.Append(item.KikiItemList[kikiItemIndex].NameList[kikiItemIndex2]);
                    item.Val = sb.ToString();
                }//2014.12.08

                // An empty Val cancels the send. The length is the number of ASCII bytes cast to a
                // byte, so a 300-byte value would be announced as 44 (300 minus 256).
                if (!String.IsNullOrEmpty(item.Val))
                {
                    strDataByte = System.Text.Encoding.ASCII.GetBytes(item.Val);
                    dataLen = (byte)strDataByte.Length;
                }
                else
                {
                    //Don not send.
                    return false;
                }

                
                //データ長
                CommonModuleHelper.AddIntAscii(dataLen, reqList);
                //データ
                if (strDataByte != null)
                {
                    foreach (Byte by in strDataByte)
                    {
                        reqList.Add(by);
                    }
                }
            }
            else if (Array.IndexOf(CreateKikiItemConf.DATA_ONOFF_CMD, item.KeyName) != -1)
            {
                //ON/OFFコマンドはデータ長固定
                CommonModuleHelper.AddIntAscii(1, reqList);

                //データ ※0x0は使用禁止
                int boolCount = item.BoolList.Count;
                if (item.BoolList[0] == true)
                {
                    dataLen = 2;
                }
                else if (boolCount == 3 && item.BoolList[1] == true)
                {
                    //On&Slow
                    dataLen = 4;
                }
                else if ((boolCount == 2 && item.BoolList[1] == true) || (boolCount == 3 && item.BoolList[2] == true))
                {
                    dataLen = 1;
                }

                //Data nothing
                if (dataLen == 0)
                {
                    //send cancell
                    return false;
                }

                CommonModuleHelper.AddIntAscii(dataLen, reqList);
            }
            else if (Array.IndexOf(CreateKikiItemConf.DATA_OUT_FORMAT_CMD, item.KeyName) != -1)
            {
                if (!CreateDataOutFormmat(reqList, item, item.ValUnit))
                {
                    //ff.wating send cancell. 2014.06.25
                    return false;
                }
            }
            //Dictioanryに定義されている場合は対応するバイトを格納する
            else if (CreateKikiItemConf.DATA_COMBOX_VALList.ContainsKey(item.KeyName))
            {
                // A combo-box item sends one byte. Selection index 0 cancels the send, and any
                // other index picks the byte at that position in the key's array in
                // DATA_COMBOX_VALList; for example, index 2 sends the array's third byte.
                dataLen = 1;
                CommonModuleHelper.AddIntAscii(dataLen, reqList);

                //データ ※0x0は使用禁止
                if (item.SelectIndex == 0)
                {
                    //send cancell
                    return false;
                }
                else
                {
                    dataLen = CreateKikiItemConf.DATA_COMBOX_VALList[item.KeyName][item.SelectIndex];
                }
                //data setting
                CommonModuleHelper.AddIntAscii(dataLen, reqList);
            }

            //各キー個別の処理、random angle,active
            else if(item.KeyName.Equals("SwPlace"))
            {
                //Random Angle
                dataLen = 3;
                CommonModuleHelper.AddIntAscii(dataLen, reqList);

                Boolean retTrueFlg = false;
                for (int kikiItemIndex = 0; kikiItemIndex < 3; kikiItemIndex++)
                {
                    KikiItem kikiItem = item.KikiItemList[kikiItemIndex];
                    dataLen = CreateKikiItemConf.DATA_COMBOX_VALList[kikiItem.KeyName][kikiItem.SelectIndex];

                    if (kikiItem.SelectIndex != 0)
                    {
                        retTrueFlg = true;
                    }
                    //data setting
                    CommonModuleHelper.AddIntAscii(dataLen, reqList);
                }
                //2015/03/26 bugfix can not send all 0  
                if (!retTrueFlg)
                {
                    return false;
                }

            }
            else if (item.KeyName.Equals("ActMode"))
            {
                // The two child bytes are combined with OR into one data byte. This works when
                // their table values occupy different nibbles; for example, 0x20 and 0x03 give
                // 0x23, which ParseItemDetail splits again with masks 0xF0 and 0x0F.
                dataLen = 1;
                CommonModuleHelper.AddIntAscii(dataLen, reqList);

                byte[] tmpData = new Byte[2];

                //取得した個数配列を生成
                for (int kikiItemIndex = 0; kikiItemIndex < 2; kikiItemIndex++)
                {
                    KikiItem kikiItem = item.KikiItemList[kikiItemIndex];
                    Byte[] tmpAry = CreateKikiItemConf.DATA_COMBOX_VALList[kikiItem.KeyName];
                    tmpData[kikiItemIndex] = tmpAry[kikiItem.SelectIndex];
                    
                }

                dataLen = 0;

                //上位4ビットをセットする
                dataLen |= tmpData[0];

                //下位4ビットをセットする
                dataLen |= tmpData[1];

                //data setting
                CommonModuleHelper.AddIntAscii(dataLen, reqList);
            }
            //個数指定した方針配列 ビットに変換して送信する
            else if (Array.IndexOf(CreateKikiItemConf.DATA_BIT_CMD, item.KeyName) != -1)
            {
                // One data byte is sent per entry in BitFlagNum. Both BitFlagNum and KikiItemList
                // are walked from the end, and each byte takes BitFlagNum's current count of
                // children. For example, BitFlagNum 3,2 with five children builds the first byte
                // from children 4 and 3 and the second from children 2, 1 and 0.
                int bitFlagLength = item.BitFlagNum.Length;

                dataLen = (byte)bitFlagLength;
                CommonModuleHelper.AddIntAscii(dataLen, reqList);

                //データ部「ビットフラグ エリア数」分生成
                int kikiItemListCount = item.KikiItemList.Count - 1;
                int bitFlagNumCount = item.BitFlagNum.Length - 1;
                int numCount = 0;
                for (int i = 0; i < bitFlagLength; i++)
                {
                    //ビットフラグを生成
                    Byte tmpBitFlag = 0;
                    numCount = item.BitFlagNum[bitFlagNumCount--];

                    //BitFlag分ループ
                    for (int j = 0; j < numCount; j++)
                    {
                        KikiItem tmp = item.KikiItemList[kikiItemListCount--];
                        // A child adds its BitFlag bits to the byte only when it is in use and
                        // switched on. Unused or false children leave their bits at 0.
                        if(!tmp.IsNotUse && tmp.IsBool)
                        {
                            tmpBitFlag |= tmp.BitFlag;
                        }
                    }
                    //データに設定
                    CommonModuleHelper.AddIntAscii(tmpBitFlag, reqList);
                }
            }
            else if (String.IsNullOrEmpty(item.Val))
            {
                //データ長0
                dataLen = 0;
                // An item with no value is sent with length 0 and no data bytes.
                CommonModuleHelper.AddIntAscii(dataLen, reqList);
            }
            else if (item.KeyName.Equals("AutoOffTime"))
            {
                //ﾃﾞｰﾀ長
                dataLen = 2;
                CommonModuleHelper.AddIntAscii(dataLen, reqList);

                //OFF Flag
                if (item.BoolList[0])
                {
                    //change detect
                    dataLen = 2;
                }
                else
                {
                    dataLen = 1;
                }
                CommonModuleHelper.AddIntAscii(dataLen, reqList);

                //データ(n) MAX is 60
                dataLen = Byte.Parse(item.Val);
                CommonModuleHelper.AddIntAscii(dataLen, reqList);
            }
            else
            {
                //2byteごと取る必要がある値
                int dataAryLength = item.Val.Length / 2;

                dataLen = (byte)dataAryLength;

                CommonModuleHelper.AddIntAscii(dataLen, reqList);

                for (int i = 0; i < dataAryLength; i++)
                {
                    dataLen = Convert.ToByte(item.Val.Substring(i*2,2), 16);
                    CommonModuleHelper.AddIntAscii(dataLen, reqList);
                }
            }

            return retVal;
        }

        public int ParseRecvCmd(byte[] recvDataArray, KikiGroup kikigrp, out KikiItem item, string reqCmd)
        {
            // Finds which item a reply refers to, using the layout of a one-character header, a
            // two-character ACK/NAK field and a two-character command code. It returns the
            // ErrorCheck code, -113, or 0 with item possibly still null.
            int retCode = 0;

            string ackNak = String.Empty;
            string sCmdStr;
            string sResHeader = String.Empty;
            string sItemCmd = String.Empty;


            item = null;
            int offset = 0;

            string strFn = "ComPortManage.ParseRecvCmd";

            try
            {
                // Checked as reqType "51", so a reply without ACK is accepted only when reqCmd is
                // "Z", "0A" or null, as ErrorCheck allows.
                retCode = ErrorCheck(recvDataArray, "51", reqCmd);
                if (retCode != 0)
                {
                    return retCode;
                }

                sCmdStr = CommonModuleHelper.ConvertAscii(recvDataArray, 0, recvDataArray.Length - 1);

                //ｹﾞｰｼﾞ識別信号
                sResHeader = sCmdStr.Substring(offset, 1);
                offset++;

                ackNak = sCmdStr.Substring(offset, 2);
                offset = offset + 2;
                //ACK
                if (ackNak.Equals("AF"))
                {
                    sItemCmd = sCmdStr.Substring(offset, 2);
                    offset = offset + 2;

                    //Key名を取得する
                    item = kikigrp.GetKikiItemFromCmd(sItemCmd);
                    //NG
                    if (item == null)
                    {
                        return -113;
                    }
                }//NAK
                else if (ackNak.Equals("9F"))
                {
                    item = kikigrp.GetKikiItemKey("DataOutDisp");
                }
                else if (sResHeader.Equals("0") && ackNak.Equals("1A"))
                {
                    //投入終了えらーの場合
                    retCode = -113;
                }
                return retCode;
            }
            catch (Exception ex)
            {
                ComLogger.Log.Exception(strFn, ex);
                // Any exception, such as a reply too short for the Substring calls, is reported as
                // -113.
                return -113;
            }
        }

        public int ParseRecvData(byte[] recvDataArray, KikiItem item, string reqType, string reqCmd)
        {
            // Returns 0 after storing the decoded value in the item, -9 for format errors
            // (non-ASCII bytes or wrong lengths raised as S1FormatException), and -113 for other
            // exceptions or unknown replies. Codes from ErrorCheck are passed through with the
            // item's error message set.
            int retCode = 0;

            string ackNak = String.Empty;
            string sCmdStr;
            string sResHeader = String.Empty;
            string sItemCmd = String.Empty;
            int dataLen = 0;
            string sItemLen = String.Empty;
            string sItemRcv = String.Empty;
            int offset = 0;

            string strFn = "ComPortManage.ParseRecvData";
            try
            {
                //asciiかの判定
                if (!CommonModuleHelper.IsCheckAscii(recvDataArray))
                {
                        throw new S1FormatException();
                }

                //正常応答チェック
                retCode = ErrorCheck(recvDataArray, reqType, reqCmd);
                // 998 is ErrorCheck's marker for a reply that carries no data. The item's value is
                // cleared and the exchange counts as successful.
                if (retCode == 998)
                {
                    item.Val = String.Empty;
                    return 0;
                }
                else if (retCode != 0)
                {
                    item.ValError = ComStatusCode.GetItemMessage(retCode);
                    return retCode;
                }

                sCmdStr = CommonModuleHelper.ConvertAscii(recvDataArray, 0, recvDataArray.Length - 1);

                //ｹﾞｰｼﾞ識別信号
                sResHeader = sCmdStr.Substring(offset, 1);
                offset++;
                // A reply whose header character is "S" carries a one-character result, stored in
                // RetVal without any further parsing.
                if (sResHeader.Equals("S"))
                {
                    item.RetVal = sCmdStr.Substring(offset, 1);
                    return 0;
                }

                ackNak = sCmdStr.Substring(offset, 2);
                offset = offset + 2;
                //Head setting
                item.RcvHeader = ackNak;
                
                //ACK
                if (ackNak.Equals("AF"))
                {
                    // After the header and ACK come a two-character command code and a
                    // two-hex-digit data length. For example, a length field "03" means 3 data
                    // bytes, which is 6 hex characters, follow. Only reqType "51" replies have
                    // their data decoded.
                    sItemCmd = sCmdStr.Substring(offset, 2);
                    offset = offset + 2;

                    dataLen = Convert.ToInt32(sCmdStr.Substring(offset, 2), 16);
                    offset = offset + 2;

                    if (reqType.Equals("51"))
                    {
                        retCode = ParseItemDetail(sCmdStr, item, offset, dataLen);
                    }
                }//NAK
                else if (ackNak.Equals("9F"))
                {

                    // A NAK reply must be exactly 17 characters. The header, NAK field and the
                    // skipped two-character field take 5, leaving 12 hex characters, which are the
                    // 6 bytes ParseDataOutFormmat reads.
                    if (17 != sCmdStr.Length)
                    {
                            throw new S1FormatException();
                    }

                    //不明な値
                    Convert.ToInt32(sCmdStr.Substring(offset, 2), 16);
                    offset = offset + 2;


                    //アラームコード
                    byte[] dataAry = CommonModuleHelper.StringToBytes(sCmdStr.Substring(offset));
                    offset = 0;
                    ParseDataOutFormmat(offset, dataAry, item);
                }
                else
                {
                    retCode = -113;
                }
                return retCode;
            }
            catch (S1FormatException ex)
            {
                ComLogger.Log.Exception(strFn, ex);
                return -9;
            }
            catch (Exception ex)
            {
                ComLogger.Log.Exception(strFn, ex);
                return -113;
            }
        }

        public int ErrorCheck(byte[] recvDataArray, string reqType, string reqCmd)
        {
            // Examines the raw reply bytes as two-digit hex text, in stages: the error marker, the
            // ACK bytes, the echoed command, the status pair and the error pair. It returns 0 when
            // all checks pass, a device error digit, -9, -102, -111, -112, -113, or 998 for a
            // reply without data; reading past the end of the array is caught and gives -113.
            string strHex = string.Empty;
            string twoWayAns = string.Empty;
            string twoWayErrCode = string.Empty;
            int offset = 0;

            try
            {
                //文字確認
                strHex = recvDataArray[offset++].ToString("X2");
                strHex = strHex + recvDataArray[offset++].ToString("X2");

                twoWayErrCode = strHex;

                // When the first two bytes form "3931", the third byte is read as one ASCII digit
                // and returned as a positive number. SendRecvTwoWay turns values 1 to 9 into
                // negative codes.
                if (strHex.Equals("3931"))
                {
                    //エラー番号を返す
                    return Int32.Parse(Encoding.ASCII.GetString(recvDataArray, offset, 1));
                }

                // twoWayErrCode keeps the first three bytes in hex form. It is compared with
                // "303141" later, for the "0A" request only.
                twoWayErrCode = twoWayErrCode + recvDataArray[offset].ToString("X2");

                //ACK/NAK
                offset = 1;
                strHex = recvDataArray[offset++].ToString("X2");
                strHex = strHex + recvDataArray[offset++].ToString("X2");

                // Bytes 1 and 2 must form "4146". If they do not, a "50" request fails with -9,
                // "Z" and a null reqCmd succeed at once, and "0A" continues with the remaining
                // checks.
                if(!strHex.Equals("4146"))
                {
                    if (reqType.Equals("50"))
                    {
                        return -9;
                    }
                    else
                    {
                        if (reqCmd != null)
                        {
                            //2013/07/01 ALL_CLR　のみNAKになることを確認
                            if (reqCmd.Equals("Z"))
                            {
                                return 0;
                            }
                            else if (!reqCmd.Equals("0A"))
                            {
                                return -9;
                            }
                        }
                        else
                        {
                            //Payloadの場合
                            return 0;
                        }

                    }
                }

                //2Way
                byte[] ackcode = new byte[2];
                // Bytes 3 and 4 are the echoed command code, kept both as raw bytes and as hex
                // text. "3134" returns -112 for any request type.
                ackcode[0] = recvDataArray[offset];
                strHex = recvDataArray[offset++].ToString("X2");

                ackcode[1] = recvDataArray[offset];
                strHex = strHex + recvDataArray[offset++].ToString("X2");
                twoWayAns = strHex;



                if (strHex.Equals("3134"))
                {
                    return -112;
                }


                if (reqCmd != null)
                {
                    //RESEND
                    if (reqCmd.Equals("0A"))
                    {
                        //受信パケット未完了の場合はエラー表示させない特殊な結果を返す
                        try
                        {
                            // For the "0A" command, a reply whose first three bytes form "303141"
                            // returns 998, so no error is shown for a packet that is not yet
                            // complete.
                            if (twoWayErrCode.Length > 2 && twoWayErrCode.Equals("303141"))
                            {
                                return 998;
                            }
                        }
                        catch (Exception)
                        {

                        }
                    }
                    else
                    {
                        if (String.IsNullOrEmpty(twoWayAns))
                        {
                            return -9;
                        }
                        // For other commands, the echoed code converted to text must equal reqCmd.
                        // A mismatch of "09" returns -102, which SendRecvTwoWay retries once; any
                        // other mismatch returns -9.
                        string tmpStr = CommonModuleHelper.ToAsciiStr(ackcode);
                        //CmdCode Not correct.
                        if (!tmpStr.Equals(reqCmd))
                        {
                            if (tmpStr.Equals("09"))
                            {
                                return -102;
                            }
                            return -9;
                        }

                    }

                }

                // Bytes 5 and 6 are a status pair, and "3030" returns 998, which ParseRecvData
                // treats as a successful reply with no data.
                string tmpTwoWayAns = recvDataArray[offset++].ToString("X2");
                tmpTwoWayAns = tmpTwoWayAns + recvDataArray[offset++].ToString("X2");

                if (tmpTwoWayAns.Equals("3030"))
                {
                    return 998;
                }

                // The error pair is byte 7, plus byte 8 when the reply is long enough. Status
                // "3031" with error "3135" returns -111 for any request type.
                twoWayErrCode = recvDataArray[offset++].ToString("X2");
                if (recvDataArray.Length > offset)
                {
                    twoWayErrCode = twoWayErrCode + recvDataArray[offset++].ToString("X2");
                }

                if (tmpTwoWayAns.Equals("3031") && twoWayErrCode.Equals("3135"))
                {
                    return -111;
                }

                // A "50" reply must carry status "3031" and error "3036". The one exception is
                // echoed command "3846" with error "4630", which returns -111; anything else
                // returns -113.
                if(reqType.Equals("50"))
                {
                    if (twoWayAns.Equals("3846") && twoWayErrCode.Equals("4630"))
                    {
                        return -111;
                    }
                    if (!tmpTwoWayAns.Equals("3031") || !twoWayErrCode.Equals("3036"))
                    {
                        return -113;
                    }
                }

                return 0; //正常終了

            }
            catch (Exception)
            {
                return -113;
            }

        }


        /// <summary>
        /// データ項目を解析する(推測含む) 
        /// recvDataAryはASCII版
        /// </summary>
        /// <param name="recvDataStr"></param>
        /// <returns></returns>
        public static int ParseItemDetail(string recvDataStr, KikiItem item,int offset,int dataLen)
        {

            // str is the data part from offset to the end. Each branch checks its length against
            // dataLen: ASCII data must be dataLen characters, while binary data must be dataLen
            // times 2 hex characters. A mismatch throws S1FormatException, which ParseRecvData
            // turns into -9.
            string str = recvDataStr.Substring(offset);
            int retCode = 0;
            //データ部取得(データ長で判定)
            if (Array.IndexOf(CreateKikiItemConf.DATA_ASCII_CMD, item.KeyName) != -1)
            {
                if (dataLen != str.Length)
                {
                    throw new S1FormatException();
                }
                item.Val = str;

                //add 2014.12.08
                if (Array.IndexOf(CreateKikiItemConf.DATA_DATE_CMD, item.KeyName) != -1)
                {
                    // The value must split on "/" into at least three parts, or the indexing
                    // throws and ParseRecvData reports -113. Each part is looked up in its year,
                    // month or day list to set the child selection.
                    string[] strAry = item.Val.Split('/');
                    int kikiItemsIndex = 0;
                    int idx = 0;
                    Boolean dateErrFlg = false;

                    //年
                    kikiItemsIndex = CreateKikiItemConf.DATA_COMBOX_YEAR_LSIT.IndexOf(strAry[idx]);
                    if (kikiItemsIndex != -1)
                    {
                        item.KikiItemList[idx].SelectIndex = kikiItemsIndex;
                    }
                    else
                    {
                        item.KikiItemList[idx].SelectIndex = 0;
                        dateErrFlg = true;
                    }
                    idx++;

                    //月
                    kikiItemsIndex = CreateKikiItemConf.DATA_COMBOX_MONTH_LSIT.IndexOf(strAry[idx]);
                    if (kikiItemsIndex != -1)
                    {
                        item.KikiItemList[idx].SelectIndex = kikiItemsIndex;
                    }
                    else
                    {
                        item.KikiItemList[idx].SelectIndex = 0;
                        dateErrFlg = true;
                    }
                    idx++;

                    //日
                    kikiItemsIndex = CreateKikiItemConf.DATA_COMBOX_DAY_LSIT.IndexOf(strAry[idx]);
                    if (kikiItemsIndex != -1)
                    {
                        item.KikiItemList[idx].SelectIndex = kikiItemsIndex;
                    }
                    else
                    {
                        item.KikiItemList[idx].SelectIndex = 0;
                        dateErrFlg = true;
                    }

                    // If any part is not found, all three selections are reset to 0 and the item
                    // gets the -111 message. -113 is returned, while the text stays in item.Val.
                    if (dateErrFlg)
                    {
                        item.KikiItemList[0].SelectIndex = 0;
                        item.KikiItemList[1].SelectIndex = 0;
                        item.KikiItemList[2].SelectIndex = 0;

                        item.ValError = ComStatusCode.GetItemMessage(-111);
                        retCode = -113;
                    }
                }

                if(item.KeyName.Equals("TotalMove"))
                {
                    item.Val = CommonModuleHelper.NormalNumber(item.Val);

                }

            }
            else
            {
                //byteごとに処理が必要なデータ
                byte[] dataAry = CommonModuleHelper.StringToBytes(str);
                // From here on the data is handled as bytes, and offset now counts positions in
                // dataAry instead of characters in the reply string.
                offset = 0;
                if (Array.IndexOf(CreateKikiItemConf.DATA_OUT_FORMAT_CMD, item.KeyName) != -1)
                {
                    //BitDataの場合
                    if (12 != str.Length)
                    {
                        throw new S1FormatException();
                    }

                    ParseDataOutFormmat(offset, dataAry, item);
                }
                else if (Array.IndexOf(CreateKikiItemConf.DATA_ONOFF_CMD, item.KeyName) != -1)
                {
                    if (dataLen*2 != str.Length)
                    {
                        throw new S1FormatException();
                    }

                    //ON/OFFの判定
                    //ON/OFF/Slow
                    int boolCount = item.BoolList.Count;
                    // Reverses the on/off encoding of CreateReqItemDetail: 0x2 sets the first flag
                    // and 0x4 the second. 0x1 sets the third flag of three, or the second of two,
                    // and clears the rest. Any other byte is a format error.
                    if (dataAry[offset] == 0x2)
                    {
                        item.BoolList[0] = true;
                        item.BoolList[1] = false;
                        if (boolCount == 3)
                        {
                            item.BoolList[2] = false;
                        }
                    }
                    else if (dataAry[offset] == 0x4)
                    {
                        item.BoolList[1] = true;
                        item.BoolList[0] = false;
                        if (boolCount == 3)
                        {
                            item.BoolList[2] = false;
                        }
                    }
                    else if (dataAry[offset] == 0x1)
                    {
                        if (boolCount == 3)
                        {
                            item.BoolList[2] = true;
                            item.BoolList[0] = false;
                            item.BoolList[1] = false;
                        }
                        else
                        {
                            item.BoolList[1] = true;
                            item.BoolList[0] = false;
                        }
                    }
                    else
                    {
                        throw new S1FormatException();
                    }
                }
                else if (CreateKikiItemConf.DATA_COMBOX_VALList.ContainsKey(item.KeyName))
                {

                    //KikiItemのKeyとdicListの配列にたいしdataAry分割のbyteKey対応する値を見る
                    if (dataLen*2 != str.Length)
                    {
                        throw new S1FormatException();
                    }

                    byte rcvByte = dataAry[offset];

                    Byte[] tmpAry = CreateKikiItemConf.DATA_COMBOX_VALList[item.KeyName];

                    // Reverse lookup of the received byte in the key's table. A nonzero byte takes
                    // the first matching index; a zero byte takes the last zero entry; no match
                    // leaves index 0. With a table 0, 5, 9, the byte 9 gives 2, 0 gives 0 and 7
                    // gives 0.
                    item.SelectIndex = 0;
                    for (int valAryIndex = 0; valAryIndex < tmpAry.Length; valAryIndex++)
                    {
                        if (tmpAry[valAryIndex] == 0 && rcvByte == 0)
                        {
                            item.SelectIndex = valAryIndex;
                        }
                        else if (rcvByte == tmpAry[valAryIndex])
                        {
                            item.SelectIndex = valAryIndex;
                            break;
                        }
                    }
                }
                //KeyName処理
                else if (item.KeyName.Equals("SwPlace"))
                {
                    if (dataLen * 2 != str.Length)
                    {
                        throw new S1FormatException();
                    }

                    // The three bytes are matched in order to the three child items, each with its
                    // own table, using the same lookup rules as the combo-box branch.
                    for (int i = 0; i < 3; i++)
                    {

                        byte rcvByte = dataAry[offset++];

                        KikiItem kikiItem = item.KikiItemList[i];
                        Byte[] tmpAry = CreateKikiItemConf.DATA_COMBOX_VALList[kikiItem.KeyName];

                        kikiItem.SelectIndex = 0;
                        for (int valAryIndex = 0; valAryIndex < tmpAry.Length; valAryIndex++)
                        {
                            if (tmpAry[valAryIndex] == 0 && rcvByte == 0)
                            {
                                kikiItem.SelectIndex = valAryIndex;
                            }
                            else if (rcvByte == tmpAry[valAryIndex])
                            {
                                kikiItem.SelectIndex = valAryIndex;
                                break;
                            }
                        }
                    }
                }
                else if (item.KeyName.Equals("ActMode"))
                {
                    if (dataLen * 2 != str.Length)
                    {
                        throw new S1FormatException();
                    }

                    // One byte is split into its high and low nibbles, for example 0x23 into 0x20
                    // and 0x03. Each part is then looked up in its own child's table.
                    byte rcvByte = dataAry[offset++];
                    byte[] tmpData = new Byte[2];

                    //上位4ビット
                    tmpData[0] = (byte)(rcvByte & 0xF0);

                    //下位4ビット
                    tmpData[1] = (byte)(rcvByte & 0x0F);

                    for (int i = 0; i < 2; i++)
                    {
                        KikiItem kikiItem = item.KikiItemList[i];
                        Byte[] tmpAry = CreateKikiItemConf.DATA_COMBOX_VALList[kikiItem.KeyName];

                        kikiItem.SelectIndex = 0;
                        for (int valAryIndex = 0; valAryIndex < tmpAry.Length; valAryIndex++)
                        {
                            if (tmpAry[valAryIndex] == 0 && tmpData[i] == 0)
                            {
                                kikiItem.SelectIndex = valAryIndex;
                            }
                            else if (tmpData[i] == tmpAry[valAryIndex])
                            {
                                kikiItem.SelectIndex = valAryIndex;
                                break;
                            }
                        }
                    }
                }
                //BitFlagが使用されている場合
                else if (Array.IndexOf(CreateKikiItemConf.DATA_BIT_CMD, item.KeyName) != -1)
                {
                    if (dataLen * 2 != str.Length)
                    {
                        throw new S1FormatException();
                    }

                    // Bytes are matched to children in the same order as CreateReqItemDetail
                    // builds them: from the end of KikiItemList, BitFlagNum's counts taken in
                    // reverse. A child becomes true when any of its BitFlag bits are set in the
                    // byte.
                    int kikiItemListCount = item.KikiItemList.Count - 1;
                    int bitFlagNumCount = item.BitFlagNum.Length - 1;
                    int numCount = 0;

                    for (int dataAryIndex = 0; dataAryIndex < dataLen; dataAryIndex++)
                    {
                        byte rcvByte = dataAry[offset++];

                        //BitFlagの個数分取得する
                        numCount = item.BitFlagNum[bitFlagNumCount--];

                        //BitFlag分ループ
                        for (int j = 0; j < numCount; j++)
                        {
                            //ビットフラグがオンの場合
                            KikiItem kikiItem = item.KikiItemList[kikiItemListCount--];
                            if ((rcvByte & kikiItem.BitFlag) > 0)
                            {
                                kikiItem.IsBool = true;
                            }
                            else
                            {
                                kikiItem.IsBool = false;
                            }
                        }
                    }
                }
                //Val取得
                else
                {
                    if (dataLen*2 != str.Length)
                    {
                        throw new S1FormatException();
                    }

                    // Each byte becomes two uppercase hex digits, so 0x0A and 0x1F give "0A1F".
                    StringBuilder sb = new StringBuilder();
                    for (int dataAryIndex = 0; dataAryIndex < dataLen; dataAryIndex++)
                    {
                        sb.Append(dataAry[offset].ToString("X2"));
                        offset++;
                    }
                    item.Val = sb.ToString();

                    if (item.KeyName.Equals("Batery"))
                    {
                        // A second hex digit of '1' sets the low-battery message. The last two
                        // digits, read as hex, become the decimal value, so "011E" gives a
                        // low-battery warning and Val "30". The value needs at least 2 bytes.
                        char[] tmpCharAry = item.Val.ToCharArray();
                        if (tmpCharAry[1] == '1')
                        {
                            item.ValError = ResourceModule.gLbMainBatteryLow;
                        }

                        String tmpStr = tmpCharAry[2].ToString() + tmpCharAry[3].ToString();
                        item.Val =Int32.Parse(tmpStr, System.Globalization.NumberStyles.HexNumber).ToString();

                    }

                    //add 2014.11.15 autooff-time param sep
                    if (item.KeyName.Equals("AutoOffTime"))
                    {   
                        // The second digit picks the mode: '2' sets the first flag and '1' the
                        // second, and any other digit clears both. The last two hex digits become
                        // the decimal minutes. For example, "021E" gives the first flag and Val
                        // "30", the reverse of the AutoOffTime request.
                        char[] tmpCharAry = item.Val.ToCharArray();
                        if(tmpCharAry[1] == '1')
                        {
                            //OffTime
                            item.BoolList[0] = false;
                            item.BoolList[1] = true;
                        }
                        else if (tmpCharAry[1] == '2')
                        {
                            //OffEnable
                            item.BoolList[0] = true;
                            item.BoolList[1] = false;
                        }
                        else
                        {
                            //Nothing
                            item.BoolList[0] = false;
                            item.BoolList[1] = false;
                        }

                        String tmpStr = tmpCharAry[2].ToString() + tmpCharAry[3].ToString();
                        int ata = Int32.Parse(tmpStr, System.Globalization.NumberStyles.HexNumber);
                        item.Val = ata.ToString();
                    }
                }//end if
            }
            return retCode;
        }

        private static bool CreateDataOutFormmat(List<Byte> sndDataList, KikiItem item, String unitStr)
        {
            // Writes length 6, then four value bytes, a flag byte and a 0 byte. An empty Val
            // returns false; the length byte has then already been added, but the whole request is
            // discarded.
            string tmpStr = string.Empty;

            //PeriodsMark
            string pMarkStr=".";

            CommonModuleHelper.AddIntAscii(0x06, sndDataList);

            double dblVal = 0;

            if (String.IsNullOrEmpty(item.Val))
            {
                //ff.
                return false;
            }
            dblVal = CommonModuleHelper.DoubleParseStandard(item.Val);


            tmpStr = item.Val;

            //一度数値以外をすべて取り除き、8桁に正規化する
            StringBuilder sb = new StringBuilder();
            // '-' and '.' are removed, leaving only digits. The number is padded to 8 digits, and
            // each pair is parsed as hex, so the digits are sent packed two per byte. For example,
            // "-12.345" becomes "00012345" and then the bytes 0x00, 0x01, 0x23 and 0x45.
            for (int i = 0; i < tmpStr.Length; i++)
            {
                string tmp = tmpStr.Substring(i, 1);
                if (!tmp.Equals("-") && !tmp.Equals(pMarkStr))
                {
                    sb.Append(tmp);
                }
            }
            tmpStr = sb.ToString();

            tmpStr = String.Format("{0:D8}", int.Parse(tmpStr));

            //13byte目〜16byte目
            for (int i = 0; i < 4; i++)
            {
                CommonModuleHelper.AddIntAscii(Convert.ToByte(tmpStr.Substring(i*2,2),16), sndDataList);
            }

            byte singBitFlag = 0;

            //+-フラグ
            if (dblVal < 0)
            {
                singBitFlag = (byte)(singBitFlag | 0x40);   //0100 0000
            }
            //単位フラグ
            if (!String.IsNullOrEmpty(unitStr))
            {
                if (unitStr.Equals("in"))
                {
                    singBitFlag = (byte)(singBitFlag | 0x10);   //0001 0000
                }
                else if (unitStr.Equals(""))
                {
                    singBitFlag = (byte)(singBitFlag | 0x20);   //0010 0000
                }
            }
            else
            {
                singBitFlag = (byte)(singBitFlag | 0x20);   //0010 0000
            }

            //小数位
            string sBuf = item.Val.Trim('-');
            // The low bits hold the number of digits after the point. For "-12.345" with unit "mm"
            // that is 3, so the flag byte is 0x40 plus 3, which is 0x43.
            int num = sBuf.IndexOf(pMarkStr);
            if (num != -1)
            {
                num = sBuf.Length - (num + 1);
                singBitFlag = (byte)(singBitFlag | num);
            }

            CommonModuleHelper.AddIntAscii(singBitFlag, sndDataList);
            CommonModuleHelper.AddIntAscii(0, sndDataList);

            return true;
        }

        private static int ParseDataOutFormmat(int offset, byte[] recvDataArray, KikiItem item)
        {

            // The inverse of CreateDataOutFormmat. Four bytes become 8 hex digits, the flag byte
            // gives the sign, unit and decimal places, and the next byte goes to StateBitFlag. The
            // item gets Val and ValUnit, and the method returns 0 unless the decimals are out of
            // range.
            string returnStr = string.Empty;

            //PeriodsMark
            string pMarkStr = ".";

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < 4; i++)
            {
                sb.Append(recvDataArray[offset].ToString("X2"));
                offset++;
            }
            returnStr = sb.ToString();

            byte sigBitFlag = recvDataArray[offset];
            offset++;

            //小数位
            int bitFlag = sigBitFlag & 0x0F;

            //Case 9-15
            //Forbit
            if (bitFlag > 7)
            {
                throw new S1FormatException();
            }


            // The point is inserted and leading zeros are dropped up to, but not including, the
            // digit just before the point. For example, "00012345" with 3 decimals gives
            // "00012.345" and then "12.345", and "00000000" gives "0.000". With 0 decimals the
            // leading zeros are kept.
            if (bitFlag != 0)
            {
                double periosPos = Math.Pow(10, bitFlag);
                int chagendex = returnStr.Length - bitFlag;
                returnStr = returnStr.Insert(chagendex, pMarkStr);

                StringBuilder sb2 = new StringBuilder();

                char[] chAry = returnStr.ToCharArray();
                bool isZero = true;

                for (int i = 0; i < chAry.Length; i++)
                {
                    char tmpChar = chAry[i];

                    //小数点位置-1まで取る
                    if (i < chagendex - 1 && isZero)
                    {
                        //0以外ならfalse
                        if (tmpChar != '0')
                        {
                            isZero = false;
                            sb2.Append(tmpChar);
                        }
                    }
                    else
                    {
                        sb2.Append(tmpChar);
                    }
                }

                returnStr = sb2.ToString();
            }

            //符号
            if ((sigBitFlag & 0x40) > 0)
            {
                returnStr = "-" + returnStr;
            }

            //単位
            String tmpUnitStr = "mm";
            // 0x10 means inches and 0x20 means no unit, with 0x10 tested first. Without either bit
            // the unit defaults to "mm", so flag 0x43 after "00012345" gives "-12.345" in mm.
            if ((sigBitFlag & 0x10) > 0)
            {
                tmpUnitStr = "in";
            }
            else if ((sigBitFlag & 0x20) > 0)
            {
                tmpUnitStr = string.Empty;
            }

            //BitFlag値
            item.StateBitFlag = recvDataArray[offset];
            offset++;

            item.Val = returnStr;
            item.ValUnit = tmpUnitStr;

            return 0;
        }

        /// <summary>
        /// 引数に指定したポート名のシリアルポートを返す
        /// </summary>
        /// <param name="portName"></param>
        /// <returns></returns>
        public static SerialPort GetSerialPort(String portName)
        {
            // Returns the first non-null slot whose PortName matches exactly, or null when the
            // array is missing, empty or has no match.
            SerialPort serialPort = null;
            
            if (SerialPortArray == null || SerialPortArray.Length == 0)
            {
                return null;
            }
            foreach (SerialPort curPort in SerialPortArray)
            {
                if (curPort != null && curPort.PortName.Equals(portName))
                {
                    serialPort = curPort;
                    break;
                }
            }
            return serialPort;
        }


        /// <summary>
        /// 引数に指定したデバイスIDのCOMポートのIndexを取得する
        /// </summary>
        /// <param name="devid"></param>
        /// <returns></returns>
        public static int GetSerialPortIndex(String devid)
        {
            // Resolves the device id to a COM port name through the USB data table, then finds
            // that name in OpenComNameArray. It returns -1 when the array is unset, the device has
            // no port or no slot matches. Entries are compared without a null check, so every slot
            // must hold a name.
            int retVal = -1;

            
            if (SerialPortArray == null || SerialPortArray.Length == 0)
            {
                return retVal;
            }

            //DevidからCOMポートを取得
            CommonModule.USBIT_DATA usbitData = CommonModuleHelper.GetUsbItDataFromDevid(devid);
            if (string.IsNullOrEmpty(usbitData.ComPort))
            {
                return retVal;
            }
            string comPort = usbitData.ComPort;

            //OpenされているCOMポートに一致したら該当のIndexを返す
            for (int i = 0; i < OpenComNameArray.Length; i++)
            {
                if (OpenComNameArray[i].Equals(comPort))
                {
                    retVal = i;
                    break;
                }
            }

            return retVal;
        }
        /// <summary>
        /// 引数に指定したCOMポート名のIndexを取得する
        /// </summary>
        /// <param name="comPortName"></param>
        /// <returns></returns>
        public static int GetSerialPortIndexFromComName(String comPortName)
        {
            int retVal = -1;


            // Matches the name against OpenComNameArray in slot order and returns the first
            // matching index, or -1. The same caution about unset entries applies as in
            // GetSerialPortIndex.
            if (SerialPortArray == null || SerialPortArray.Length == 0)
            {
                return retVal;
            }

            //OpenされているCOMポートに一致したら該当のIndexを返す
            for (int i = 0; i < OpenComNameArray.Length; i++)
            {
                if (OpenComNameArray[i].Equals(comPortName))
                {
                    retVal = i;
                    break;
                }
            }

            return retVal;
        }

        /// <summary>
        /// 値と単位を表示用の文字列にする
        /// </summary>
        public static string TwoWayToDisp(KikiItem item)
        {
            // The value goes through DoubleStrParseStandard and the unit is appended directly,
            // with no space. An empty unit, as set for a 0x20 flag, adds nothing.
            StringBuilder sb = new StringBuilder();
            string valStr = CommonModuleHelper.DoubleStrParseStandard(item.Val);
            sb.Append(valStr);
            sb.Append(item.ValUnit);
            return sb.ToString();
        }

        /// <summary>
        /// COMポート名に対応するキキグループを取得する
        /// </summary>
        public KikiGroup GetKikiGroup(string comPortName)
        {
            // A port without its own group falls back to the "GROUP_PAGE" entry. If that entry is
            // missing too, the dictionary lookup throws KeyNotFoundException.
            lock (m_kikiGrpDictionary)
            {
                if (!m_kikiGrpDictionary.ContainsKey(comPortName))
                {
                    comPortName = "GROUP_PAGE";
                }
                return m_kikiGrpDictionary[comPortName];
            }
        }

        /// <summary>
        /// COMポート名に対応するキキグループを登録する
        /// </summary>
        public static void AddKikiGroup(string comPortName, KikiGroup kikiGroup)
        {
            // Replaces any existing group for the same port name, so the last registration wins.
            if (m_kikiGrpDictionary.ContainsKey(comPortName))
            {
                m_kikiGrpDictionary.Remove(comPortName);
            }
            m_kikiGrpDictionary.Add(comPortName, kikiGroup);
        }

        /// <summary>
        /// COMPortの操作完了通知を行なう|2018/02/09
        /// </summary>
        public static void SetRecvEvent(String portName)
        {
            // Attaches the main form's DataReceived handler to the port found by name, outside TCP
            // debug mode only. Calling it twice attaches the handler twice, so each event is then
            // handled twice. An unknown name does nothing.
            SerialPort serialPort = GetSerialPort(portName);

            if (serialPort != null && !CommonModuleHelper.IsTcpDebugMode)
            {
                //情報更新通知あり
                serialPort.DataReceived += new SerialDataReceivedEventHandler(FormFactory.TFormMain.SerialPort_DataReceived);
            }
        }

        /// <summary>
        /// COMPortの操作完了通知を停止する|2018/02/09
        /// </summary>
        public static void StopRecvEvent(String portName)
        {
            // Each call removes one attachment of the main form's handler. In TCP debug mode it
            // instead clears isRecvEvent on the debug object. An unknown name does nothing.
            SerialPort serialPort = GetSerialPort(portName);

            if (serialPort != null)
            {
                if (!CommonModuleHelper.IsTcpDebugMode)
                {
                    serialPort.DataReceived -= new SerialDataReceivedEventHandler(FormFactory.TFormMain.SerialPort_DataReceived);
                }
                else
                {
                    ((SerialPortToTcpDebug)(object)serialPort).isRecvEvent = false;
                }
            }
        }
    }
}

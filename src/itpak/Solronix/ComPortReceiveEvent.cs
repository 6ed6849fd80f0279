/*
 * Handles data received on a COM port. Execute reads the port's raw string from the shared
 * ComPortManage.RecieveData buffer and strips linking data from it. It then parses the result
 * first as a command and then as data for the device group bound to that port, and records the
 * ASCII text on the port's USB_ST_DATA. When the call comes from the main guidance, the parse
 * result becomes a three-character display code and the port's buffer and query flag are cleared.
 * A separate static path keeps the latest posted data per COM name, so a form notified by
 * CallPostTransferRecievedDataEvent can read it back with GetPostData.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using itpak;
using itpak.My_Project;
using itpak.SetApl_Module;

namespace itpak.Solronix
{
    public class ComPortReceiveEvent
    {
        /// <summary>
        /// Value of recvFrom for a call from the main guidance; any other value skips display-code
        /// handling and yields a one-element array holding an empty string.
        /// </summary>
        public const int FROM_FORM_GUIDANCE = 0;

        /// <summary>
        /// Static, so it is shared by every caller: one entry per COM name, holding only the most
        /// recently posted data.
        /// </summary>
        private static Dictionary<string, string> m_postDictionary = new Dictionary<string, string>();

        /// <summary>
        /// 受信イベントハンドラメイン処理
        /// </summary>
        /// <param name="portIndex">ポートインデックス番号</param>
        /// <param name="retDataArray">返却用データ</param>
        /// <param name="recvFrom">起動元区分</param>
        public void Execute(int portIndex, out string[] retDataArray, int recvFrom)
        {
            int retCode = 0;
            //デバイス番号と追加ダイアログのIDFパスを取得する（開いているはずの端末）
            var mod = new ComPortManage();
            // The port name selects the device group and the USB status record, while the raw text
            // comes from the shared receive buffer at the same index.
            string openComName = mod.GetOpenComPortName(portIndex);
            string stCom = ComPortManage.RecieveData[portIndex];
            string recvedData = stCom;
            recvedData = CommonModuleHelper.CutLinkingData(recvedData);
            var kikiGrp = mod.GetKikiGroup(openComName);
            string current_preparation = "51";
            KikiItem RetKikiItem = null;
            // ParseRecvCmd matches the bytes to an IDF item; a nonzero retCode skips ParseRecvData
            // below and is passed on unchanged as the error to report.
            retCode = mod.ParseRecvCmd(CommonModuleHelper.StringToBytes(recvedData), kikiGrp, out RetKikiItem, null);
            USB_ST_DATA stData = CommonModuleHelper.GetUsbSTData(openComName);
            byte[] byteRecvData = CommonModuleHelper.StringToBytes(recvedData);
            stData.RecvData = CommonModuleHelper.ConvertAscii(byteRecvData, 0, byteRecvData.Length - 1);
            // ErrCode is reset so a value left from an earlier message does not remain;
            // DoExecuteMainGuidance sets it again from the result.
            stData.ErrCode = string.Empty;
            // 正常系の場合、次の処理を行う
            if (retCode == 0)
            {
                retCode = mod.ParseRecvData(CommonModuleHelper.StringToBytes(recvedData), RetKikiItem, current_preparation, null);
            }

            if (recvFrom == FROM_FORM_GUIDANCE)//メインガイダンスから呼ばれた場合は処理をする
            {
                string[] mainMsg;

                DoExecuteMainGuidance(portIndex, retCode, RetKikiItem, stData, out mainMsg);

                // stCom was captured before DoExecuteMainGuidance cleared the buffer, so the
                // caller still gets the original received text next to the display code.
                retDataArray = new string[] { mainMsg[0], stCom };
            }
            else
            {
                retDataArray = new string[] { "" };
            }
        }

        /// <summary>
        /// メインガイダンスのアプリデータパース
        /// </summary>
        /// <param name="portIndex">ポート番号インデックス</param>
        /// <param name="retCode"></param>
        /// <param name="kikiItem">IDFに定義されているアイテム（Kikiに紐づく機器情報へ登録）</param>
        /// <param name="stData">Kikiに紐づく機器情報</param>
        /// <param name="retDataArray">表示用コード</param>
        private void DoExecuteMainGuidance(int portIndex, int retCode, KikiItem kikiItem, USB_ST_DATA stData, out string[] retDataArray)
        {
            retDataArray = new string[] { "" };
            string dispCode = string.Empty;

            if (retCode == 0)
            {
                // Only the DataOutDisp item yields a code built from the received data by
                // TwoWayToDisp and clears ErrCode; every other item, CalibeDayAlarm included, is
                // reported as 919.
                if (kikiItem.KeyName.Equals("DataOutDisp"))
                {
                    dispCode = ComPortManage.TwoWayToDisp(kikiItem);
                    stData.ErrCode = string.Empty;
                }
                else if (kikiItem.KeyName.Equals("CalibeDayAlarm"))
                {
                    dispCode = "919";
                    stData.ErrCode = dispCode;
                }
                else
                {
                    dispCode = "919";
                    stData.ErrCode = dispCode;
                }
            }
            else if (1 <= retCode && retCode <= 9)
            {
                // Codes 1 to 9 map digit by digit, e.g. retCode 3 gives "91" + "3" = "913", which
                // is also stored as ErrCode.
                dispCode = "91" + retCode.ToString();
                stData.ErrCode = dispCode;
            }
            else if (retCode == ComStatusCode.RET_ERR_RECVED_NACK)
            {
                // NACK, format errors and every other code not handled above fall back to 919.
                dispCode = "919";
                stData.ErrCode = dispCode;
            }
            else if (retCode == ComStatusCode.RET_ERR_RECVED_FORMAT)
            {
                dispCode = "919";
                stData.ErrCode = dispCode;
            }
            else
            {
                dispCode = "919";
                stData.ErrCode = dispCode;
            }

            retDataArray[0] = dispCode;
            // The message is marked consumed for every result code, so the next receive on this
            // port starts from an empty buffer.
            ComPortManage.RecieveData[portIndex] = "";
            ComPortManage.QueryData[portIndex] = false;
        }

        /// <summary>
        /// ポスト受信データ通知処理起動
        /// </summary>
        /// <param name="comNo"></param>
        public static void CallPostTransferRecievedDataEvent(string comNo, string recvData)
        {
            // Removes every "COM" to get the port number, e.g. "COM3" gives 3; int.Parse throws if
            // anything non-numeric remains. The dictionary key keeps the full name.
            string strCom = Regex.Replace(comNo, "COM", "");
            // The data is stored before the form is notified, so the handler can already read it
            // with GetPostData.
            AddPostData(comNo, recvData);
            FormFactory.TFormMain.TransferRecievedDataEvent(int.Parse(strCom));
        }

        /// <summary>
        /// ポスト情報登録
        /// </summary>
        /// <param name="comNo">COM番号</param>
        public static void AddPostData(string comNo, string data)
        {
            // Remove then Add replaces an existing entry, since Add alone throws on a duplicate
            // key; only the latest data per COM name survives.
            if (m_postDictionary.ContainsKey(comNo))
            {
                m_postDictionary.Remove(comNo);
            }
            m_postDictionary.Add(comNo, data);
        }
        
        /// <summary>
        /// ポスト情報取得
        /// </summary>
        /// <param name="comNo">COM番号</param>
        /// <returns>ポスト情報</returns>
        public static string GetPostData(string comNo)
        {
            // Returns an empty string when nothing was posted for that name; reading leaves the
            // entry in place.
            string retData = string.Empty;
            if(m_postDictionary.ContainsKey(comNo))
            {
                retData = m_postDictionary[comNo];
            }
            
            return retData;
        }
    }
}

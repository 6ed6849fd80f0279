/*
 * Reads device information over a serial port and turns it into display strings. Most public
 * methods name item groups to request, and may restrict which items inside each group are asked
 * for. They then call Getparameter, which sends each group with request type "51" and leaves the
 * received values in the shared group object for that COM port, and finally read Val, ValUnit and
 * ValError back from that object. GetCurrentDayStr and GetCalibeAlarm instead build a standalone
 * item and go through CmdStrSendRecv, a single send, receive and parse. The *Ret wrappers use the
 * port name given to the constructor.
 */
using itpak.SetApl_Module;
using System;
using System.Collections.Generic;
using System.Text;

namespace itpak.Solronix
{
    public class KikiGetter
    {
        /// <summary>
        /// Set only by the string constructor; BaseInfoRet and DataOutPutDispRet rely on it to find
        /// both the port index and the group.
        /// </summary>
        private string m_comPortName;
        // KikiGetter.Create()から呼ばれる
        public KikiGetter()
        {

        }
        // コンストラクタはComクラスで最初に呼ばれる。
        public KikiGetter(string comPort)
        {
            m_comPortName = comPort;
        }
        // Main画面機器情報取得
        public int BaseInfo(int portIndex, string comPortName, out string[] kikiInfoArray)
        {
            string procName = "KikiGetter.BaseInfo";
            int retCode = 0;

            // getList is passed as null, so no masking is applied and every item in these groups
            // is requested.
            string[] itemKeyList = { "SerialNo"
                                    ,"CodeNo"
                                    ,"Model"
                                    ,"UserMngNo"};
            // 0:SerialNO
            // 1:CodeNO
            // 2:MODEL
            // 3:UserMngNo
            kikiInfoArray = new string[] { "", "", "", "" };
            ComPortManage cmanager = new ComPortManage();
            itpak.SetApl_Module.KikiGroup kikiGrp = cmanager.GetKikiGroup(comPortName);
            // Serial No 等を得るためのコマンド送受信
            retCode = Getparameter(portIndex, itemKeyList, null);
            // Only codes in SendErrStopList end the method early. Other non-zero codes fall
            // through, items carrying a ValError are left as "", and the method still returns 0.
            if (retCode != 0)
            {
                if (Array.IndexOf(ComPortManage.SendErrStopList, retCode) != -1)
                {
                    return retCode;
                }
            }
            // Serial No
            itpak.SetApl_Module.KikiItem kikiItem 
                            = kikiGrp.GetKikiItemKey("SerialNo");
            // Each field is copied only when its ValError is empty; otherwise its slot keeps the
            // initial "".
            if (string.IsNullOrEmpty(kikiItem.ValError))
            {
                kikiInfoArray[0] = kikiItem.Val;
                ComLogger.Log.Debug(procName, string.Format("COM = {0} No={1}", comPortName, kikiInfoArray[0]));
            }
            // CodeNo
            kikiItem = kikiGrp.GetKikiItemKey("CodeNo");
            if (string.IsNullOrEmpty(kikiItem.ValError))
            {
                kikiInfoArray[1] = kikiItem.Val;
            }
            // Model
            kikiItem = kikiGrp.GetKikiItemKey("Model");
            if (string.IsNullOrEmpty(kikiItem.ValError))
            {
                kikiInfoArray[2] = kikiItem.Val;
            }
            // user mng
            kikiItem = kikiGrp.GetKikiItemKey("UserMngNo");
            if (string.IsNullOrEmpty(kikiItem.ValError))
            {
                kikiInfoArray[3] = kikiItem.Val;
            }

            return 0;
        }
        // 日付関連情報取得
        public int GetCurrentDayStr(int portIndex, out string recvStr)
        {
            int retCode = 0;
            recvStr = string.Empty;
            // The item is created here rather than taken from the port's group, so the received
            // values land only in this local object.
            KikiItem kikiItem = CreateKikiItemConf.CreateKikiItem("CurDay");
            string cmdResp;
            string reqType = "51";
            retCode = CmdStrSendRecv(portIndex, reqType, kikiItem, out cmdResp);
            // CmdStrSendRecv only ever sets its out string to empty, so recvStr is empty on
            // failure and only the return code carries the error.
            if (retCode != 0)
            {
                recvStr = cmdResp;
                return retCode;
            }

            // Any exception during the lookup, such as an index outside a table or fewer than
            // three sub-items, is swallowed. In that case recvStr stays empty while 0 is returned.
            try
            {
                var convStr = new StringBuilder();
                // Each of the three sub-items' SelectIndex picks an entry from its table, and the
                // pieces are joined as year/month/day. For example, indexes 2, 0 and 4 give the
                // third year entry, the first month entry and the fifth day entry separated by
                // slashes.
                string yearStr = CreateKikiItemConf.DATA_COMBOX_YEAR_LSIT[kikiItem.KikiItemList[0].SelectIndex];
                string monthStr = CreateKikiItemConf.DATA_COMBOX_MONTH_LSIT[kikiItem.KikiItemList[1].SelectIndex];
                string dayStr = CreateKikiItemConf.DATA_COMBOX_DAY_LSIT[kikiItem.KikiItemList[2].SelectIndex];
                convStr.Append(yearStr);
                convStr.Append("/");
                convStr.Append(monthStr);
                convStr.Append("/");
                convStr.Append(dayStr);
                recvStr = convStr.ToString();
            }
            catch
            {
            }

            return retCode;
        }

        // 校正年月日取得
        public int GetCalibeAlarm(int portIndex, out string recvStr)
        {
            int retCode = 0;
            recvStr = string.Empty;
            // "校正日"
            KikiItem kikiItem = CreateKikiItemConf.CreateKikiItem("CalibeDayAlarm");

            string cmdResp;
            string reqType = "51";
            retCode = CmdStrSendRecv(portIndex, reqType, kikiItem, out cmdResp);
            if (retCode != 0)
            {
                recvStr = cmdResp;
                return retCode;
            }

            // The calibration value is returned as the item holds it, without the table conversion
            // used for the current date.
            recvStr = kikiItem.Val;

            return retCode;
        }

        /// <summary>
        /// Performs one exchange outside the group loop: it builds the request for the item and
        /// type, sends it, waits for one response, and parses that response into the item. Send and
        /// receive failures return their codes directly, and the out string is only ever set to
        /// empty.
        /// </summary>
        public int CmdStrSendRecv(int portIndex, string reqType, KikiItem item, out string errCode)
        {
            int retCode = 0;
            // 送信コマンド作成
            errCode = string.Empty;
            ComPortManage cmanager = new ComPortManage();
            byte[] req_array = cmanager.CreateSendRequest(item, reqType);

            // コマンド送信 'P' + 'CmdCode二文字' + Data("STX" ~ "ETX") 
            retCode = cmanager.SendToway(portIndex, req_array);
            if (retCode != 0)
            {
                return retCode;
            }
            byte[] response;
            retCode = cmanager.RecvTwoWay(portIndex, out response, 1);
            if (retCode != 0)
            {
                return retCode;
            }

            // レスポンスチェック
            int parseRet = cmanager.ParseRecvData(response, item, reqType, cmanager.GetCmdCode(item, reqType));
            if (parseRet != (int)EErrorCode.Success)
            {
                // Parse results in the ErrorFlgSt00 to ErrorFlgSt09 range are returned negated.
                // Any other non-success result passes through unchanged.
                if ((int)EErrorCode.ErrorFlgSt00 <= parseRet && parseRet <= (int)EErrorCode.ErrorFlgSt09)
                {
                    retCode = parseRet * -1;
                }
                else
                {
                    retCode = parseRet;
                }
            }
            return retCode;
        }

        /// <summary>
        /// Returns only serial, code and model; UserMngNo from BaseInfo is not included. Null comes
        /// back only when BaseInfo fails with a code from SendErrStopList, since that is its only
        /// non-zero result.
        /// </summary>
        public List<string> BaseInfoRet()
        {
            string[] retInfo;
            int myPortIndex = ComPortManage.GetSerialPortIndexFromComName(m_comPortName);
            if (BaseInfo(myPortIndex, m_comPortName, out retInfo) != (int)EErrorCode.Success)
            {
                return null;
            }
            var retList = new List<string> { retInfo[0], retInfo[1], retInfo[2] };     
            return retList;
        }
        /// <summary>
        /// Requests the DataOutDisp group and splits its item into value, unit and received header,
        /// or into the error text when ValError is set.
        /// </summary>
        public int DataOutPutDisp(int portIndex, string comPortName, out string[] kikiInfoArray)
        {
            int retCode = 0;
            var itemKeyList = new string[] { "DataOutDisp"};
            kikiInfoArray = new string[] { "", "", "", "" };

            ComPortManage cmanager = new ComPortManage();
            itpak.SetApl_Module.KikiGroup kikiGrp = cmanager.GetKikiGroup(comPortName);

            retCode = Getparameter(portIndex, itemKeyList, null);
            if (retCode != 0)
            {
                if (Array.IndexOf(ComPortManage.SendErrStopList, retCode) != -1)
                {
                    return retCode;
                }
            }
            // DataOut Disp
            itpak.SetApl_Module.KikiItem kikiItem
                            = kikiGrp.GetKikiItemKey("DataOutDisp");
            if (string.IsNullOrEmpty(kikiItem.ValError))
            {
                kikiInfoArray[0] = kikiItem.Val;
                kikiInfoArray[1] = kikiItem.ValUnit;
                kikiInfoArray[2] = kikiItem.RcvHeader;
            }
            else
            {
                // On error only the fourth slot is filled and the first three stay "", so callers
                // can tell the two cases apart by which slots are empty.
                kikiInfoArray[3] = kikiItem.ValError;
            }
            return 0;
        }
        /// <summary>
        /// Unlike BaseInfoRet, all four slots are returned, including the error text.
        /// </summary>
        public List<string> DataOutPutDispRet()
        {
            string[] retInfo;
            int myPortIndex = ComPortManage.GetSerialPortIndexFromComName(m_comPortName);
            if (DataOutPutDisp(myPortIndex, m_comPortName, out retInfo) != (int)EErrorCode.Success)
            {
                return null;
            }
            var retList = new List<string> { retInfo[0], retInfo[1], retInfo[2], retInfo[3] };
            return retList;
        }
        // Connect画面の機器状態取得
        public int GetKikiListInfo(int portIndex, string comPortName, out string[] kikiInfoArray)
        {
            int retCode = 0;

            // Each group key pairs by position with an entry of getList, and only the items named
            // in that entry are requested. That means only Batery from its group, only
            // CalibeNextDay from the CalibeDay group, and only PowerControl from its group.
            string[] itemKeyList = {"Batery"     // "バッテリーRECEIVE"
                                    , "CalibeDay" // "校正日RECEIVE"
                                    , "PowerControl" // "電源コントロール"
                                  } ;
            // List<string[]>の添え字が↑のitemKeyListに対応している

            List<string[]> getList = new List<string[]> {
                 new string[] {"Batery"}
                ,new string[] {"CalibeNextDay"} // 校正予定日の受信
                ,new string[] {"PowerControl"} 
            };
            kikiInfoArray = new string[] { "", "", "", "" };

            ComPortManage cmanager = new ComPortManage();
            itpak.SetApl_Module.KikiGroup kikiGrp = cmanager.GetKikiGroup(comPortName);
            // 受信対象のitemKeyList=        "Batery",        "CalibeDay",    "PowerControl"
            retCode = Getparameter(portIndex, itemKeyList, getList);
            if (retCode != 0)
            {
                if (Array.IndexOf(ComPortManage.SendErrStopList, retCode) != -1)
                {
                    return retCode;
                }
            }
            //（0）ユーザー管理No
            itpak.SetApl_Module.KikiItem kikiItem
                            = kikiGrp.GetKikiItemKey("UserMngNo");
            // UserMngNo is not named in any mask here, so this reads whatever value the port's
            // group object currently holds for it.
            if (string.IsNullOrEmpty(kikiItem.ValError))
            {
                kikiInfoArray[0] = kikiItem.Val;
            }
            // （1）バッテリー
            kikiItem = kikiGrp.GetKikiItemKey("Batery");
            // The battery value is also shown when its error equals the battery-low message, so a
            // low battery still displays a percentage. An empty display string gets no " %"
            // suffix.
            if (string.IsNullOrEmpty(kikiItem.ValError) || kikiItem.ValError.Equals(ResourceModule.gLbMainBatteryLow))
            {
                kikiInfoArray[1] = itpak.SetApl_WPF.ViewComModel.GetBateryDispStr(kikiItem.Val);
                if (!string.IsNullOrEmpty(kikiInfoArray[1]))
                {
                    kikiInfoArray[1] += " %";
                }
            }
            // （2）次回　校正日
            kikiItem = kikiGrp.GetKikiItemKey("CalibeNextDay");
            if (string.IsNullOrEmpty(kikiItem.ValError))
            {
                kikiInfoArray[2] = kikiItem.Val;
                if (!string.IsNullOrEmpty(kikiInfoArray[2]))
                {
                    // A non-empty next calibration date is replaced by its culture-formatted form
                    // built from the item.
                    kikiInfoArray[2] = new ComDateTimeCulture().ConvertCultureStr(kikiItem);
                }
            }
            // （3）電源コントロール
            kikiItem = kikiGrp.GetKikiItemKey("PowerControl");
            if (string.IsNullOrEmpty(kikiItem.ValError))
            {
            // Encoded as "2" when the selection is PowerManagementOff and "1" for any other
            // selection; the slot stays "" when the item has an error.
            kikiInfoArray[3] = kikiItem.SelectIndex == (int)ESetComboxIndex.PowerManagementOff ? "2" : "1";
            }
            return 0;
        }
        // Connent画面のAssign画面初期化
        public int GetAssignDevInfo(int portIndex, string comPortName, out string[] kikiInfoArray)
        {
            int retCode = 0;

            // Only Preset1 is requested from the Preset group, and only KousaP1Up and KousaP1Dn
            // from the Kousa group, matching getList by position.
            string[] itemKeyList = {
                                    "Preset"   // "プリセット値"
                                    , "Kousa"  // "校差値"
                                  } ;

            // [0]：「Preset1」
            // [1]：「KousaP1Up」「KousaP1Dn」
            List<string[]> getList = new List<string[]> {
                 new string[] {"Preset1"}
                , new string[] {"KousaP1Up", "KousaP1Dn" }
            };
            kikiInfoArray = new string[] { "", "", "" };

            ComPortManage cmanager = new ComPortManage();
            itpak.SetApl_Module.KikiGroup kikiGrp = cmanager.GetKikiGroup(comPortName);

            retCode = Getparameter(portIndex, itemKeyList, getList);
            if (retCode != 0)
            {
                if (Array.IndexOf(ComPortManage.SendErrStopList, retCode) != -1)
                {
                    return retCode;
                }
            }
            // Send codes outside SendErrStopList are discarded here, so the return value now comes
            // only from the item errors below.
            retCode = 0;
            //（0）プリセット
            itpak.SetApl_Module.KikiItem kikiItem
                            = kikiGrp.GetKikiItemKey("Preset1");
            // An error on Preset1 becomes -110, or -111 for "NACK". On success, its unit is also
            // stored on the port's USB data object.
            if (!string.IsNullOrEmpty(kikiItem.ValError))
            {
                retCode = ConvertErrRetCode(kikiItem.ValError);
            }
            else
            {
                kikiInfoArray[0] = kikiItem.Val;
                var usbModel = CommonModuleHelper.GetUsbSTData(comPortName);
                usbModel.Unit = kikiItem.ValUnit;
            }
            // （1）上限品校差値
            kikiItem = kikiGrp.GetKikiItemKey("KousaP1Up");
            // Once retCode is -110, later item errors no longer change it and the item's Val is
            // stored instead; a 0 or -111 can still be overwritten. For example, a Preset1 error
            // "X" gives -110, then a KousaP1Up error "NACK" fails this test and its Val is copied.
            // In contrast, Preset1 "NACK" (-111) followed by a KousaP1Up error "X" ends at -110.
            if (!string.IsNullOrEmpty(kikiItem.ValError) && retCode != -110)
            {
                retCode = ConvertErrRetCode(kikiItem.ValError);
            }
            else
            {
                kikiInfoArray[1] = kikiItem.Val;
            }
            // （2）下限品校差値
            kikiItem = kikiGrp.GetKikiItemKey("KousaP1Dn");
            if (!string.IsNullOrEmpty(kikiItem.ValError) && retCode != -110)
            {
                retCode = ConvertErrRetCode(kikiItem.ValError);
            }
            else
            {
                kikiInfoArray[2] = kikiItem.Val;
            }
            return retCode;
        }
        /// <summary>
        /// SetMasterGroup is called before the masks are applied, and the restoring calls in
        /// finally follow the send loop. The loop stops at the first code in SendErrStopList;
        /// otherwise the last group's code is returned.
        /// </summary>
        private int Getparameter(int portIndex, string[] itemKeyList, List<string[]> getList)
        {
            int retCode = 0;
            ComPortManage cmanager = new ComPortManage();
            string comPortName = cmanager.GetOpenComPortName(portIndex);
            itpak.SetApl_Module.KikiGroup kikiGrp = cmanager.GetKikiGroup(comPortName);
            // The finally block re-enables every item flag and calls MasterGroupToSolronixGroup and
            // SetSolronixGroup, even if a send throws.
            try
            {
                kikiGrp.SetMasterGroup();
                SetGetMask(kikiGrp, itemKeyList, getList);

                retCode = 0;
                foreach (var itemkey in itemKeyList)
                {
                    KikiGroupItem groupItem = kikiGrp.GetGroupKey(itemkey);
                    // 送受信
                    retCode = cmanager.SendRecvTwoWay(portIndex, groupItem
                        , "51");

                    if (Array.IndexOf(ComPortManage.SendErrStopList, retCode) != -1)
                    {
                        break;
                    }
                }
            }
            finally
            {
                ReSetGetMask(kikiGrp, itemKeyList);
                kikiGrp.MasterGroupToSolronixGroup();
                kikiGrp.SetSolronixGroup();
            }
            return retCode;
        }
        /// <summary>
        /// getList must have at least as many entries as itemKeyList, matched by position, and a
        /// null getList leaves every flag as it is. Within a group, any item whose KeyName is not
        /// in its entry gets GetCommandFlg false, while named items are left untouched. For
        /// example, with the mask {"KousaP1Up","KousaP1Dn"} only the other items of the Kousa group
        /// are switched off.
        /// </summary>
        private void SetGetMask(itpak.SetApl_Module.KikiGroup kikigrp, string[] itemKeyList, List<string[]> getList)
        {
            if (getList == null)
            {
                return;
            }
            int cnt = 0;
            foreach (string key in itemKeyList)
            {
                KikiGroupItem kikiGrpItem = kikigrp.GetGroupKey(key);
                var maskList = getList[cnt++];
                // maskListに含まれるKikiItemだけコマンド送信(GetCommandFlgがtrueの時だけ） 
                foreach (KikiItem kikiItem in kikiGrpItem.ItemList)
                {
                    bool find = false;
                    foreach (var targetKey in maskList)
                    {
                        if (kikiItem.KeyName.Equals(targetKey))
                        {
                            find = true;
                            break;
                        }
                    }
                    if (find == false)
                    {
                        kikiItem.GetCommandFlg = false;
                    }
                }
            }
        }
        /// <summary>
        /// Sets GetCommandFlg true on every item of each listed group, whether or not it was
        /// masked, so it runs the same way when getList was null.
        /// </summary>
        private void ReSetGetMask(itpak.SetApl_Module.KikiGroup kikigrp, string[] itemKeyList)
        {
            foreach (string key in itemKeyList)
            {
                KikiGroupItem kikiGrpItem = kikigrp.GetGroupKey(key);
                foreach (KikiItem kikiItem in kikiGrpItem.ItemList)
                {
                    kikiItem.GetCommandFlg = true;
                }
            }
        }
        /// <summary>
        /// Any error text other than exactly "NACK" maps to -110. A null errCode would throw, so
        /// callers pass it only after checking that it is non-empty.
        /// </summary>
        private static int ConvertErrRetCode(string errCode)
        {
            int retCode = -110;
            if (errCode.Equals("NACK"))
            {
                retCode = -111; // FwErrNack
            }
            return retCode;
        }
    }
}

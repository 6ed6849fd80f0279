/*
 * Writes settings to devices over serial ports. Instances carry a COM port name, device id, group
 * key and selection index. SetApl and SetAplIndexPrram send that group with request type "50"
 * through Setparameter, with SetAplIndexPrram first storing the index in the group's first item.
 * SendCmdStr instead sends raw command strings built by CreateCmdStr and checks each response, and
 * SetDataConnectModeMulti runs the connect-mode write on several ports in parallel tasks.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Text;
using itpak.SetApl_Module;

namespace itpak.Solronix
{
    public class KikiSetter
    {
        private string m_comPortName;
        private string m_keyName;
        /// <summary>
        /// Selection index that SetAplIndexPrram writes into the group's first item;
        /// SetDataConnectModeParam reuses it to hold the mode.
        /// </summary>
        private int m_index;
        private string m_itnDevId;

        public KikiSetter()
        {
        }
        public KikiSetter(string comPortName, string itnDevId, string keyName, int index)
        {
            m_comPortName = comPortName;
            m_keyName = keyName;
            m_index = index;
            m_itnDevId = itnDevId;
        }

        // パラメータ設定
        public int SetApl()
        {
            // Resolves the port from the device id, so this path needs m_itnDevId, whereas
            // SetAplIndexPrram resolves it from m_comPortName.
            int myPortIndex = ComPortManage.GetSerialPortIndex(m_itnDevId);
            return Setparameter(myPortIndex, new string[] { m_keyName });
        }

        // 選択インデックスの値を設定
        public int SetAplIndexPrram()
        {
            ComPortManage cmanager = new ComPortManage();
            itpak.SetApl_Module.KikiGroupItem kikiGrpItem = cmanager.GetKikiGroup(m_comPortName).GetGroupKey(m_keyName);
            int myPortIndex = ComPortManage.GetSerialPortIndexFromComName(m_comPortName);
            // The new index goes into the first item of the port's group object before that group
            // is sent.
            kikiGrpItem.ItemList[0].SelectIndex = m_index;
            return Setparameter(myPortIndex, new string[] { m_keyName });
        }

        // プリセット値と単位を設定
        public int SetAplDateOutputPrram(string itnDevId, string grpKeyName, string itemKeyName, PrepaeSetInfo setInfo)
        {
            ComPortManage cmanager = new ComPortManage();
            int myPortIndex = ComPortManage.GetSerialPortIndex(itnDevId);
            string myComPortName = cmanager.GetOpenComPortName(myPortIndex);
            KikiItem kikiItm = cmanager.GetKikiGroup(myComPortName).GetKikiItemKey(itemKeyName);
            // Value and unit are stored on the item in the port's group and then sent as part of
            // the named group.
            kikiItm.Val = setInfo.PresetVal;
            kikiItm.ValUnit = setInfo.PreSeUnit;
            return Setparameter(myPortIndex, new string[] { grpKeyName });
        }

        private int Setparameter(int portIndex, string[] itemKeyList)
        {
            int retCode = 0;
            ComPortManage cmanager = new ComPortManage();
            string comPortName = cmanager.GetOpenComPortName(portIndex);
            itpak.SetApl_Module.KikiGroup kikiGrp = cmanager.GetKikiGroup(comPortName);
            // When IsDebugReqSend is set, nothing is sent and 0 is returned.
            if (CommonModuleHelper.IsDebugReqSend)
            {
                return retCode;
            }

            retCode = 0;
            foreach (string itemkey in itemKeyList)
            {
                KikiGroupItem groupItem = kikiGrp.GetGroupKey(itemkey);
                retCode = cmanager.SendRecvTwoWay(portIndex, groupItem
                                                , "50");
                if (Array.IndexOf(ComPortManage.SendErrStopList, retCode) != -1)
                {
                    break;
                }
            }
            return retCode;
        }
        // ロット設定コマンド作成
        public string CreateCmdStr(string cmdNo, string cmdData)
        {
            var sb = new StringBuilder();
            if (string.IsNullOrEmpty(cmdData))
            {
                return string.Empty;
            }

            sb.Append("P");  // Pコマンド
            sb.Append(cmdNo);      // param_no
            // 文字列長設定
            byte byteNo = (byte)CommonModuleHelper.ConvertAscii(cmdData).Length;
            sb.Append(byteNo.ToString("X2"));
            sb.Append(cmdData);

            return sb.ToString();
        }
        public bool SendCmdStr(int portIndex, List<string> cmdList, List<int> retList)
        {
            ComPortManage cmanager = new ComPortManage();
            byte[] resp;
            int retCode = 0;
            bool ret = true;
            // retList gets one entry per command handled: 999 for an empty string, which is
            // skipped without sending, and otherwise the send, receive or check code. A send or
            // receive failure stops the loop and returns false.
            foreach (var prmstr in cmdList)
            {
                if (string.IsNullOrEmpty(prmstr))
                {
                    retList.Add(999);
                    continue;
                }
                // コマンド送信 'P' + 'CmdCode二文字' + Data("STX" ~ "ETX") + "CR"
                var asciiList = new List<byte>();
                CommonModuleHelper.AddAscii(prmstr, asciiList);
                asciiList.Add(System.Convert.ToByte("0D", 16));
                byte[] param_send = asciiList.ToArray();

                // コマンド送信
                retCode = cmanager.SendToway(portIndex, param_send);
                if (retCode != (int)EErrorCode.Success)
                {
                    retList.Add(retCode);
                    ret = false;
                    break;
                }
                // 送信したコマンド分のレスポンス 5byte + CR
                // HIDの場合はCRは不要だけどMINIUSBの都合でCR付加して受信
                retCode = cmanager.RecvTwoWay(portIndex, out resp, 1);
                if (retCode != (int)EErrorCode.Success)
                {
                    retList.Add(retCode);
                    ret = false;
                    break;
                }
                retCode = cmanager.ErrorCheck(resp, "50", GetReqCmd(prmstr));
                // Only codes in the ErrorFlgSt00 to ErrorFlgSt09 range, other than Success and
                // FwErrNack, are negated, recorded and end the loop with false. A NACK or any
                // other code is recorded and the next command is still sent, so true can come back
                // alongside non-success entries in retList.
                if (retCode != (int)EErrorCode.Success && retCode != (int)EErrorCode.FwErrNack
                    && (int)EErrorCode.ErrorFlgSt00 <= retCode && retCode <= (int)EErrorCode.ErrorFlgSt09)
                {
                    retCode *= -1;
                    retList.Add(retCode);
                    ret = false;
                    break;
                }
                retList.Add(retCode);
            }
            return ret;
        }
        /// <summary>
        /// Returns the two characters that follow the leading "P". A null string or one shorter
        /// than three characters yields null through the swallowed exception.
        /// </summary>
        private string GetReqCmd(string cmdList)
        {
            string ret = null;
            try
            {
                ret = cmdList.Substring(1, 2); // 0:'P'
            }
            catch
            {
            }
            return ret;
        }

        /// <summary>
        /// Must be called before SetDataConnectMode, which reads the mode and port name stored
        /// here.
        /// </summary>
        public void SetDataConnectModeParam(int mode, string comPortName)
        {
            m_index = mode;
            m_comPortName = comPortName;
        }

        public int SetDataConnectMode()
        {
            int retCode = (int)EErrorCode.Success;
            // Ports that are not two-way are skipped and count as Success.
            if (CommonModuleHelper.IsTwoWayComPort(m_comPortName) == false)
            {
                return retCode;
            }
            // Overwrites the group key, so afterwards this instance also sends SerialConMode
            // through SetApl.
            m_keyName = "SerialConMode";
            retCode = SetAplIndexPrram();
            return retCode;
        }
        public static int SetDataConnectModeMulti(int mode, string[] comArray)
        {
            string procName = "KikiSetter.SetDataConnectModeMulti";
            int ret = (int)EErrorCode.Success;
            int retCode = (int)EErrorCode.Success;
            var joinTaskList = new List<Task<int>>();
            // Holds each task's original position in comArray, kept in step with joinTaskList so
            // that removing finished tasks still maps each result to the right port name.
            var joinTaskCount = new List<int>();
            int num = 0;
            foreach (string comPortName in comArray)
            {
                KikiSetter kikiSetter = new KikiSetter(comPortName, null, "SerialConMode", mode);

                Task<int> task = Task.Run(() => { return kikiSetter.SetDataConnectMode(); });

                joinTaskList.Add(task);
                joinTaskCount.Add(num++);
            }

            int startTaskCount = joinTaskList.Count;
            for (int i = 0; i < startTaskCount; i++)
            {
                int index, comIndex;
                Task[] taskArray = joinTaskList.ToArray();
                // いずれかのタスクが終了するまで待つ
                index = Task.WaitAny(taskArray);

                comIndex = joinTaskCount[index];
                retCode = joinTaskList[index].Result;
                if (retCode != (int)EErrorCode.Success)
                {
                    // ret keeps the last failing code in completion order, and an empty comArray
                    // returns Success. If a task threw, Result rethrows here as an
                    // AggregateException.
                    ret = retCode;
                }
                ComLogger.Log.Debug(procName, string.Format("{0} = Result = {1}", comArray[comIndex], joinTaskList[index].Result));
                joinTaskList.RemoveAt(index);
                joinTaskCount.RemoveAt(index);
            }
            return ret;
        }
    }
}

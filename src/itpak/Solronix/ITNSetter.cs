/*
 * Writes one value to a device item and then confirms it. The value is placed in the item, its
 * group is sent with request type "53", and the item's RetVal is compared with what was set.
 * SetItnParam and Setparameter share the item and group only through the group object looked up by
 * COM port name, so the value must be stored there before the group is sent.
 */
using itpak.SetApl_Module;
using System;

namespace itpak.Solronix
{
    public class ITNSetter
    {
        public static int SetItnParam(string itnDevId, string grpKeyName, string itemKeyName, string[] paramlist)
        {
            string procKey = "ITNSetter.SetItnParam";
            int ret = 0;
            ComPortManage cmanager = new ComPortManage();
            int myPortIndex = ComPortManage.GetSerialPortIndex(itnDevId);
            string myComPortName = cmanager.GetOpenComPortName(myPortIndex);
            KikiItem kikiItm = cmanager.GetKikiGroup(myComPortName).GetKikiItemKey(itemKeyName);
            // コマンド送信
            kikiItm.Val = paramlist[0];
            ret = Setparameter(myPortIndex, new string[] { grpKeyName });
            if (ret == (int)EErrorCode.Success)
            {
                // 値確認
                if (kikiItm.Val.Equals(kikiItm.RetVal) == false)
                {
                    ComLogger.Log.Debug(procKey, string.Format("ITN HID MODE SET ERROR SET = {0} RET = {1}", kikiItm.Val, kikiItm.RetVal));
                    ret = (int)EErrorCode.FwErrItnKeyInvalidVal; // ERROR
                }                
            }
            return ret;
        }
        private static int Setparameter(int portIndex, string[] itemKeyList)
        {
            int retCode = 0;
            ComPortManage cmanager = new ComPortManage();
            string comPortName = cmanager.GetOpenComPortName(portIndex);
            itpak.SetApl_Module.KikiGroup kikiGrp = cmanager.GetKikiGroup(comPortName);

            retCode = 0;
            foreach (string itemkey in itemKeyList)
            {
                KikiGroupItem groupItem = kikiGrp.GetGroupKey(itemkey);
                // 送受信
                retCode = cmanager.SendRecvTwoWay(portIndex, groupItem
                                                , "53" );
                // Same stop rule as the read path: a code in SendErrStopList ends the loop,
                // otherwise the last group's code is returned.
                if ( Array.IndexOf(ComPortManage.SendErrStopList, retCode) != -1)
                {
                    break;
                }
            }
            return retCode;
        }
    }
}

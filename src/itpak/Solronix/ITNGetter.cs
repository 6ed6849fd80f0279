/*
 * Sends each named group of the device on an open port with request type "51", one group at a
 * time, and returns the code of the last exchange.
 */
using itpak.SetApl_Module;
using System;

namespace itpak.Solronix
{
    public class ITNGetter
    {
        // コマンド送受処理
        private static int GetParameter(int portIndex, string[] itemKeyList)
        {
            int retCode = 0;
            ComPortManage cmanager = new ComPortManage();
            string comPortName = cmanager.GetOpenComPortName(portIndex);
            itpak.SetApl_Module.KikiGroup kikiGrp = cmanager.GetKikiGroup(comPortName);

            retCode = 0;
            foreach (var itemkey in itemKeyList)
            {
                KikiGroupItem groupItem = kikiGrp.GetGroupKey(itemkey);
                // 送受信
                retCode = cmanager.SendRecvTwoWay(portIndex, groupItem
                    , "51");

                // A code found in SendErrStopList ends the loop and is returned. Any other code is
                // overwritten by the next group's result, so an empty key list returns 0.
                if (Array.IndexOf(ComPortManage.SendErrStopList, retCode) != -1)
                {
                    break;
                }
            }
            return retCode;
        }  // private static int GetParameter(int portIndex, string[] itemKeyList)
    }
}

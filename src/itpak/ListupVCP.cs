/*
 * Builds two lists of supported devices from Windows Management Instrumentation queries.
 * GetPNPDeviceITVCPInfo fills gITVCPItemList with serial ports that match the 0FE7 vendor, are a
 * known product and appear in the list of recognised COM ports; it needs InitWMIService to have
 * run first. CheckHIDDongleInWMI makes its own query for HID entries, fills gHidITVCPItemList with
 * matching products, and reports whether a 4003 device has firmware at least as new as this
 * assembly's version. Both methods clear their list before filling it, so each call replaces the
 * previous result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.VisualBasic;

using itpak.Solronix;

namespace itpak
{
    public static class ListupVCP
    {

        /// <summary>
        /// Serial-port results, rebuilt by each GetPNPDeviceITVCPInfo call; nID values in it run 1,
        /// 2, 3… in the order the devices were added.
        /// </summary>
        public static List<ITVCPItemList> gITVCPItemList = new List<ITVCPItemList>();
        /// <summary>
        /// HID results, rebuilt by each CheckHIDDongleInWMI call; its entries leave nID, GroupID
        /// and ItnWfVersion at 0.
        /// </summary>
        public static List<ITVCPItemList> gHidITVCPItemList = new List<ITVCPItemList>();

        /// <summary>
        /// Shared searcher used only by GetPNPDeviceITVCPInfo; stays null until InitWMIService
        /// runs, and the dynamic calls on it fail before then.
        /// </summary>
        private static dynamic m_objWMIService;

        /// <summary>
        /// One found device; PortName holds a COM name for serial entries but the first HardwareID
        /// string for HID entries.
        /// </summary>
        public struct ITVCPItemList
        {
            public int nID;
            public string PortName;
            public string SerialNo;
            public string Type;
            public int GroupID;
            public int ItnWfVersion;
        }

        public static void InitWMIService()
        {
            m_objWMIService = new System.Management.ManagementObjectSearcher();
        }

        public static void GetPNPDeviceITVCPInfo()
        {
            string sCaption, sService, sPlugInBoardString, sManufacturer, sPNPDeviceID, sType, sVID_F005, sPort;
            int nFwVer;
            string[] sSplitCaption, sSplitPNPDeviceID, sHardID;
            string strSerial = "", strGunType;
            int i, nID, nRet, strGroupID = 0;

            string strFUNCNAME = "ListupVCR.GetPNPDeviceITVCPInfo";

            itpak.Solronix.ComLogger.Log.Debug(strFUNCNAME, "Start");

            //確認したCOMポートの一覧
            string[] ninshikiComPortArry = CommonModuleHelper.CreateNinshikiComPortList();

            // Cleared before querying, so a failure part way leaves only the devices added so far.
            gITVCPItemList.Clear();


            dynamic objService = m_objWMIService;
            string QueryString = "Select * from Win32_PnPEntity Where (ClassGuid = '{4D36E978-E325-11CE-BFC1-08002BE10318}')";
            objService.Query.QueryString = QueryString;


            dynamic colPnpEntity = objService.Get();
            
            nID = 1;
            sPort = "";
            strSerial = "";
            // For each entry, nRet is reset to 0; only a success path that leaves it at 0 adds the
            // device.
            foreach (dynamic objPnpEntity in colPnpEntity)
            {
                sCaption = objPnpEntity.GetPropertyValue("Caption");
                nRet = 0;

                //COMを含むか調べる
                if (sCaption.Contains(@"COM") == true)
                {
                    sService = objPnpEntity.GetPropertyValue("Service");
                    sPlugInBoardString = objPnpEntity.GetPropertyValue("Caption");
                    sManufacturer = objPnpEntity.GetPropertyValue("Manufacturer");
                    sPNPDeviceID = objPnpEntity.GetPropertyValue("PNPDeviceID");
                    sHardID = objPnpEntity.GetPropertyValue("HardwareID");
                    nFwVer = CommonModuleHelper.GetFwVer(sHardID);

                    // For a caption such as "USB Serial Device (COM3)" the pieces are "USB Serial
                    // Device ", "COM3" and "", so index 1 is the port name.
                    sSplitCaption = sPlugInBoardString.Split(new string[] { "(", ")", @"\", "&", "_", "+" }, StringSplitOptions.None); //Split の区切り文字は ( ) \ &ですSplit 、区切りで割る

                    sSplitPNPDeviceID = sPNPDeviceID.Split(new string[] { "(", ")", @"\", "&", "_", "+" }, StringSplitOptions.None);

                    sPort = sSplitCaption[1];
                    if (sSplitPNPDeviceID.Length > 5)
                    {

                        // The split also cuts on "&", "_" and "+", so index 5 is the serial
                        // segment and index 4 the product ID. A device ID with fewer than six
                        // parts is skipped by the length check.
                        strSerial = sSplitPNPDeviceID[5];
                        sVID_F005 = sSplitPNPDeviceID[4];

                        strGroupID = 0;
                        strGunType = "";


                        // Upper-casing makes the vendor match case-insensitive, e.g. "0fe7" still
                        // matches.
                        if ((sSplitPNPDeviceID[2].ToUpper(new System.Globalization.CultureInfo("en-US", false)) ?? "") == ("0FE7" ?? ""))
                        {
                            if ((sVID_F005 ?? "") == ("4001" ?? ""))
                            {
                                sType = "ITN";
                            }
                            else if ((sVID_F005 ?? "") == ("4002" ?? ""))
                            {
                                sType = "FSW";
                            }
                            else if ((sVID_F005 ?? "") == ("400A" ?? ""))
                            {
                                sType = "DP1";
                            }
                            else if ((sVID_F005 ?? "") == ("2002" ?? ""))
                            {
                                // Only this product needs a live query on the port; the other
                                // known products keep nRet at 0 and are added directly.
                                sType = "UWR";
                                nRet = -1;
                                // Up to five tries; if every try returns -1 the device is not
                                // added, and any other non-zero result also stops the loop but
                                // blocks the add below.
                                for (i = 0; i < 5; i++)
                                {
                                    // strSerial is passed by ref, so the serial read from the
                                    // device ID can be replaced by the value this call returns.
                                    nRet = CommonModule.GetUWRDeviceInfo(sPort, ref strGunType, ref strSerial);
                                    if (nRet != -1)
                                    {
                                        int j2;
                                        // A gun type that is not an integer leaves j2 at 0, so the
                                        // group ID becomes 0.
                                        int.TryParse(strGunType, out j2);
                                        strGroupID = j2;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // Devices from the 0FE7 vendor with an unknown product ID are
                                // skipped without changing nID.
                                continue;
                            }

                            if (nRet == 0)
                            {
                                // Only ports already in the recognised list are registered; nID
                                // advances only on an add, so IDs stay consecutive.
                                if (Array.IndexOf(ninshikiComPortArry, sPort) != -1)
                                {
                                    //ITVCP情報登録
                                    ITVCPItemList tempVar = new ITVCPItemList();
                                    tempVar.nID = nID;
                                    tempVar.PortName = sPort;
                                    tempVar.SerialNo = strSerial;
                                    tempVar.Type = sType;
                                    tempVar.GroupID = strGroupID;
                                    tempVar.ItnWfVersion = nFwVer;
                                    gITVCPItemList.Add(tempVar);
                                    nID = nID + 1;
                                }
                            }
                        }
                    }

                }
            }
            itpak.Solronix.ComLogger.Log.Debug(strFUNCNAME, "End");
            return;
            
        }

        //'HID-UART情報取得
        public static bool CheckHIDDongleInWMI()
        {
            short nVID = 4071; //0FE7
            short nPID_DMD = 0x4003;
            short[] nMatchPID2 = { 0x4001, 0x4002, 0x400A };
            dynamic objService;
            string sService, sVID_F005, sFwVersion;
            short nHardID1, nHardID2, nFwVersion, nDevFwVersion;
            bool bRet = false;

            string[] sSplitPNPDeviceID;
            string strFUNCNAME = "ListupVCR.CheckHIDDongleInWMI";

            gHidITVCPItemList.Clear();

            try
            {
                // Uses a local searcher, so this method does not depend on InitWMIService.
                objService = new System.Management.ManagementObjectSearcher();
                string QueryString = "Select * from Win32_PnPEntity Where (ClassGuid = '{745a17a0-74d3-11d0-b6fe-00a0c90f57da}')";
                objService.Query.QueryString = QueryString;

                dynamic colPnpEntity = objService.Get();


                System.Reflection.AssemblyName asmName = System.Reflection.Assembly.GetExecutingAssembly().GetName();
                // Joins major and minor as text, e.g. version 2.10 gives "210", which is later
                // read as a decimal number.
                sFwVersion = string.Format("{0:d2}{1}", asmName.Version.Major.ToString(), asmName.Version.Minor.ToString());


                foreach (dynamic objPnpEntity in colPnpEntity)
                {
                    try
                    {
                        // "+" is not a separator here, unlike the serial-port split;
                        // "HID\VID_0FE7&PID_4003\123xyz" gives segments 2 = "0FE7", 4 = "4003" and
                        // 5 = "123xyz".
                        sSplitPNPDeviceID = ((string)objPnpEntity.GetPropertyValue("PNPDeviceID")).Split(new string[] { "(", ")", @"\", "&", "_" }, StringSplitOptions.None);
                        sService = sSplitPNPDeviceID[2];
                        sVID_F005 = sSplitPNPDeviceID[4];

                        short nTryOut1;
                        short nTryOut2 = 0;
                        // Entries whose vendor or product segment is not hex are skipped; a device
                        // ID too short to have segment 4 throws and is logged below.
                        if (short.TryParse(sService, System.Globalization.NumberStyles.AllowHexSpecifier, null, out nTryOut1) == false || 
                            short.TryParse(sVID_F005, System.Globalization.NumberStyles.AllowHexSpecifier, null, out nTryOut2) == false)
                        {
                            continue;
                        }
                        else
                        {
                            nHardID1 = short.Parse(sService, System.Globalization.NumberStyles.AllowHexSpecifier); //ex:0FE7
                            nHardID2 = short.Parse(sVID_F005, System.Globalization.NumberStyles.AllowHexSpecifier); //ex:2002
                        }

                        // Once one 4003 device has passed, later 4003 devices fall through and are
                        // ignored because 4003 is not in nMatchPID2; a failing one lets the next
                        // 4003 entry be checked.
                        if (nHardID1 == nVID & nHardID2 == nPID_DMD & bRet == false)
                        {
                            // The first three characters of segment 5 are read as a decimal
                            // version, e.g. "123xyz" gives 123, so with assembly version 1.20
                            // (120) the result is true; non-digits there throw and are logged,
                            // leaving bRet unchanged.
                            nDevFwVersion = Convert.ToInt16(System.Convert.ToInt32(Strings.Left(sSplitPNPDeviceID[5], 3), 10));
                            nFwVersion = Convert.ToInt16(System.Convert.ToInt32(sFwVersion, 10));

                            if (nDevFwVersion >= nFwVersion)
                            {
                                bRet = true;
                            }
                            else
                            {
                                bRet = false;
                            }
                        }
                        else if (nHardID1 == nVID & (Array.IndexOf<short>(nMatchPID2, nHardID2) != -1))
                        {
                            //ITVCP情報登録
                            ITVCPItemList tempVar = new ITVCPItemList();
                            tempVar.PortName = objPnpEntity.GetPropertyValue("HardwareID")[0];
                            tempVar.SerialNo = sSplitPNPDeviceID[5];
                            tempVar.Type = "";
                            gHidITVCPItemList.Add(tempVar);
                        }
                    }
                    catch(Exception ex)
                    {
                        // A bad entry is logged and the loop moves on to the next one.
                        itpak.Solronix.ComLogger.Log.Exception(strFUNCNAME, ex);
                    }
                }

            }
            catch
            {
            }
            objService = null;

            // If the outer query fails, the exception is swallowed and the value reached so far is
            // returned.
            return bRet;
        }
    }
}

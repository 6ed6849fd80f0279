/*
 * Fills the device list for debug runs without talking to hardware. GetPNPDeviceITVCPInfoDummy
 * clears ListupVCP.gITVCPItemList and the per-port USB_ST_DATA store. It then adds nine fixed
 * entries on ports from COM200 to COM230, each with a matching record, so ComPortConnect.Start in
 * TCP debug mode has stored data to pick up. DebugReadPNPDeviceITVCPInfoFromFile appends entries
 * parsed from vcp-debug.csv in the working directory and numbers them after the entries already
 * listed.
 */
using itpak.Solronix;
using System;

namespace itpak.Solronix
{
    /// <summary>
    /// デバッグの通信ポート取得情報が作成した機器情報をメインアップに表示処理を作成するクラス
    /// </summary>
    public class ComPortDebug
    {
        /// <summary>
        /// dummy処理
        ///  ・登録した通信ポート情報を、メインアプの表示リストに作成する。
        ///  ※通信して情報の作成はしないので、予める存在するドライバ情報でない場合は警告が
        ///    発生する場合があります。
        /// </summary>
        public static void GetPNPDeviceITVCPInfoDummy()
        {
            // Both stores are cleared first, so calling this again rebuilds the same entries
            // instead of adding duplicates.
            ListupVCP.gITVCPItemList.Clear();

            // 計測器情報の初期化
            CommonModuleHelper.ClearUsbSTData();

            int idx;
            int sIdx = 0;

            sIdx = 200;
            // Adds two old-type ITN units: idx 0 and 1 give COM200 and COM201, SerialNo 60000200
            // and 60000201, and ItnDeviceId values such as ITN-60000200.
            for (idx = 0; idx <= 1; idx++)
            {
                ListupVCP.ITVCPItemList item =  default(ListupVCP.ITVCPItemList);
                // The sum is turned into text and back, so nID equals idx + sIdx, for example 201.
                item.nID = System.Convert.ToInt32(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(idx + sIdx));
                item.PortName = "COM" + Microsoft.VisualBasic.CompilerServices.Conversions.ToString(idx + sIdx);
                item.SerialNo = "60000" + Microsoft.VisualBasic.Strings.Format(idx + sIdx, "000");
                item.Type = "ITN";
                item.GroupID = 0;
                ListupVCP.gITVCPItemList.Add(item);

                USB_ST_DATA data = new USB_ST_DATA();
                data.ItnDeviceId = item.Type + "-" + item.SerialNo;
                data.NewOldType = ComPortConnect.CON_OLD;
                CommonModuleHelper.AddUsbSTData(item.PortName, data);
            }

            sIdx = 210;
            // Adds three ITN units on COM210 to COM212, marked CON_NEW with full identity data
            // padded to three digits. For example, idx 1 gives Model ID-P0211 and SerialNo
            // 100400211.
            for (idx = 0; idx <= 2; idx++)
            {
                ListupVCP.ITVCPItemList item = default(ListupVCP.ITVCPItemList);
                item.nID = System.Convert.ToInt32(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(idx + sIdx));
                item.PortName = "COM" + Microsoft.VisualBasic.CompilerServices.Conversions.ToString(idx + sIdx);
                item.SerialNo = "69999" + Microsoft.VisualBasic.Strings.Format(idx + sIdx, "000");
                item.Type = "ITN";
                item.GroupID = 0;
                ListupVCP.gITVCPItemList.Add(item);

                USB_ST_DATA data = new USB_ST_DATA();
                data.UserMngNo = "STOOL " + Microsoft.VisualBasic.Strings.Format(idx + sIdx, "000");
                data.Model = "ID-P0" + Microsoft.VisualBasic.Strings.Format(idx + sIdx, "000");
                data.ProductCode = "100-10-" + Microsoft.VisualBasic.Strings.Format(idx + sIdx, "000");
                data.SerialNo = "100400" + Microsoft.VisualBasic.Strings.Format(idx + sIdx, "000");
                data.ItnDeviceId = item.Type + "-" + item.SerialNo;
                data.NewOldType = ComPortConnect.CON_NEW;
                data.Batery = "100%";
                data.CalibeDay = "2021/01/01";

                if (idx <= 2)
                {
                    data.Unit = "mm";
                }
                else if (idx <= 4)
                {
                    data.Unit = "in";
                }
                else
                {
                    data.Unit = string.Empty;
                }

                CommonModuleHelper.AddUsbSTData(item.PortName, data);
            }

            sIdx = 220;
            // Adds three FSW units. Their serial is plain concatenation without padding, for
            // example 2009110220 for COM220.
            for (idx = 0; idx <= 2; idx++)
            {
                ListupVCP.ITVCPItemList item = default(ListupVCP.ITVCPItemList);
                item.nID = System.Convert.ToInt32(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(idx + sIdx));
                item.PortName = "COM" + Microsoft.VisualBasic.CompilerServices.Conversions.ToString(idx + sIdx);
                item.SerialNo = "2009110" + Microsoft.VisualBasic.CompilerServices.Conversions.ToString(idx + sIdx);
                item.Type = "FSW";
                item.GroupID = 0;
                ListupVCP.gITVCPItemList.Add(item);
                USB_ST_DATA data = new USB_ST_DATA();
                data.ItnDeviceId = item.Type + "-" + item.SerialNo;
                data.NewOldType = ComPortConnect.CON_OLD;
                CommonModuleHelper.AddUsbSTData(item.PortName, data);
            }

            sIdx = 230;
            // Adds one old-type DP1 unit on COM230 with serial 30000230.
            for (idx = 0; idx <= 0; idx++)
            {
                ListupVCP.ITVCPItemList item = default(ListupVCP.ITVCPItemList);
                item.nID = System.Convert.ToInt32(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(idx + sIdx));
                item.PortName = "COM" + Microsoft.VisualBasic.CompilerServices.Conversions.ToString(idx + sIdx);
                item.SerialNo = "30000" + Microsoft.VisualBasic.Strings.Format(idx + sIdx, "000");
                item.Type = "DP1";
                item.GroupID = 0;
                ListupVCP.gITVCPItemList.Add(item);

                USB_ST_DATA data = new USB_ST_DATA();
                data.ItnDeviceId = item.Type + "-" + item.SerialNo;
                data.NewOldType = ComPortConnect.CON_OLD;
                CommonModuleHelper.AddUsbSTData(item.PortName, data);
            }
        }

        /// <summary>
        /// テスト用に通信ポートをファイルから読み込み
        /// </summary>
        public static void DebugReadPNPDeviceITVCPInfoFromFile()
        {
            // These separators cut both the port description and the device-id text into tokens.
            string[] strPnpId = { "(", ")", "\\", "&", "_", "+" }; // PnpId分解用
            string strPortName, strPnpDeviceId, strSerialNo, strVidPid, strPnpIdLine, strType;  // ポート、ID、S/N、VID/PID、PnpId、種別
            int nDriverId, nBusNo, nGroupId;

            // New IDs continue after the current list, so nine existing entries give ID 10 to the
            // first row read. The counter grows only when a row is added.
            nDriverId = ListupVCP.gITVCPItemList.Count + 1;
            strPortName = "";
            strSerialNo = "";

            int itnVersion;

            string txtPath = "vcp-debug.csv";
            System.IO.StreamReader sr = null;

            try
            {
                System.IO.FileInfo fi = new System.IO.FileInfo(txtPath);

                // A missing file leaves the list untouched.
                if (fi.Exists == false)
                {
                    return;
                }
                sr = new System.IO.StreamReader(txtPath);

                while (sr.Peek() >= 0)
                {
                    // Columns used: 0 is the device-id line, 2 the port description and 4 the
                    // integer version. Rows whose column 2 lacks COM are ignored.
                    string[] parts = sr.ReadLine().Split(',');
                    string id = parts[2];

                    nBusNo = 0;

                    if (id.Contains("COM"))
                    {
                        strPnpDeviceId = parts[2];
                        strPnpIdLine = parts[0];
                        itnVersion = int.Parse(parts[4]);

                        // A description such as "Port (COM5)" splits on the brackets into "Port ",
                        // "COM5" and an empty tail, so element 1 is the port name.
                        string[] items = strPnpDeviceId.Split(strPnpId, StringSplitOptions.None);
                        string[] items1 = strPnpIdLine.Split(strPnpId , StringSplitOptions.None);

                        // COM、VID/PID、S/Nを取得
                        strPortName = items[1];
                        // Index 5 is read, so a line with fewer than six parts is skipped.
                        if (items1.Length > 5)
                        {
                            // For a line such as A\B_0FE7&C_4001\S1 the tokens are A, B, 0FE7, C,
                            // 4001 and S1. Element 2 is matched against 0FE7, element 4 selects
                            // the type, and element 5 is the serial.
                            strSerialNo = items1[5];
                            strVidPid = items1[4];
                            string g = items1[2];

                            nGroupId = 0;
                            // The token is upper-cased with a fixed en-US culture, so the match
                            // does not depend on the machine's locale. A row that fails the match
                            // is skipped.
                            if (g.ToUpper(new System.Globalization.CultureInfo("en-US", false)) == "0FE7")
                            {
                                if (strVidPid == "4001")
                                {
                                    strType = "ITN";
                                }
                                else if (strVidPid == "4002")
                                {
                                    strType = "FSW";
                                }
                                else if (strVidPid == "400A")
                                {
                                    strType = "DP1";
                                }
                                else if (strVidPid == "2002")
                                {
                                    strType = "UWR";
                                    nBusNo = -1;
                                    string tryString = string.Empty;
                                    // For UWR the port is asked up to five times until
                                    // GetUWRDeviceInfo returns something other than -1. The group
                                    // text is then parsed into nGroupId, which stays 0 if the text
                                    // is not numeric, and the serial may be overwritten.
                                    for (int t = 0; t < 5; t++)
                                    {
                                        nBusNo = CommonModule.GetUWRDeviceInfo(strPortName, ref tryString, ref strSerialNo);
                                        if (nBusNo != -1)
                                        {
                                            int.TryParse(tryString, out nGroupId);
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    // A row with an unknown type code is skipped without using up
                                    // an ID.
                                    continue;
                                }

                                // Other types keep nBusNo at 0 and are always added. A UWR row is
                                // added only when the lookup returned 0, and not after five
                                // results of -1.
                                if (nBusNo == 0)
                                {
                                    ListupVCP.ITVCPItemList item = default(ListupVCP.ITVCPItemList);
                                    item.nID = nDriverId;
                                    item.PortName = strPortName;
                                    item.SerialNo = strSerialNo;
                                    item.Type = strType;
                                    item.GroupID = nGroupId;
                                    item.ItnWfVersion = itnVersion;

                                    ListupVCP.gITVCPItemList.Add(item);

                                    nDriverId = nDriverId + 1;
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // Any exception, such as a short row or a non-numeric version, stops reading at
                // that row. Rows added before it stay in the list, and the reader is still closed
                // here.
                if (sr != null)
                {
                    sr.Close();
                }
            }
        }
    }
}

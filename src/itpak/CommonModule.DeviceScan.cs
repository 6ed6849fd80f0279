/*
 * Finds and validates the hardware the program talks to: a USB HID dongle whose serial number must
 * carry a version at least equal to the running assembly's, the virtual COM ports of attached
 * devices, and the wireless units reached through those ports. SetTargetCommPortInfo and
 * IsInvalidCommPortInfo both walk m_GroupDataList, branch on m_nTaskProcess and filter duplicate
 * device IDs in the same way; the first fills the task port lists, the second fills
 * m_InvalidDeviceIDInfo and m_bCommErrorTask. For type 10 devices IsInvalidCommPortInfo queries
 * the unit through GetSpecifiedUWTDeviceInfo, which, like GetUWRDeviceInfo, sends one
 * carriage-return-terminated command, polls for a reply ending in a carriage return and parses
 * fixed character positions. The remaining helpers shorten strings for display and look up entries
 * in the m_sUWAVETArray and m_sUWAVERComPortArray tables.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Drawing;
using System.IO.Ports;
using System.Management;
using System.Net.Mail;
using System.Net.Sockets;
using System.Reflection;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Controls;
using System.Windows.Media;

using static itpak.Solronix.ComLogger;
using itpak;
using System.Diagnostics.CodeAnalysis;
using System.Security.Authentication;
using Mode = itpak.Solronix.CommonModuleHelper;
using Mod = itpak.Solronix.FormMainHelper;
using i = itpak.Solronix.ComPortDebug;
using POI = System.Drawing.Point;
using SIZ = System.Drawing.Size;

namespace itpak
{
    public static partial class CommonModule
    {
        /// <summary>
        /// Enumerates HID device paths, opens each one, and sets m_myDeviceDetected when a device
        /// with the expected vendor and product IDs reports a serial number whose first three
        /// characters, read as a decimal number, are at least the version built from this assembly.
        /// A handle whose IDs match is left open in m_hIDHandle. Exceptions are logged, and the
        /// flag's value at that moment is returned.
        /// </summary>
        static bool FindTheHid()
        {
            string path = "CommonModule.FindTheHid";
            try
            {
                Guid hidGUID = System.Guid.Empty;

                // The loop below runs memberIndex from 0 through this array's upper bound as it
                // stands after FindDeviceFromGuid, so that length sets the number of CreateFile
                // attempts; with 128 slots, indexes 0 to 127 are tried.
                string[] devicePathName = new string[128]; //* Returned DevicePath */
                FileIOApiDeclarations.SECURITY_ATTRIBUTES securityAttributes = new FileIOApiDeclarations.SECURITY_ATTRIBUTES();

                // Cleared first so that a run that finds no matching device, or in which
                // FindDeviceFromGuid returns false, reports false.
                m_myDeviceDetected = false;

                securityAttributes.lpSecurityDescriptor = System.IntPtr.Zero;
                securityAttributes.bInheritHandle = true;
                // nLength must hold the marshalled size of the structure, which Win32 reads to
                // know how much of it is valid; the size depends only on the type, not on the
                // field values set above.
                securityAttributes.nLength = System.Runtime.InteropServices.Marshal.SizeOf(securityAttributes);
                // Expected vendor and product IDs, compared with the values that
                // HidD_GetAttributes reports for each opened device.
                short vendorID = 4071;
                short productID = 16387;

                // HidD_GetHidGuid fills in the device interface GUID of the HID class;
                // FindDeviceFromGuid uses it to collect the paths of the HID devices that are
                // present.
                HidApiDeclarations.HidD_GetHidGuid(ref hidGUID); //* Get the GUID from Windows. */
                hidGUID.ToString();
                // When FindDeviceFromGuid returns false, the loop is skipped and the cleared flag,
                // false, is returned.
                if (m_myDeviceManagement.FindDeviceFromGuid(hidGUID, ref devicePathName))
                {
                    int memberIndex = 0;
                    do
                    {
                        // Open the device handle and store it in the
                        // Device fields
                        m_hIDHandle = FileIOApiDeclarations.CreateFile(devicePathName[memberIndex], FileIOApiDeclarations.GENERIC_WRITE, FileIOApiDeclarations.FILE_SHARE_READ | FileIOApiDeclarations.FILE_SHARE_WRITE, ref securityAttributes, FileIOApiDeclarations.OPEN_EXISTING, 0, 0);
                        Marshal.GetLastWin32Error();

                        // Only a handle that opened can be queried; a failed open moves straight
                        // on to the next index.
                        if ((m_hIDHandle != FileIOApiDeclarations.INVALID_HANDLE_VALUE))
                        {
                            // HidD_GetAttributes requires Size to hold the structure size before
                            // the call, or the call can fail.
                            m_myHID.m_deviceAttributes.Size = Marshal.SizeOf(m_myHID.m_deviceAttributes);
                            if ((HidApiDeclarations.HidD_GetAttributes(m_hIDHandle, ref m_myHID.m_deviceAttributes)))
                            {
                                // A HID device with other IDs is not the dongle, so its handle is
                                // closed before moving on; a handle whose IDs match is kept open
                                // whatever the serial check below decides.
                                if ((m_myHID.m_deviceAttributes.VendorID == vendorID && m_myHID.m_deviceAttributes.ProductID == productID))
                                {
                                    // HidD_GetSerialNumberString writes a UTF-16 string into the
                                    // buffer starting at serialNumber[0]; 126 is the byte length
                                    // passed, so the last of the 127 bytes is not written by the
                                    // call.
                                    byte[] serialNumber = new byte[127];
                                    if ((Conversions.ToBoolean(HidApiDeclarations.HidD_GetSerialNumberString(m_hIDHandle, ref serialNumber[0], 126))))
                                    {
                                        // The software version is built from the two-digit major
                                        // followed by the minor as written: version 3.5 gives "03"
                                        // + "5" = "035", parsed below as 35, and version 3.12
                                        // gives "0312", parsed as 312.
                                        Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                                        string sMajor = version.Major.ToString("D2"); 
                                        string sMinor = version.Minor.ToString();
                                        string sVersion = sMajor + sMinor;

                                        // The first three UTF-16 characters of the serial number
                                        // are parsed in base 10, so a serial beginning "036" gives
                                        // 36; any non-digit there makes Convert.ToInt32 throw,
                                        // which lands in the catch below.
                                        short nDongleVer = Conversions.ToShort(Convert.ToInt32(Strings.Left(System.Text.Encoding.Unicode.GetString(serialNumber), 3), 10));
                                        short nSWVer = Conversions.ToShort(Convert.ToInt32(sVersion, 10));
                                        // A dongle at or above the software version passes: with
                                        // the software at 35, a dongle value of 35 or 36 sets the
                                        // flag and 34 clears it.
                                        if (nDongleVer >= nSWVer)
                                        {
                                            m_myDeviceDetected = true;
                                        }
                                        else
                                        {
                                            m_myDeviceDetected = false;
                                        }
                                    }
                                    else
                                    {
                                        m_myDeviceDetected = false;
                                    }
                                }
                                else
                                {
                                    m_myDeviceDetected = false;
                                    FileIOApiDeclarations.CloseHandle(m_hIDHandle);
                                }
                            }
                            else
                            {
                                //* There was a problem in retrieving the information. */
                                m_myDeviceDetected = false;
                                FileIOApiDeclarations.CloseHandle(m_hIDHandle);
                            }
                        }

                        memberIndex = memberIndex + 1;
                    } while (memberIndex != Information.UBound(devicePathName, 1) + 1);
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a non-numeric serial prefix, is logged, and the method
                // then returns the flag as it stood when the exception was thrown.
                Log.Exception(path, ex);
            }
            return m_myDeviceDetected;
        }

        /// <summary>
        /// Returns true when FindTheHidWithWMI reports the dongle. Otherwise it shows the two
        /// dongle-check resource messages joined by a line break through DisplayError, with sender
        /// passed on, and returns false. FindTheHid above is not called on this path.
        /// </summary>
        public static bool CheckUSBDongle(object sender)
        {
            // 線形探査を WMI から処理の切り分け
            bool isDetected = FindTheHidWithWMI();
            if (isDetected)
            {
                return true;
            }
            else
            {
                var message = ResourceModule.gUSBDongleCheck1 + "\r\n" + ResourceModule.gUSBDongleCheck2;
                DisplayError(sender, message, ResourceModule.gCaption1);
                return false;
            }
        }

        /// <summary>
        /// Refreshes ListupVCP.gITVCPItemList, the devices found on virtual COM ports, then checks
        /// their connection state. When chkComFlag is set, it hands closeFlag and progresFlag
        /// unchanged to Mod.CheckOepnCom. When no device is listed, m_VCPITDevicesInfo is reset to
        /// an empty array instead, so later code sees zero devices rather than an earlier list.
        /// </summary>
        public static void CheckITVCPDevices(bool closeFlag, bool progresFlag, bool chkComFlag)
        {
            string path = "CommonModule.CheckITVCPDevices";
            Log.Debug(path, "Start");
            // In TCP debug mode a dummy scan replaces the real PNP query, and both branches then
            // go through the ComPortDebug helper aliased as i; methods below that declare a local
            // int named i hide that alias inside their bodies.
            if (Mode.IsTcpDebugMode)
            {
                // 1 機器の ComPort を検索する 
                i.GetPNPDeviceITVCPInfoDummy();

                // 2 機器の ComPort 情報をファイルから取得する
                i.DebugReadPNPDeviceITVCPInfoFromFile();
            }
            else
            {
                // 1 機器の ComPort を検索する 
                ListupVCP.GetPNPDeviceITVCPInfo();

                // 2 機器の ComPort 情報をファイルから取得する
                i.DebugReadPNPDeviceITVCPInfoFromFile();
            }

            // EnableCheckITVCPDevices and the port check run only when the scan listed at least
            // one device.
            if (ListupVCP.gITVCPItemList.Count > 0)
            {
                // 3 機器の接続状態を確認する
                EnableCheckITVCPDevices();

                // ここで Comport のオープン処理は実施しない
                // 必要な機材だけに絞って実施する
                if (chkComFlag)
                {
                    // 基準年月日で使用する通信経路のチェックを行う
                    Mod.CheckOepnCom(closeFlag, progresFlag);
                }
            }
            else
            {
                m_VCPITDevicesInfo = new USBIT_DATA[(0)];
            }

            Log.Debug(path, "End");
        }

        // comport 変数を変えないように変更する
        public static void SetTargetCommPortInfo()
        {
            // Rebuilds m_strTaskComPort and m_strTaskComPortFSW from m_GroupDataList. Each device
            // ID takes its port from GetITComPortFromDeviceID and its state from IsEnabledDevice,
            // and because strDeviceInfo is shared by every group, an ID is added at most once over
            // the whole call. Types 0, 2, 10, 12, 20 and 22 go to m_strTaskComPort; types 1 and 3
            // and the fixed-point zone IDs go to m_strTaskComPortFSW. Any other type is recorded
            // as seen but added to neither list. Only m_nTaskProcess 0 and 1 do any work, and
            // other values leave both lists empty.
            string strDeviceID;
            string strComPort;
            bool bEnabled;
            int i, j;
            int nDeviceType;
            // Seen-ID list for the duplicate filter. It starts with one placeholder element, so
            // nDeviceInfoCount, not IndexOf, decides the first insert; Array.Resize to length 1
            // then keeps that slot, and it is overwritten with the first ID.
            string[] strDeviceInfo = { "" };
            int nDeviceInfoCount = 0; // 構造体配列のｲﾝﾃﾞｯｸｽ
            bool bAddData;
            int nIndex;

            // Both lists are cleared up front, so each call replaces the previous result rather
            // than extending it.
            m_strTaskComPort.Clear();
            m_strTaskComPortFSW.Clear();
            for (i = 0; i <= Information.UBound(m_GroupDataList, 1); i++)
            {
                // 検査対象機器の情報（機器IDとｼﾘｱﾙO情報）を設定する
                if (m_nTaskProcess == 0) // 作成時
                {
                    for (j = 0; j <= m_GroupDataList[i].DeviceCount - 1; j++)
                    {
                        nDeviceType = m_GroupDataList[i].DeviceType[j];
                        // In create mode, type 99 entries are skipped entirely, including the
                        // fixed-point zone loop attached to them; modify mode below has no such
                        // filter.
                        if (nDeviceType != 99) // 中継器以外
                        {
                            for (int k = 0; k <= m_GroupDataList[i].DeviceIDCount[j] - 1; k++)
                            {
                                strDeviceID = m_GroupDataList[i].DeviceID[j][k];
                                strComPort = GetITComPortFromDeviceID(strDeviceID, nDeviceType);
                                bEnabled = IsEnabledDevice(strDeviceID);

                                // Duplicate filter: for IDs A, B, A, the first A and B are
                                // appended to strDeviceInfo and added, while the second A finds
                                // index 0 and is dropped, even when it appears under a different
                                // device type.
                                bAddData = true;
                                // 重複データのﾁｪｯｸ
                                if (nDeviceInfoCount == 0)
                                {
                                    nIndex = -1;
                                }
                                else
                                {
                                    nIndex = Array.IndexOf(strDeviceInfo, strDeviceID);
                                }
                                if (nIndex == -1)
                                {
                                    Array.Resize(ref strDeviceInfo, nDeviceInfoCount + 1);
                                    strDeviceInfo[nDeviceInfoCount] = strDeviceID;
                                    nDeviceInfoCount = nDeviceInfoCount + 1;
                                }
                                else
                                {
                                    bAddData = false;
                                }
                                if (bAddData)
                                {
                                    COMPORT_INFO tempco = new COMPORT_INFO();
                                    tempco.DeviceID = strDeviceID;
                                    tempco.COMPort = strComPort;
                                    tempco.Enabled = bEnabled;
                                    tempco.DeviceType = nDeviceType;
                                    // The non-short-circuit | evaluates every comparison, which
                                    // gives the same result as || for these plain integer tests.
                                    if (nDeviceType == 0 | nDeviceType == 2 | nDeviceType == 20 | nDeviceType == 22 | nDeviceType == 10 | nDeviceType == 12)
                                    {
                                        m_strTaskComPort.Add(tempco);
                                    }
                                    else if (nDeviceType == 1 | nDeviceType == 3)
                                    {
                                        m_strTaskComPortFSW.Add(tempco);
                                    }
                                }
                            }

                            // 定点ZONEﾁｪｯｸ
                            int count;
                            // For TaskType 2, each device j has its own zone list in FSWCount[j]
                            // and FSWID[j]. Otherwise the single list at index 0 is read again for
                            // every j, and the duplicate filter keeps its IDs from being added
                            // more than once.
                            if (m_GroupDataList[i].TaskType == 2)
                            {
                                count = m_GroupDataList[i].FSWCount[j];
                            }
                            else
                            {
                                count = m_GroupDataList[i].FSWCount[0];
                            }

                            for (int k = 0; k <= count - 1; k++)
                            {
                                if (m_GroupDataList[i].TaskType == 2)
                                {
                                    strDeviceID = m_GroupDataList[i].FSWID[j][k];
                                }
                                else
                                {
                                    strDeviceID = m_GroupDataList[i].FSWID[0][k];
                                }
                                // Zone IDs are always looked up as type 1, the same type that
                                // routes regular devices to the FSW list.
                                strComPort = GetITComPortFromDeviceID(strDeviceID, 1);

                                bEnabled = IsEnabledDevice(strDeviceID);
                                bAddData = true;
                                // 重複データのﾁｪｯｸ
                                if (nDeviceInfoCount == 0)
                                {
                                    nIndex = -1;
                                }
                                else
                                {
                                    nIndex = Array.IndexOf(strDeviceInfo, strDeviceID);
                                }
                                if (nIndex == -1)
                                {
                                    Array.Resize(ref strDeviceInfo, nDeviceInfoCount + 1);
                                    strDeviceInfo[nDeviceInfoCount] = strDeviceID;
                                    nDeviceInfoCount = nDeviceInfoCount + 1;
                                }
                                else
                                {
                                    bAddData = false;
                                }
                                if (bAddData)
                                {
                                    // Zone entries leave DeviceType unset, unlike the device
                                    // entries above, which copy nDeviceType.
                                    COMPORT_INFO tempco = new COMPORT_INFO();
                                    tempco.DeviceID = strDeviceID;
                                    tempco.COMPort = strComPort;
                                    tempco.Enabled = bEnabled;
                                    m_strTaskComPortFSW.Add(tempco);
                                }
                            }
                        }
                    }
                }
                else if (m_nTaskProcess == 1) // 修正時
                {
                    // Modify mode repeats the create-mode walk without the type 99 filter and
                    // takes zone IDs from index 0 whatever the TaskType.
                    for (j = 0; j <= m_GroupDataList[i].DeviceCount - 1; j++)
                    {
                        nDeviceType = m_GroupDataList[i].DeviceType[j];
                        for (int k = 0; k <= m_GroupDataList[i].DeviceIDCount[j] - 1; k++)
                        {
                            strDeviceID = m_GroupDataList[i].DeviceID[j][k];
                            strComPort = GetITComPortFromDeviceID(strDeviceID, nDeviceType);
                            bEnabled = IsEnabledDevice(strDeviceID);

                            bAddData = true;
                            // 重複データのﾁｪｯｸ
                            if (nDeviceInfoCount == 0)
                            {
                                nIndex = -1;
                            }
                            else
                            {
                                nIndex = Array.IndexOf(strDeviceInfo, strDeviceID);
                            }
                            if (nIndex == -1)
                            {
                                Array.Resize(ref strDeviceInfo, nDeviceInfoCount + 1);
                                strDeviceInfo[nDeviceInfoCount] = strDeviceID;
                                nDeviceInfoCount = nDeviceInfoCount + 1;
                            }
                            else
                            {
                                bAddData = false;
                            }
                            if (bAddData)
                            {
                                COMPORT_INFO tempco = new COMPORT_INFO();
                                tempco.DeviceID = strDeviceID;
                                tempco.COMPort = strComPort;
                                tempco.Enabled = bEnabled;
                                tempco.DeviceType = nDeviceType;
                                if (nDeviceType == 0 | nDeviceType == 2 | nDeviceType == 20 | nDeviceType == 22 | nDeviceType == 10 | nDeviceType == 12)
                                {
                                    m_strTaskComPort.Add(tempco);
                                }
                                else if (nDeviceType == 1 | nDeviceType == 3)
                                {
                                    m_strTaskComPortFSW.Add(tempco);
                                }
                            }
                        }

                        // This loop sits inside the device loop, so it runs again for every j;
                        // after the first pass every zone ID is already in strDeviceInfo, and
                        // nothing more is added.
                        for (int k = 0; k <= m_GroupDataList[i].FSWCount[0] - 1; k++)
                        {
                            strDeviceID = m_GroupDataList[i].FSWID[0][k];
                            strComPort = GetITComPortFromDeviceID(strDeviceID, 1);
                            // 付箋対応追加　2013/09/09
                            bEnabled = IsEnabledDevice(strDeviceID);
                            bAddData = true;
                            // 重複データのﾁｪｯｸ
                            if (nDeviceInfoCount == 0)
                            {
                                nIndex = -1;
                            }
                            else
                            {
                                nIndex = Array.IndexOf(strDeviceInfo, strDeviceID);
                            }
                            if (nIndex == -1)
                            {
                                Array.Resize(ref strDeviceInfo, nDeviceInfoCount + 1);
                                strDeviceInfo[nDeviceInfoCount] = strDeviceID;
                                nDeviceInfoCount = nDeviceInfoCount + 1;
                            }
                            else
                            {
                                bAddData = false;
                            }
                            if (bAddData)
                            {
                                COMPORT_INFO tempco = new COMPORT_INFO();
                                tempco.DeviceID = strDeviceID;
                                tempco.COMPort = strComPort;
                                tempco.Enabled = bEnabled;
                                m_strTaskComPortFSW.Add(tempco);
                            }
                        }
                    }
                }
            }
        }


        // 無効な CommPort 情報を確認する
        public static void IsInvalidCommPortInfo()
        {
            // Builds m_InvalidDeviceIDInfo with one row per group listing the device IDs that fail
            // validation, then sets m_bCommErrorTask when any row exists. A device fails when
            // IsEnabledDevice is false. A type 10 device also fails when GetSpecifiedUWTDeviceInfo
            // returns non-zero or reports a serial other than the stored UWaveTDeviceID. Other
            // types fail when Mod.IsCheckTwoDevice rejects them, and zone IDs are checked only for
            // their enabled state. Type 10 checks open the serial port and can show dialogs, so
            // this call can wait on the user.
            int i, j;
            string strDeviceID;
            string strComPort;
            bool bEnabled;
            int nDeviceType;
            string[] strDeviceInfo = { "" };
            int nDeviceInfoCount = 0;  // 構造体配列のｲﾝﾃﾞｯｸｽ
            bool bAddData;
            string strGroupID = "";
            string strChannel = "";
            string strSerialNo = "";
            int nMode = 0;
            int nDeviceCount = 0;
            bool blsCheck;
            int nIndex;

            // カウント数の初期化
            m_InvalidDeviceIDInfo = new string[(0)][];

            for (i = 0; i <= Information.UBound(m_GroupDataList, 1); i++)
            {
                // 表示機器の情報（機器IDとｼﾘｱﾙO情報）を設定する
                strDeviceInfo = new string[(0)];
                nDeviceInfoCount = 0;
                // Growing the outer array adds a null row for group i; the row stays null unless
                // an invalid ID is found, and that null is what the final loop tests.
                Array.Resize(ref m_InvalidDeviceIDInfo, i + 1);
                nDeviceCount = 0;
                if (m_nTaskProcess == 0) // 作成時
                {
                    for (j = 0; j <= m_GroupDataList[i].DeviceCount - 1; j++)
                    {
                        nDeviceType = m_GroupDataList[i].DeviceType[j];
                        if (nDeviceType != 99) // 中継器以外
                        {
                            for (int k = 0; k <= m_GroupDataList[i].DeviceIDCount[j] - 1; k++)
                            {
                                strDeviceID = m_GroupDataList[i].DeviceID[j][k];
                                strComPort = GetITComPortFromDeviceID(strDeviceID, nDeviceType);

                                bEnabled = IsEnabledDevice(strDeviceID);
                                blsCheck = false;
                                // 無効な機器か確認する
                                if (!bEnabled)
                                {
                                    blsCheck = true;
                                }
                                else if (nDeviceType == 10)  // 空間用UWAVE-T機器
                                {
                                    // d2 pads the group number to two digits, so 5 becomes "05",
                                    // matching the two-character group field that
                                    // GetSpecifiedUWTDeviceInfo puts into its command.
                                    strGroupID = string.Format("{0:d2}", m_GroupDataList[i].UWaveGroupID[j][k]);
                                    strChannel = m_GroupDataList[i].UWaveTChannel[j][k];
                                    int nRet = -1;
                                    // GetSpecifiedUWTDeviceInfo returns -1 when the user cancels
                                    // its retry dialog; the query is then sent again, and any
                                    // other value ends the loop.
                                    while (nRet == -1)
                                    {
                                        nRet = GetSpecifiedUWTDeviceInfo(strComPort, strGroupID, strChannel, ref strSerialNo, ref nMode);
                                    }
                                    // Any non-zero result, including 1 for an error reply and -10
                                    // for an exception, marks the device invalid.
                                    if (nRet != 0) // 通信エラーの場合
                                    {
                                        blsCheck = true;
                                    }
                                    else if ((strSerialNo ?? "") != (m_GroupDataList[i].UWaveTDeviceID[j][k] ?? ""))
                                    {
                                        blsCheck = true;
                                    }
                                }
                                else
                                {
                                    // 2013/06/28 追加
                                    // 検査機器の組合せが不正な入力になってないか
                                    var deviceInfo = new Main_Module.DeviceInfo
                                    {
                                        ItnCom = strComPort,
                                    };
                                    // IsCheckTwoDevice receives only the COM port, the group by
                                    // reference and j as the device index; a false result marks
                                    // the device invalid.
                                    if (!Mod.IsCheckTwoDevice(deviceInfo, ref m_GroupDataList[i], j))
                                    {
                                        blsCheck = true;
                                    }
                                }
                                // Invalid IDs pass through the same duplicate filter before being
                                // appended to row i; Array.Resize on a null row creates a
                                // one-element array, which is how the row first comes into being.
                                if (blsCheck)
                                {
                                    bAddData = true;
                                    // 重複データのﾁｪｯｸ
                                    if (nDeviceInfoCount == 0)
                                    {
                                        nIndex = -1;
                                    }
                                    else
                                    {
                                        nIndex = Array.IndexOf(strDeviceInfo, strDeviceID);
                                    }
                                    if (nIndex == -1)
                                    {
                                        Array.Resize(ref strDeviceInfo, nDeviceInfoCount + 1);
                                        strDeviceInfo[nDeviceInfoCount] = strDeviceID;
                                        nDeviceInfoCount = nDeviceInfoCount + 1;
                                    }
                                    else
                                    {
                                        bAddData = false;
                                    }
                                    if (bAddData)
                                    {
                                        Array.Resize(ref m_InvalidDeviceIDInfo[i], nDeviceCount + 1);
                                        m_InvalidDeviceIDInfo[i][nDeviceCount] = strDeviceID;
                                        nDeviceCount = nDeviceCount + 1;
                                    }
                                }
                            }

                            // 定点ZONEﾁｪｯｸ
                            int count;
                            // The zone list is chosen by the same TaskType 2 rule as in
                            // SetTargetCommPortInfo.
                            if (m_GroupDataList[i].TaskType == 2)
                            {
                                count = m_GroupDataList[i].FSWCount[j];
                            }
                            else
                            {
                                count = m_GroupDataList[i].FSWCount[0];
                            }
                            for (int k = 0; k <= count - 1; k++)
                            {
                                if (m_GroupDataList[i].TaskType == 2)
                                {
                                    strDeviceID = m_GroupDataList[i].FSWID[j][k];
                                }
                                else
                                {
                                    strDeviceID = m_GroupDataList[i].FSWID[0][k];
                                }
                                strComPort = GetITComPortFromDeviceID(strDeviceID, 1);

                                bEnabled = IsEnabledDevice(strDeviceID);
                                // Zone IDs are judged only by IsEnabledDevice; no serial query or
                                // pairing check is made for them.
                                if (!bEnabled)
                                {
                                    bAddData = true;
                                    // 重複データのﾁｪｯｸ
                                    if (nDeviceInfoCount == 0)
                                    {
                                        nIndex = -1;
                                    }
                                    else
                                    {
                                        nIndex = Array.IndexOf(strDeviceInfo, strDeviceID);
                                    }
                                    if (nIndex == -1)
                                    {
                                        Array.Resize(ref strDeviceInfo, nDeviceInfoCount + 1);
                                        strDeviceInfo[nDeviceInfoCount] = strDeviceID;
                                        nDeviceInfoCount = nDeviceInfoCount + 1;
                                    }
                                    else
                                    {
                                        bAddData = false;
                                    }
                                    if (bAddData)
                                    {
                                        Array.Resize(ref m_InvalidDeviceIDInfo[i], nDeviceCount + 1);
                                        m_InvalidDeviceIDInfo[i][nDeviceCount] = strDeviceID;
                                        nDeviceCount = nDeviceCount + 1;
                                    }
                                }
                            }
                        }
                    }
                }
                else if (m_nTaskProcess == 1) // 修正時
                {
                    // Modify mode applies the same three checks to every device, with no type 99
                    // filter.
                    for (j = 0; j <= m_GroupDataList[i].DeviceCount - 1; j++)
                    {
                        nDeviceType = m_GroupDataList[i].DeviceType[j];
                        for (int k = 0; k <= m_GroupDataList[i].DeviceIDCount[j] - 1; k++)
                        {
                            strDeviceID = m_GroupDataList[i].DeviceID[j][k];
                            strComPort = GetITComPortFromDeviceID(strDeviceID, nDeviceType);
                            bEnabled = IsEnabledDevice(strDeviceID);
                            blsCheck = false;

                            // 無効な機器か確認する
                            if (!bEnabled)
                            {
                                blsCheck = true;
                            }
                            else if (nDeviceType == 10)  // 空間用UWAVE-T機器
                            {
                                strGroupID = string.Format("{0:d2}", m_GroupDataList[i].UWaveGroupID[j][k]);
                                strChannel = m_GroupDataList[i].UWaveTChannel[j][k];
                                int nRet = -1;
                                while (nRet == -1)
                                {
                                    nRet = GetSpecifiedUWTDeviceInfo(strComPort, strGroupID, strChannel, ref strSerialNo, ref nMode);
                                }
                                if (nRet != 0) // 通信エラーの場合
                                {
                                    blsCheck = true;
                                }
                                else if ((strSerialNo ?? "") != (m_GroupDataList[i].UWaveTDeviceID[j][k] ?? ""))
                                {
                                    blsCheck = true;
                                }
                            }
                            else
                            {
                                // 2013/06/28 追加
                                // 検査機器の組合せが不正な入力になってないか
                                var deviceInfo = new Main_Module.DeviceInfo
                                {
                                    ItnCom = strComPort,
                                };
                                if (!Mod.IsCheckTwoDevice(deviceInfo, ref m_GroupDataList[i], j))
                                {
                                    blsCheck = true;
                                }
                            }
                            if (blsCheck)
                            {
                                bAddData = true;
                                // 重複データのﾁｪｯｸ
                                if (nDeviceInfoCount == 0)
                                {
                                    nIndex = -1;
                                }
                                else
                                {
                                    nIndex = Array.IndexOf(strDeviceInfo, strDeviceID);
                                }
                                if (nIndex == -1)
                                {
                                    Array.Resize(ref strDeviceInfo, nDeviceInfoCount + 1);
                                    strDeviceInfo[nDeviceInfoCount] = strDeviceID;
                                    nDeviceInfoCount = nDeviceInfoCount + 1;
                                }
                                else
                                {
                                    bAddData = false;
                                }
                                if (bAddData)
                                {
                                    Array.Resize(ref m_InvalidDeviceIDInfo[i], nDeviceCount + 1);
                                    m_InvalidDeviceIDInfo[i][nDeviceCount] = strDeviceID;
                                    nDeviceCount = nDeviceCount + 1;
                                }
                            }
                        }
                    }
                    // Here the zone loop runs once per group, after the device loop, and reuses j
                    // as its index.
                    for (j = 0; j <= m_GroupDataList[i].FSWCount[0] - 1; j++) // 定点ZONEには MODE_TASK = 0 の場合しかないので m_GroupDataList(i).FSWCount(0) を比較する
                    {
                        strDeviceID = m_GroupDataList[i].FSWID[0][j];
                        strComPort = GetITComPortFromDeviceID(strDeviceID, 1);

                        bEnabled = IsEnabledDevice(strDeviceID);

                        if (!bEnabled)
                        {
                            bAddData = true;
                            // 重複データのﾁｪｯｸ
                            if (nDeviceInfoCount == 0)
                            {
                                nIndex = -1;
                            }
                            else
                            {
                                nIndex = Array.IndexOf(strDeviceInfo, strDeviceID);
                            }
                            if (nIndex == -1)
                            {
                                Array.Resize(ref strDeviceInfo, nDeviceInfoCount + 1);
                                strDeviceInfo[nDeviceInfoCount] = strDeviceID;
                                nDeviceInfoCount = nDeviceInfoCount + 1;
                            }
                            else
                            {
                                bAddData = false;
                            }
                            if (bAddData)
                            {
                                Array.Resize(ref m_InvalidDeviceIDInfo[i], nDeviceCount + 1);
                                m_InvalidDeviceIDInfo[i][nDeviceCount] = strDeviceID;
                                nDeviceCount = nDeviceCount + 1;
                            }
                        }
                    }
                }
            }
            // Comport 検索の中断処理があるかどうか。
            m_bCommErrorTask = false;
            // Any group with at least one invalid ID left a non-null row, which sets the flag;
            // when there are no groups, UBound is -1 and the flag stays false.
            for (i = 0; i <= Information.UBound(m_InvalidDeviceIDInfo, 1); i++)
            {
                if (m_InvalidDeviceIDInfo[i] != null) // 中断したタスクの確認
                {
                    m_bCommErrorTask = true;
                }
            }
        }


        // 指定した文字数以下の文字列Sに変換する。
        //グラフ出力用に変更
        public static string CompactPathEx(string strPath, int intMax)
        {
            // Shortens strPath with the shell's PathCompactPathEx so that it fits in intMax
            // characters, replacing middle parts with an ellipsis. The count passed is intMax + 1
            // to leave room for the terminating null, so asking for 20 visible characters passes
            // 21, and that count must not exceed FILENAME_LENGTH, the buffer's capacity. A zero
            // return keeps the original path; otherwise the text is cut at the first null.
            string bsSrc = null;
            StringBuilder bsOut = new StringBuilder(FILENAME_LENGTH);
            string strONullChar = string.Empty;
            int intRet;

            intRet = PathCompactPathEx(bsOut, strPath, intMax + 1, 0);
            strONullChar = bsOut.ToString();
            if (Conversions.ToBoolean(intRet))
            {
                if (Strings.InStr(strONullChar, "\0", CompareMethod.Binary) > 0)
                {
                    bsSrc = strONullChar.Substring(0, Strings.InStr(strONullChar, "\0", CompareMethod.Binary) - 1);
                }
                else
                {
                    bsSrc = strONullChar;
                }
            }
            else
            {
                bsSrc = strPath;
            }
            return bsSrc;
        }

        // 一覧及びグラフ表示する情報を指定文字列数の情報に変換する
        public static string CompactString(string MyString, int width, Font Font, TextFormatFlags FormatFlags)
        {
            // When FormatFlags include an ellipsis option, TextFormatFlags.ModifyString makes
            // MeasureText write the shortened text into the string it is given, in place;
            // string.Copy hands it a separate instance so the caller's string, and any interned
            // literal, is left unaltered.
            string MyStringVal = string.Copy(MyString);
            TextRenderer.MeasureText(MyStringVal, Font, new System.Drawing.Size(width, 0), FormatFlags | TextFormatFlags.ModifyString);
            // The shortened text ends with a null inside the original length, so the result is
            // everything before the first null; with no null, the string fitted and is returned
            // whole.
            int loc = MyStringVal.IndexOf("\0");
            if ((loc != -1))
            {
                MyStringVal = MyStringVal.Substring(0, loc);
            }
            return MyStringVal;
        }

        // 使用したExcelﾌｧｲﾙのﾊﾟｽを更新する
        public static void UpdateLastExcelFilePath(string strPath)
        {
            // Null or empty paths leave m_strLastExcelPath unchanged; otherwise only the folder is
            // kept, so "C:\data\book.xlsx" stores "C:\data".
            if (!string.IsNullOrEmpty(strPath))
            {
                FileInfo objFile = new FileInfo(strPath);
                m_strLastExcelPath = objFile.DirectoryName;
            }
        }

        /// <summary>
        /// Asks the device on sPort for its group ID and serial number. It returns 0 on success, 1
        /// on an error reply or after too many unrecognised replies, -1 when the user cancels the
        /// status 50 retry dialog, and -10 when any exception occurs. The port is opened at 57600
        /// baud, 8 data bits, no parity and one stop bit, and it is closed and disposed before the
        /// method returns.
        /// </summary>
        public static int GetUWRDeviceInfo(string sPort, ref string strGroupID, ref string strSerialNo)
        {
            string path = "CommonModule.GetUWRDeviceInfo";
            int nRetVal = 0;
            SerialPort myPort = null;
            string recvData = string.Empty;
            // The command is the fixed text "IR1000000"; WriteLine appends the carriage return set
            // as NewLine below.
            string sendData = "IR1" + "000" + "000"; //Send String
            try
            {
                myPort = new SerialPort(sPort, 57600, System.IO.Ports.Parity.None, 8, StopBits.One);
                myPort.Open();
                myPort.DtrEnable = true;
                myPort.RtsEnable = true;
                myPort.ReadTimeout = 1000;
                myPort.WriteTimeout = 1000;
                myPort.NewLine = "\r"; //最終行に ｷｬﾘｯﾁﾘﾀｰﾝを設置する
                // Comport上にデータがある場合は
                // Comport上のデータを削除する
                recvData = myPort.ReadExisting();

                // Data already waiting is read and dropped, and then both buffers are discarded,
                // so a stale reply cannot be taken for the answer to this command.
                myPort.DiscardInBuffer();
                myPort.DiscardOutBuffer();

                int nCounter = 0;
                // Each pass sends the command once and waits for one reply; only an unrecognised
                // reply loops back to send it again.
                while (true)
                {
                    // Send command
                    myPort.WriteLine(sendData);
                    if (Conversions.ToBoolean(m_nDebugLogEnabled))
                    {
                        OutputDebugLogSerailPort(sPort, sendData, true);
                    }
                    // Wait for response
                    bool bOK = false;
                    // The inner loop polls ReadExisting until the collected text ends in a
                    // carriage return or more than m_conTimeOut / 1000 seconds have passed; on
                    // timeout it leaves with whatever was collected.
                    DateTime dtStartTime = DateTime.Now;
                    recvData = "";
                    
                    do
                    {
                        // Write Time out log when timeout
                        if ((DateTime.Now - dtStartTime).TotalSeconds > (m_conTimeOut / 1000))
                        {
                            Log.Error(path, "Recv TimeOut");
                            break;
                        }

                        recvData = recvData + myPort.ReadExisting();

                        if (recvData.Length > 0)
                        {
                            if (recvData.Substring(recvData.Length - 1) == "\r")
                            {
                                bOK = true;
                            }
                        }
                    } while (!bOK);

                    // Read response
                    strGroupID = "";
                    strSerialNo = "";
                    if (Conversions.ToBoolean(m_nDebugLogEnabled))
                    {
                        OutputDebugLogSerailPort(sPort, recvData, false);
                    }

                    // Strips the trailing carriage return, so a reply that was only "\r" becomes
                    // empty and returns 1.
                    recvData = recvData.Substring(0, recvData.Length - 1);

                    if (string.IsNullOrEmpty(recvData))
                    {
                        nRetVal = 1;
                        break;
                    }

                    // RI1 replies carry the group ID in characters 3–4 and a ten-character serial
                    // in 5–14: "RI105ABCDEFGHIJ" gives group "05" and serial "ABCDEFGHIJ".
                    if ((recvData.Substring(0, 3) ?? "") == "RI1")
                    {
                        strGroupID = recvData.Substring(3, 2);
                        strSerialNo = recvData.Substring(5, 10);

                        // Group "FF" is handled as an error: a message naming the serial is shown
                        // over a temporary topmost owner form, which is disposed straight after,
                        // and 1 is returned.
                        if ((strGroupID ?? "") == "FF")
                        {
                            var message = ResourceModule.gMessage85 + "\r\n( " + ResourceModule.gUWAVEDeviceID + " = " + strSerialNo + ")";
                            Form fo = new Form() { TopMost = true };
                            System.Windows.Forms.MessageBox.Show(fo, message, ResourceModule.gCaption1, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            fo.TopMost = false; fo.Dispose();
                            nRetVal = 1;
                        }
                        else
                        {
                            nRetVal = 0;
                        }
                        break;
                    }
                    else if ((recvData.Substring(0, 3) ?? "") == "ST1")
                    {
                        // ST1 replies use a different layout: group in characters 3–4, serial in
                        // 7–16 and a two-character status in 17–18, so a reply shorter than 19
                        // characters makes Substring throw, and the catch returns -10.
                        string sStatusCode = recvData.Substring(17, 2);
                        strGroupID = recvData.Substring(3, 2);
                        strSerialNo = recvData.Substring(7, 10);
                        switch (sStatusCode)
                        {
                            // Status 50 opens the retry dialog, where Cancel returns -1 and any
                            // other close returns 1; the outer loop ends either way, so any retry
                            // is left to the caller.
                            case "50":
                                var dlg50 = new DisplayErrorWithRetryDlg();
                                dlg50.SetErrorStatusInfo(recvData, sStatusCode);
                                if (dlg50.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                                {
                                    nRetVal = -1;
                                }
                                else
                                {
                                    nRetVal = 1;
                                }
                                break;
                            // Status 00 counts as success, and the raw reply is passed to
                            // OutputBatteryLogFile before 0 is returned.
                            case "00":
                                // 基板電圧の値をログに保存する
                                OutputBatteryLogFile(recvData);
                                nRetVal = 0;
                                break;
                            default:
                                nRetVal = 1;
                                break;
                        }
                        break;
                    }
                    else
                    {
                        // Unrecognised replies cause a resend: nCounter rises from 0 to 6 over the
                        // first six replies, and the seventh unrecognised reply (counter 6 > 5)
                        // gives up with 1, so at most seven commands are sent.
                        if (nCounter > 5)
                        {
                            nRetVal = 1;
                            break;
                        }
                        else
                        {
                            nCounter = nCounter + 1;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as a port that cannot be opened or a reply too short for the
                // Substring offsets, is logged and yields -10.
                Log.Exception(path, ex);
                nRetVal = -10;
            }

            // myPort is null only if the SerialPort constructor threw; otherwise the port is
            // closed and disposed here on every path.
            if (myPort != null)
            {
                myPort.Close();
                myPort.Dispose();
            }

            return nRetVal;
        }

        /// <summary>
        /// Queries the unit at strChannel and strGroupID through sPort and, on a TI reply in state
        /// 2, returns 0 with strSerialNo and nMode filled in. It returns 1 for a disconnected unit,
        /// an empty reply, status 00, status 04, 50 or 51 with the dialog closed other than by
        /// Cancel, or seven unrecognised replies. It returns -1 when that dialog is cancelled and
        /// -10 on any exception. IsInvalidCommPortInfo treats every non-zero value as a failed
        /// device.
        /// </summary>
        public static int GetSpecifiedUWTDeviceInfo(string sPort, string strGroupID, string strChannel, ref string strSerialNo, ref int nMode)
        {
            int nRetVal = 0;
            // The command is "IR11", then the channel, the group and "0": channel "2" with group
            // "05" sends "IR112050", followed by the carriage return from WriteLine.
            string sendData = "IR11" + strChannel + strGroupID + "0";
            string recvData = string.Empty;
            SerialPort myPort = null;
            string path = "CommonModule.GetSpecifiedUWTDeviceInfo";
            try
            {
                myPort = new SerialPort(sPort, 57600, System.IO.Ports.Parity.None, 8, StopBits.One);
                myPort.Open();
                myPort.DtrEnable = true;
                myPort.RtsEnable = true;
                myPort.ReadTimeout = 1000;
                myPort.WriteTimeout = 1000;
                myPort.NewLine = "\r"; //最終行に ｷｬﾘｯﾁﾘﾀｰﾝを設置する
                // Comport上にデータがある場合は
                // Comport上のデータを削除する
                recvData = myPort.ReadExisting();

                myPort.DiscardInBuffer();
                myPort.DiscardOutBuffer();

                int nCounter = 0;
                while (true)
                {
                    // Send command
                    myPort.WriteLine(sendData);
                    if (Conversions.ToBoolean(m_nDebugLogEnabled))
                    {
                        OutputDebugLogSerailPort(sPort, sendData, true);
                    }
                    // Wait for response
                    DateTime dtStartTime = DateTime.Now;
                    TimeSpan dtTimeSpan;
                    string recvMessageID;
                    string statusCode = "";
                    bool bOK = false;
                    recvData = "";
                    do
                    {
                        // Write Time out log when timeout
                        dtTimeSpan = DateTime.Now - dtStartTime;
                        if (dtTimeSpan.TotalSeconds > (m_conTimeOut / 1000))
                        {
                            Log.Error(path, "Recv TimeOut");
                            break;
                        }

                        recvData = recvData + myPort.ReadExisting();
                        if (recvData.Length > 0)
                        {
                            if (recvData.Substring(recvData.Length - 1) == "\r")
                            {
                                bOK = true;
                            }
                        }
                    } while (!bOK);
                    
                    // Read response
                    statusCode = "";
                    recvMessageID = "";
                    strSerialNo = "";
                    if (Conversions.ToBoolean(m_nDebugLogEnabled))
                    {
                        OutputDebugLogSerailPort(sPort, recvData, false);
                    }
                    recvData = recvData.Substring(0, recvData.Length - 1);

                    if (string.IsNullOrEmpty(recvData))
                    {
                        nRetVal = 1;
                        break;
                    }

                    // Only the first two characters identify the reply here, unlike the
                    // three-character check in GetUWRDeviceInfo.
                    recvMessageID = recvData.Substring(0, 2);
                    if ((recvMessageID ?? "") == "ST")
                    {
                        // The status sits in characters 17–18 of an ST reply; a shorter reply
                        // makes Substring throw and ends in -10.
                        statusCode = recvData.Substring(17, 2);      // 不正データ対応
                        switch (statusCode)
                        {
                            // Statuses 04, 50 and 51 clear the serial and show the retry dialog;
                            // Cancel yields -1, which makes IsInvalidCommPortInfo call this method
                            // again.
                            case "04":
                            case "50":
                            case "51":
                                strSerialNo = "";
                                var dlg = new DisplayErrorWithRetryDlg();
                                dlg.SetErrorStatusInfo(recvData, statusCode);
                                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                                {
                                    nRetVal = -1;
                                }
                                else
                                {
                                    nRetVal = 1;
                                }
                                break;
                            // Status 00 returns 1 with an empty serial number, so a type 10 check
                            // that gets this reply marks the device invalid.
                            case "00":
                                // 基板電圧の値をログに保存する
                                OutputBatteryLogFile(recvData);
                                nRetVal = 1;
                                break;
                        }
                        break;
                    }
                    else if ((recvMessageID ?? "") == "TI")
                    {
                        // Character 3 of a TI reply is the connection state; any value other than
                        // "2" shows the disconnected message and returns 1.
                        if ((recvData.Substring(3, 1) ?? "") != "2")
                        {
                            string tempStr = recvData + "(" + ResourceModule.gUWAVETDisconnected + ")";
                            // フォームが新規に作られて、最前面になるから、DisplayErrorSub(Nothing, tempStr, gCaption1)では、その下にある、
                            // アンカーの親フォームを拒否できないようになって、フォームが隠れる現象が起こる
                            // なので、引数が[Nothing]になっているから、一時的に無理矢理親フォームを作って最前面にしてます
                            Form fo = new Form() { TopMost = true };
                            System.Windows.Forms.MessageBox.Show(fo, tempStr, ResourceModule.gCaption1, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            fo.TopMost = false; fo.Dispose();
                            nRetVal = 1;
                            break;
                        }
                        else
                        {
                            // A connected TI reply carries the ten-character serial in characters
                            // 8–17 and a one-digit mode at character 20; int.Parse throws on a
                            // non-digit there, which gives -10.
                            strSerialNo = recvData.Substring(8, 10);
                            nMode = int.Parse(recvData.Substring(20, 1));
                            nRetVal = 0;
                            break;
                        }
                    }
                    else if (nCounter > 5)
                    {
                        nRetVal = 1;
                        break;
                    }
                    else
                    {
                        // The resend limit is the same as in GetUWRDeviceInfo: seven sends in all
                        // before giving up with 1.
                        nCounter = nCounter + 1;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Exception(path, ex);
                nRetVal = -10;
            }

            if (myPort != null)
            {
                myPort.Close();
                myPort.Dispose();
            }

            return nRetVal;
        }

        /// <summary>
        /// Marks channel nChannel of the first m_sUWAVETArray entry whose GroupID equals nGroupID
        /// as used or free; a null or empty table, or a group with no match, changes nothing.
        /// nChannel indexes ChannelUsed directly, so it must lie within that array.
        /// </summary>
        public static void SetUWaveTDeviceUsed(int nGroupID, int nChannel, bool bUsed)
        {
            if ((m_sUWAVETArray == null) || (m_sUWAVETArray.Length == 0))
            {
                return;
            }
            for (int i = 0; i <= Information.UBound(m_sUWAVETArray, 1); i++)
            {
                if (m_sUWAVETArray[i].GroupID == nGroupID)
                {
                    m_sUWAVETArray[i].ChannelUsed[nChannel] = bUsed;
                    return;
                }
            }
        }

        /// <summary>
        /// Returns the ChannelUsed flag of the first entry with the given group, or false when no
        /// entry matches; for an empty table, UBound is -1 and the loop does not run.
        /// </summary>
        public static bool IsUsedUWaveTDevice(int nGroupID, int nChannel)
        {
            bool bUsed = false;
            for (int i = 0; i <= Information.UBound(m_sUWAVETArray, 1); i++)
            {
                if (m_sUWAVETArray[i].GroupID == nGroupID)
                {
                    bUsed = m_sUWAVETArray[i].ChannelUsed[nChannel];
                    break;
                }
            }
            return bUsed;
        }

        /// <summary>
        /// True only when an entry has the same DeviceID, with null treated as empty on both sides,
        /// and is marked Enabled; the first such entry ends the search.
        /// </summary>
        public static bool IsEnableUWaveRDevice(string sDeviceID)
        {
            bool bRet = false;
            bRet = false;
            for (int i = 0; i <= Information.UBound(m_sUWAVERComPortArray, 1); i++)
            {
                // The single & evaluates both operands, and with bool operands it gives the same
                // result as &&.
                if (((m_sUWAVERComPortArray[i].DeviceID ?? "") == (sDeviceID ?? "")) 
					& m_sUWAVERComPortArray[i].Enabled)
                {
                    bRet = true;
                    break;
                }
            }
            return bRet;
        }
    }
}

/*
 * Reads settings from an INI-style file at the given path into the shared static fields of
 * CommonModule, and writes some of them back. Each Get method reads a section and key through the
 * profile wrappers, passing a default for when the key is missing, and stores the result in an m_
 * field. Each Save method turns the field back into a string wrapped in double quotes and writes
 * it under the same section and key. Lists such as devices, recent files and icons use numbered
 * keys whose suffix starts at 1. SaveUSBITDevicesInfo reads m_USBITInfo.Length, so the array must
 * be loaded or built before saving.
 */
using System;
using System.Text;
using Microsoft.VisualBasic.CompilerServices;

namespace itpak
{
    public static partial class CommonModule
    {

        #region denn.ini get and set function

        public static void GetUWaveDataClearInfo(string strIniPath)
        {
            // Falls back to 1 when the key is missing.
            m_nUWaveDataClear = GetPrivateProfileIntFnc(CONFIG_INFO, UWAVE_DATACLEAR, 1, strIniPath);
        }

        public static void GetDebugLogEnabledInfo(string strIniPath)
        {
            // Falls back to 0 when the key is missing.
            m_nDebugLogEnabled = GetPrivateProfileIntFnc(CONFIG_INFO, DEBUGLOG_ENABLED, 0, strIniPath);
        }

        /// <summary>
        /// Replaces m_USBITInfo with a new array sized by the count key, filling one entry per
        /// numbered group of keys; a missing count gives an empty array.
        /// </summary>
        public static void GetUSBITDevicesInfo(string strIniPath)
        {

            int i;
            string KeyString, KeyNameString, KeyTypeString, KeySerialNoString, KeyComPortString, KeyGroupIDString;
            // These buffers are reused on every pass, and each read overwrites the previous value;
            // the capacities cap how much of each value is read.
            var DeviceIDSb = new StringBuilder(COMMON_LENGTH);
            string DeviceID;
            var NameSb = new StringBuilder(COMMON_LENGTH);
            string name;
            var TypeSb = new StringBuilder(6);
            string type;
            var SerialNoSb = new StringBuilder(11);
            string serialno;
            var ComPortSb = new StringBuilder(11);
            string comport;
            var GroupIDSb = new StringBuilder(3);
            string groupid;


            int count = GetPrivateProfileIntFnc(USBIT_INFO, USBIT_KEY_COUNT, 0, strIniPath);

            m_USBITInfo = new CommonModule.USBIT_DATA[count];
            // Array index i maps to key suffix i + 1, so entry 0 reads the keys ending in "1".
            // SaveUSBITDevicesInfo and DeleteUSBITDevicesInfo use the same numbering.
            for (i = 0; i <= count - 1; i++)
            {
                KeyString = USBIT_KEY_NUMBER + Conversions.ToString((i + 1));
                KeyNameString = USBIT_KEY_NAME + Conversions.ToString((i + 1));
                KeyTypeString = USBIT_KEY_TYPE + Conversions.ToString((i + 1));
                KeySerialNoString = USBIT_KEY_SERIALNO + Conversions.ToString((i + 1));
                KeyComPortString = USBIT_KEY_COMPORT + Conversions.ToString((i + 1));
                // The group key uses the UWAVE_KEY_GROUPID prefix, but it is read from the
                // USBIT_INFO section like the others.
                KeyGroupIDString = UWAVE_KEY_GROUPID + Conversions.ToString((i + 1));

                GetPrivateProfileStringFnc(USBIT_INFO, KeyString, "", DeviceIDSb, DeviceIDSb.Capacity, strIniPath);
                GetPrivateProfileStringFnc(USBIT_INFO, KeyNameString, "", NameSb, NameSb.Capacity, strIniPath);
                GetPrivateProfileStringFnc(USBIT_INFO, KeyTypeString, "", TypeSb, TypeSb.Capacity, strIniPath);
                GetPrivateProfileStringFnc(USBIT_INFO, KeySerialNoString, "", SerialNoSb, SerialNoSb.Capacity, strIniPath);
                GetPrivateProfileStringFnc(USBIT_INFO, KeyComPortString, "", ComPortSb, ComPortSb.Capacity, strIniPath);
                // Defaults to "0" rather than "", so a UWR entry without a group key still parses
                // to 0.
                GetPrivateProfileStringFnc(USBIT_INFO, KeyGroupIDString, "0", GroupIDSb, GroupIDSb.Capacity, strIniPath);

                DeviceID = DeviceIDSb.ToString();
                m_USBITInfo[i].DeviceID = DeviceID;
                name = NameSb.ToString();
                m_USBITInfo[i].Name = name;
                type = TypeSb.ToString();
                m_USBITInfo[i].Type = type;
                serialno = SerialNoSb.ToString();
                m_USBITInfo[i].SerialNo = serialno;
                comport = ComPortSb.ToString();
                m_USBITInfo[i].ComPort = comport;

                // Only "UWR" entries keep a group ID; int.Parse throws FormatException if the
                // stored text is not an integer. Every other type is forced to 0.
                if (type == "UWR")
                {
                    groupid = GroupIDSb.ToString();
                    m_USBITInfo[i].GroupID = int.Parse(groupid);
                }
                else
                {
                    m_USBITInfo[i].GroupID = 0;
                }

                // The runtime flags are not stored in the file, so every loaded entry starts with
                // all three false.
                m_USBITInfo[i].Enabled = false;
                m_USBITInfo[i].Used = false;
                m_USBITInfo[i].Deleted = false;
            }
        }

        /// <summary>
        /// Writes the count and then every field of each entry, using the same numbered keys that
        /// GetUSBITDevicesInfo reads. Entries with suffixes above the new count are not touched
        /// here.
        /// </summary>
        public static void SaveUSBITDevicesInfo(string strIniPath)
        {

            int i;
            string KeyString, KeyNameString, KeyTypeString, KeySerialNoString, KeyComPortString, KeyGroupIDString;

            string DeviceID;
            string name;
            string type;
            string SerialNo;
            string ComPort;
            string GroupID;

            string value;

            int count = m_USBITInfo.Length;

            // The count is quoted like the other values, e.g. 3 is written as "\"3\"".
            value = "\"" + count.ToString() + "\"";
            WritePrivateProfileStringFnc(USBIT_INFO, USBIT_KEY_COUNT, value, strIniPath);

            for (i = 0; i <= count - 1; i++)
            {

                KeyString = USBIT_KEY_NUMBER + Conversions.ToString((i + 1));
                KeyNameString = USBIT_KEY_NAME + Conversions.ToString((i + 1));
                KeyTypeString = USBIT_KEY_TYPE + Conversions.ToString((i + 1));
                KeySerialNoString = USBIT_KEY_SERIALNO + Conversions.ToString((i + 1));
                KeyComPortString = USBIT_KEY_COMPORT + Conversions.ToString((i + 1));
                KeyGroupIDString = UWAVE_KEY_GROUPID + Conversions.ToString((i + 1));

                DeviceID = "\"" + m_USBITInfo[i].DeviceID + "\"";
                WritePrivateProfileStringFnc(USBIT_INFO, KeyString, DeviceID, strIniPath);
                name = "\"" + m_USBITInfo[i].Name + "\"";
                WritePrivateProfileStringFnc(USBIT_INFO, KeyNameString, name, strIniPath);
                type = "\"" + m_USBITInfo[i].Type + "\"";
                WritePrivateProfileStringFnc(USBIT_INFO, KeyTypeString, type, strIniPath);
                SerialNo = "\"" + m_USBITInfo[i].SerialNo + "\"";
                WritePrivateProfileStringFnc(USBIT_INFO, KeySerialNoString, SerialNo, strIniPath);
                ComPort = "\"" + m_USBITInfo[i].ComPort + "\"";
                WritePrivateProfileStringFnc(USBIT_INFO, KeyComPortString, ComPort, strIniPath);

                // A UWR entry writes its group ID quoted, e.g. "\"2\"". Every other entry writes a
                // bare 0, which loads back as GroupID 0.
                if (m_USBITInfo[i].Type == "UWR")
                {
                    GroupID = "\"" + m_USBITInfo[i].GroupID.ToString() + "\"";
                }
                else
                {
                    GroupID = "0";
                }

                WritePrivateProfileStringFnc(USBIT_INFO, KeyGroupIDString, GroupID, strIniPath);
            }
        }

        /// <summary>
        /// num is the 1-based key suffix, not an array index. The method passes null as the value
        /// for all six keys of that entry and leaves m_USBITInfo unchanged.
        /// </summary>
        public static void DeleteUSBITDevicesInfo(int num, string strIniPath)
        {
            string KeyString, KeyNameString, KeyTypeString, KeySerialNoString, KeyComPortString, KeyGroupIDString;

            KeyString = USBIT_KEY_NUMBER + Conversions.ToString(num);
            KeyNameString = USBIT_KEY_NAME + Conversions.ToString(num);
            KeyTypeString = USBIT_KEY_TYPE + Conversions.ToString(num);
            KeySerialNoString = USBIT_KEY_SERIALNO + Conversions.ToString(num);
            KeyComPortString = USBIT_KEY_COMPORT + Conversions.ToString(num);
            KeyGroupIDString = UWAVE_KEY_GROUPID + Conversions.ToString(num);

            WritePrivateProfileStringFnc(USBIT_INFO, KeyString, null, strIniPath);
            WritePrivateProfileStringFnc(USBIT_INFO, KeyNameString, null, strIniPath);
            WritePrivateProfileStringFnc(USBIT_INFO, KeyTypeString, null, strIniPath);
            WritePrivateProfileStringFnc(USBIT_INFO, KeySerialNoString, null, strIniPath);
            WritePrivateProfileStringFnc(USBIT_INFO, KeyComPortString, null, strIniPath);
            WritePrivateProfileStringFnc(USBIT_INFO, KeyGroupIDString, null, strIniPath);
        }

        /// <summary>
        /// Always writes five recent-file slots, RECENTFILE1 to RECENTFILE5, so an older longer
        /// list on disk cannot leave stale keys in those slots.
        /// </summary>
        public static void SaveResentFileInfo(string strIniPath)
        {
            int i;

            string KeyString;

            string value;

            string[] filename = new string[5];

            // Unused slots stay "", so they are written as an empty quoted value and skipped by
            // GetResentFileInfo.
            for (i = 0; i <= 4; i++)
            {
                filename[i] = "";
            }

            // On an empty list Count is -1 and the copy loop does not run.
            int Count = m_sRecentITPFile.Count - 1;

            for (i = 0; i <= Count; i++)
            {
                filename[i] = m_sRecentITPFile[i];
            }

            for (i = 0; i <= 4; i++)
            {
                KeyString = RECENTFILE + Conversions.ToString((i + 1));
                value = "\"" + filename[i] + "\"";
                WritePrivateProfileStringFnc(RECENTFILELIST, KeyString, value, strIniPath);
            }
        }

        /// <summary>
        /// Reads the five numbered recent-file keys in order and adds each non-empty one to
        /// m_sRecentITPFile.
        /// </summary>
        public static void GetResentFileInfo(string strIniPath)
        {

            int i;
            string KeyString;
            var sb = new StringBuilder(itpak.CommonModule.FILENAME_LENGTH);

            for (i = 0; i <= 4; i++)
            {
                KeyString = RECENTFILE + Conversions.ToString((i + 1));
                // A missing key gives "", so gaps in the numbering are skipped rather than
                // stopping the loop.
                GetPrivateProfileStringFnc(RECENTFILELIST, KeyString, "", sb, sb.Capacity, strIniPath);
                string filename = sb.ToString();

                if (!string.IsNullOrEmpty(filename))
                {
                    m_sRecentITPFile.Insert(filename, -1);
                    // After each insert, the list is cut back by removing the item at index
                    // m_nRecentSize whenever the count exceeds that size. With a size of 4, a
                    // fifth item makes the count 5 and the item at index 4 is removed.
                    if (m_sRecentITPFile.Count > m_nRecentSize)
                    {
                        m_sRecentITPFile.RemoveAt(m_nRecentSize);
                    }
                }
            }
        }

        public static void GetDaqFormDeskTopLocationInfo(string strIniPath)
        {
            // Both coordinates fall back to 1 when missing.
            m_nLocationX = GetPrivateProfileIntFnc(LOCATION_INFO, LOCATION_X, 1, strIniPath);
            m_nLocationY = GetPrivateProfileIntFnc(LOCATION_INFO, LOCATION_Y, 1, strIniPath);
        }
        /// <summary>
        /// Writes the coordinates read by GetDaqFormDeskTopLocationInfo under the same keys.
        /// </summary>
        public static void SaveDaqFormDeskTopLocationInfo(string strPath)
        {
            //文字数値に変換
            string value = "\"" + m_nLocationX.ToString() + "\"";
            WritePrivateProfileStringFnc(LOCATION_INFO, LOCATION_X, value, strPath);
            value = "\"" + m_nLocationY.ToString() + "\"";
            WritePrivateProfileStringFnc(LOCATION_INFO, LOCATION_Y, value, strPath);
        }

        public static void GetTwoWayMode(string strIniPath)
        {
            var ColorSb = new StringBuilder(32);

            // The defaults in this method are 1 for the dongle check, 3000 for the timeout, 1 for
            // the sequence mode, 0 for the two debug flags and -1 for the log level.
            m_checkUsbDonglue = GetPrivateProfileIntFnc(CONFIG_INFO, CHECK_USB_DONGLUE, 1, strIniPath);
            m_conTimeOut = GetPrivateProfileIntFnc(CONFIG_INFO, CON_TIMEOUT, 3000, strIniPath);

            m_connectSeqMode = GetPrivateProfileIntFnc(CONFIG_INFO, CONNECT_SEQMODE, 1, strIniPath);


            m_tcpComConMode = GetPrivateProfileIntFnc(CONFIG_INFO, DEBUG_TCP_CONMODE, 0, strIniPath);

            m_debugReqSend = GetPrivateProfileIntFnc(CONFIG_INFO, DEBUG_REQ_SEND, 0, strIniPath);

            m_debugLogLevel = GetPrivateProfileIntFnc(CONFIG_INFO, DEBUG_LOG_LEVEL, -1, strIniPath);

            //get Kousa Result color
            GetPrivateProfileStringFnc(CONFIG_INFO, KOUSA_GO_COL, "#0F9445", ColorSb, ColorSb.Capacity, strIniPath);
            m_kousaGoCol = ColorSb.ToString();
            // A new 32-character buffer is made before each color read, so one value cannot carry
            // over into the next.
            ColorSb = new StringBuilder(32);
            // Both NG colors default to the same value, "#A10604".
            GetPrivateProfileStringFnc(CONFIG_INFO, KOUSA_NG_HIGHT_COL, "#A10604", ColorSb, ColorSb.Capacity, strIniPath);
            m_kousaNgHightCol = ColorSb.ToString();
            ColorSb = new StringBuilder(32);
            GetPrivateProfileStringFnc(CONFIG_INFO, KOUSA_NG_LOW_COL, "#A10604", ColorSb, ColorSb.Capacity, strIniPath);
            m_kousaNgLowCol = ColorSb.ToString();

            var sbMeasureLogOudDir = new StringBuilder(itpak.CommonModule.FILENAME_LENGTH); //ログ出力Dir
            GetPrivateProfileStringFnc(CONFIG_INFO, MEASURE_LOG_DIR, "", sbMeasureLogOudDir, sbMeasureLogOudDir.Capacity, strIniPath);
            m_measureLogDir = sbMeasureLogOudDir.ToString();
            try
            {
                // An empty path, or one that does not name an existing directory, is stored as
                // string.Empty, so later code sees either a usable directory or an empty string.
                if (string.IsNullOrEmpty(m_measureLogDir) || !System.IO.Directory.Exists(m_measureLogDir))
                {
                    m_measureLogDir = string.Empty;
                }
            }
            catch
            {
                //Dirにアクセスできなかった場合は空
                m_measureLogDir = string.Empty;
            }
        }

        public static void GetLoginFunc(string strIniPath)
        {
            // Falls back to 1 when the key is missing. SaveLoginFunc writes the value back under
            // the same key.
            m_loginEnable = GetPrivateProfileIntFnc(CONFIG_INFO, LOGIN_ENABLE, 1, strIniPath);
        }

        public static void SaveLoginFunc(string strIniPath)
        {
            string value = "\"" + m_loginEnable.ToString() + "\"";
            WritePrivateProfileStringFnc(CONFIG_INFO, LOGIN_ENABLE, value, strIniPath);
        }

        public static void GetItnHidMod(string strIniPath)
        {
            // Falls back to 0 when the key is missing. SaveItnHidMod writes the value back under
            // the same key.
            m_itnHidMode = GetPrivateProfileIntFnc(CONFIG_INFO, ITN_HID_MODE, 0, strIniPath);
        }

        public static void SaveItnHidMod(string strIniPath)
        {
            string value = "\"" + m_itnHidMode.ToString() + "\"";
            WritePrivateProfileStringFnc(CONFIG_INFO, ITN_HID_MODE, value, strIniPath);
        }

        #endregion

        /// <summary>
        /// Reads numbered pairs of icon key codes and names from the STOOLICON section and adds
        /// each code to m_kikiIconDicionary with its name as the value. The loop tries suffixes 1
        /// to 98 and stops at the first empty key code.
        /// </summary>
        public static void GetKikiIcon(string strIniPath)
        {
            var sb = new StringBuilder(512);
            string KeyString;
            string s;
            for (int num = 1; num < 99; num++)
            {
                KeyString = ICON_KEYCODE + Conversions.ToString(num);
                // The 512-character buffer is shared by both reads in a pass. The key code is
                // copied into s before the name read overwrites the buffer.
                GetPrivateProfileStringFnc(STOOLICON, KeyString, "", sb, sb.Capacity, strIniPath);
                s = sb.ToString();
                if (string.IsNullOrEmpty(s)) break;
                KeyString = ICON_NAME + Conversions.ToString(num);
                GetPrivateProfileStringFnc(STOOLICON, KeyString, "", sb, sb.Capacity, strIniPath);
                string name;
                name = sb.ToString();
                // A pair with an empty name adds nothing, but the loop goes on to the next suffix.
                if (!string.IsNullOrEmpty(name))
                {
                    // A code list of "A,B" with name "X" adds two entries, A and B, both mapping
                    // to "X". The pieces are not trimmed, so spaces after the commas stay part of
                    // the key.
                    string[] strSplit = s.Split(',');
                    if (strSplit.Length > 0)
                    {
                        foreach (var s1 in strSplit)
                            m_kikiIconDicionary.Add(s1, name);
                    }
                }

            }
        }

    }
}

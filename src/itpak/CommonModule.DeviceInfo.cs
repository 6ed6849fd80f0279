/*
 * Keeps the program's records of serial-port devices and reads and writes INI-style profile
 * entries for measurement groups. EnableCheckITVCPDevices rebuilds m_VCPITDevicesInfo from
 * ListupVCP.gITVCPItemList and merges it into the stored list m_USBITInfo. PrepareComPortInfo then
 * splits m_VCPITDevicesInfo by the first two characters of each Type ("IT", "UW", "DP", "FS") into
 * per-kind arrays. The IsEnableAdd* and Set*Used methods read and update those arrays through
 * their Enabled and Used flags. Lookup helpers map a device ID and a numeric device type to a
 * port, index, group or name, and KeyEvent injects a single keyboard event.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;

namespace itpak
{
	public static partial class CommonModule
	{
		/// <summary>
		/// Writes one slot of a group's preset settings to the profile section strGroupNameSection
		/// in strPath. The slot is chosen by offset, which indexes every per-slot array in data, so
		/// each array it reads must have more than offset elements. Every key is the task-key
		/// constant, then offset + 1, then "_1", and every value is wrapped in double quotes.
		/// </summary>
		private static void WritePrepareMeaseureInfo(string strGroupNameSection, string strPath, GROUP_DATA data, int offset)
		{
			// Preset(1)
			string strPreKery = TASK_KEY_PRE_SETTING + Conversions.ToString(offset + 1) + "_" + Strings.Format(1, "0");
			// The boolean flag is stored as the quoted text "1" or "0".
			string strPreSetting = "\"" + (data.PreSetFlg[offset] ? "1" : "0") + "\"";
			CommonModule.WritePrivateProfileStringFnc(strGroupNameSection, strPreKery, strPreSetting, strPath);

			strPreKery = TASK_KEY_PRE_CMD + Conversions.ToString(offset + 1) + "_" + Strings.Format(1, "0");
			string strPresetComand = "\"" + data.PreCommand[offset] + "\"";
			CommonModule.WritePrivateProfileStringFnc(strGroupNameSection, strPreKery, strPresetComand, strPath);

			strPreKery = TASK_KEY_PRE_PRESETVAL + Conversions.ToString(offset + 1) + "_" + Strings.Format(1, "0");
			// The preset value and the two following values go through ConvertStanDardToCulturet,
			// each with its own label, before they are quoted.
			string strPreSetValue = "\"" + itpak.Solronix.CommonModuleHelper.ConvertStanDardToCulturet(data.PresetVal[offset], "Preset1") + "\"";
			CommonModule.WritePrivateProfileStringFnc(strGroupNameSection, strPreKery, strPreSetValue, strPath);

			strPreKery = TASK_KEY_PRE_KOUSA_UP_VAL + Conversions.ToString(offset + 1) + "_" + Strings.Format(1, "0");
			string strPreSetUpValue = "\"" + itpak.Solronix.CommonModuleHelper.ConvertStanDardToCulturet(data.KousaUpVal[offset], "KousaP1Up") + "\"";
			CommonModule.WritePrivateProfileStringFnc(strGroupNameSection, strPreKery, strPreSetUpValue, strPath);

			strPreKery = TASK_KEY_PRE_KOUSA_DN_VAL + Conversions.ToString(offset + 1) + "_" + Strings.Format(1, "0");
			string strKousaDnValue = "\"" + itpak.Solronix.CommonModuleHelper.ConvertStanDardToCulturet(data.KousaDnVal[offset], "KousaP1Dn") + "\"";
			CommonModule.WritePrivateProfileStringFnc(strGroupNameSection, strPreKery, strKousaDnValue, strPath);

			strPreKery = TASK_KEY_PRE_UNIT + Conversions.ToString(offset + 1) + "_" + Strings.Format(1, "0");
			string strUnit = "\"" + data.PreSeUnit[offset] + "\"";
			CommonModule.WritePrivateProfileStringFnc(strGroupNameSection, strPreKery, strUnit, strPath);

			// The four ST keys are written only for device types 0, 2, 10, 12, 20 and 22. Any
			// other type writes nothing more after the unit.
			switch (data.DeviceType[offset])
			{
				case 0:
				case 2:
				case 20:
				case 22:
				case 10:
				case 12:
					{
						// The lookup uses the first element of DeviceID[offset], and its result
						// serves only as a null check that decides whether the stored ST values
						// are used.
						var stStData = itpak.Solronix.CommonModuleHelper.GetUsbSTDataFromDevID(data.DeviceID[offset][0]);
						string strStSerial = string.Empty;
						string strStCode = string.Empty;
						string strStModel = string.Empty;
						string strStUserMng = string.Empty;
						// If no ST data is found, or one of the ST arrays is null, that field is
						// written as an empty quoted string. The key is still written, so an
						// earlier value in the file is overwritten.
						if (stStData is not null)
						{
							strStSerial = data.ST_Serial is null ? string.Empty : data.ST_Serial[offset];
							strStCode = data.ST_Code is null ? string.Empty : data.ST_Code[offset];
							strStModel = data.ST_Model is null ? string.Empty : data.ST_Model[offset];
							strStUserMng = data.ST_UserMngNo is null ? string.Empty : data.ST_UserMngNo[offset];
						}

						strPreKery = TASK_KEY_ST_SERIAL + Conversions.ToString(offset + 1) + "_" + Strings.Format(1, "0");
						strStSerial = "\"" + strStSerial + "\"";
						CommonModule.WritePrivateProfileStringFnc(strGroupNameSection, strPreKery, strStSerial, strPath);

						strPreKery = TASK_KEY_ST_CODE + Conversions.ToString(offset + 1) + "_" + Strings.Format(1, "0");
						strStCode = "\"" + strStCode + "\"";
						CommonModule.WritePrivateProfileStringFnc(strGroupNameSection, strPreKery, strStCode, strPath);

						strPreKery = TASK_KEY_ST_MODEL + Conversions.ToString(offset + 1) + "_" + Strings.Format(1, "0");
						strStModel = "\"" + strStModel + "\"";
						CommonModule.WritePrivateProfileStringFnc(strGroupNameSection, strPreKery, strStModel, strPath);

						strPreKery = TASK_KEY_ST_USERMNG + Conversions.ToString(offset + 1) + "_" + Strings.Format(1, "0");
						strStUserMng = "\"" + strStUserMng + "\"";
						CommonModule.WritePrivateProfileStringFnc(strGroupNameSection, strPreKery, strStUserMng, strPath);

						break;
					}

				default:
					{
						break;
					}
			}
		}

		/// <summary>
		/// Writes one key through the W entry point when m_isUTF16LE is set, and otherwise through
		/// the declaration without the W suffix. It passes the native return value back unchanged.
		/// </summary>
		public static int WritePrivateProfileStringFnc(string lpAppName, string lpKeyName, string lpString, string lpFileName)
		{
			if (m_isUTF16LE)
			{
				return WritePrivateProfileStringW(lpAppName, lpKeyName, lpString, lpFileName);
			}
			else
			{
				return WritePrivateProfileString(lpAppName, lpKeyName, lpString, lpFileName);
			}
		}

		/// <summary>
		/// Reads one string key, choosing the entry point by m_isUTF16LE in the same way as
		/// WritePrivateProfileStringFnc. lpReturnedString must have room for nSize characters, and
		/// the native call's return value is passed back.
		/// </summary>
		public static int GetPrivateProfileStringFnc(string lpAppName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, int nSize, string lpFileName)
		{
			if (m_isUTF16LE)
			{
				return GetPrivateProfileStringW(lpAppName, lpKeyName, lpDefault, lpReturnedString, nSize, lpFileName);
			}
			else
			{
				return GetPrivateProfileString(lpAppName, lpKeyName, lpDefault, lpReturnedString, nSize, lpFileName);
			}
		}

		/// <summary>
		/// Reads one integer key, choosing the entry point by m_isUTF16LE. When the key is missing,
		/// nDefault comes back from the native call.
		/// </summary>
		public static int GetPrivateProfileIntFnc(string lpAppName, string lpKeyName, int nDefault, string lpFileName)
		{
			if (m_isUTF16LE)
			{
				return GetPrivateProfileIntW(lpAppName, lpKeyName, nDefault, lpFileName);
			}
			else
			{
				return GetPrivateProfileInt(lpAppName, lpKeyName, nDefault, lpFileName);
			}
		}

		/// <summary>
		/// Returns the index of the first enabled entry whose DeviceID equals sDeviceID. Types 0,
		/// 2, 10, 12, 20 and 22 search m_strTaskComPort, and types 1 and 3 search
		/// m_strTaskComPortFSW. It returns -1 for any other type or when nothing matches.
		/// </summary>
		public static int GetITComPortIndexFromDeviceID(string sDeviceID, int nDeviceType)
		{
			int functionReturnValue = default;
			functionReturnValue = -1;

			// The non-short-circuit | only evaluates every comparison. It gives the same result as
			// ||, because each operand is a plain int comparison.
			if (nDeviceType == 0 | nDeviceType == 2 | nDeviceType == 20 | nDeviceType == 22 | nDeviceType == 10 | nDeviceType == 12)
			{
				{
					int loopTo = m_strTaskComPort.Count - 1;
					for (int i = 0; i <= loopTo; i++)
					{
						// A null ID on either side is compared as "", and the comparison is
						// case-sensitive. A matching entry that is not Enabled is skipped.
						if (m_strTaskComPort[i].Enabled & (m_strTaskComPort[i].DeviceID ?? "") == (sDeviceID ?? ""))
						{
							functionReturnValue = i;
							break;
						}
					}
				}
			}
			else if (nDeviceType == 1 | nDeviceType == 3)
			{
				{
					int loopTo1 = m_strTaskComPortFSW.Count - 1;
					for (int i = 0; i <= loopTo1; i++)
					{
						if (m_strTaskComPortFSW[i].Enabled & (m_strTaskComPortFSW[i].DeviceID ?? "") == (sDeviceID ?? ""))
						{
							functionReturnValue = i;
							break;
						}
					}
				}
			}

			return functionReturnValue;
		}

		/// <summary>
		/// Finds the COM port name of the VCP device with this ID. nDeviceType selects the Type
		/// prefix to accept: 0/2 "IT", 1/3 "FS", 10/12 "UW", 20/22 "DP". It returns "" when no
		/// entry matches or the type is not one of these.
		/// </summary>
		public static string GetITComPortFromDeviceID(string sDeviceID, int nDeviceType)
		{
			string functionReturnValue = default;
			functionReturnValue = "";

			{
				// Information.UBound returns -1 for an empty array, so the loop does not run and
				// "" is returned.
				int loopTo = Information.UBound(m_VCPITDevicesInfo, 1);
				for (int i = 0; i <= loopTo; i++)
				{
					// For example, nDeviceType 12 skips the first two branches and accepts only
					// entries whose Type starts with "UW".
					if (nDeviceType == 0 | nDeviceType == 2)
					{
						if ((m_VCPITDevicesInfo[i].Type.Substring(0, 2) ?? "") == "IT")
						{
							// Both IDs are upper-cased first, so this match ignores case, unlike
							// the index and name lookups in this file.
							if ((m_VCPITDevicesInfo[i].DeviceID.ToUpper() ?? "") == (sDeviceID.ToUpper() ?? ""))
							{
								functionReturnValue = m_VCPITDevicesInfo[i].ComPort;
								break;
							}
						}
					}
					else if (nDeviceType == 1 | nDeviceType == 3)
					{
						if ((m_VCPITDevicesInfo[i].Type.Substring(0, 2) ?? "") == "FS")
						{
							if ((m_VCPITDevicesInfo[i].DeviceID.ToUpper() ?? "") == (sDeviceID.ToUpper() ?? ""))
							{
								functionReturnValue = m_VCPITDevicesInfo[i].ComPort;
								break;
							}
						}
					}
					else if (nDeviceType == 10 | nDeviceType == 12)
					{
						if ((m_VCPITDevicesInfo[i].Type.Substring(0, 2) ?? "") == "UW")
						{
							if ((m_VCPITDevicesInfo[i].DeviceID.ToUpper() ?? "") == (sDeviceID.ToUpper() ?? ""))
							{
								functionReturnValue = m_VCPITDevicesInfo[i].ComPort;
								break;
							}
						}
					}
					else if (nDeviceType == 20 | nDeviceType == 22)
					{
						if ((m_VCPITDevicesInfo[i].Type.Substring(0, 2) ?? "") == "DP")
						{
							if ((m_VCPITDevicesInfo[i].DeviceID.ToUpper() ?? "") == (sDeviceID.ToUpper() ?? ""))
							{
								functionReturnValue = m_VCPITDevicesInfo[i].ComPort;
								break;
							}
						}
					}
				}
			}

			return functionReturnValue;
		}

		/// <summary>
		/// Returns the GroupID of the first VCP entry with a "UW" Type prefix and exactly this
		/// DeviceID. It returns 0 when none is found, and entries of the other kinds are never
		/// returned.
		/// </summary>
		public static int GetGroupIDFromDeviceID(string sDeviceID)
		{
			int functionReturnValue = default;
			functionReturnValue = 0;

			{
				int loopTo = Information.UBound(m_VCPITDevicesInfo, 1);
				for (int i = 0; i <= loopTo; i++)
				{
					if ((m_VCPITDevicesInfo[i].Type.Substring(0, 2) ?? "") == "UW")
					{
						if ((m_VCPITDevicesInfo[i].DeviceID ?? "") == (sDeviceID ?? ""))
						{
							functionReturnValue = m_VCPITDevicesInfo[i].GroupID;
							break;
						}
					}
				}
			}

			return functionReturnValue;
		}

		/// <summary>
		/// Looks up the display Name in the stored list m_USBITInfo rather than the VCP list. This
		/// lets it return the name kept for a device ID even when that device is not connected. It
		/// uses the same type-to-prefix mapping as GetITComPortFromDeviceID and returns "" when
		/// nothing matches.
		/// </summary>
		public static string GetITNameProfileFromDeviceID(string sDeviceID, int nDeviceType)
		{
			string functionReturnValue = default;
			functionReturnValue = "";

			{
				int loopTo = Information.UBound(m_USBITInfo, 1);
				for (int i = 0; i <= loopTo; i++)
				{
					// Each (type group & prefix) pair is one allowed combination, and the |
					// operators accept an entry when any pair holds. An unknown nDeviceType
					// therefore matches nothing.
					if ((nDeviceType == 0 | nDeviceType == 2) & (m_USBITInfo[i].Type.Substring(0, 2) ?? "") == "IT" | (nDeviceType == 20 | nDeviceType == 22) & (m_USBITInfo[i].Type.Substring(0, 2) ?? "") == "DP" | (nDeviceType == 10 | nDeviceType == 12) & (m_USBITInfo[i].Type.Substring(0, 2) ?? "") == "UW" | (nDeviceType == 1 | nDeviceType == 3) & (m_USBITInfo[i].Type.Substring(0, 2) ?? "") == "FS")
					{
						// The ID comparison here is case-sensitive, with null treated as "".
						if ((m_USBITInfo[i].DeviceID ?? "") == (sDeviceID ?? ""))
						{
							functionReturnValue = m_USBITInfo[i].Name;
							break;
						}
					}
				}
			}

			return functionReturnValue;
		}

		/// <summary>
		/// Returns true if any entry in m_VCPITDevicesInfo has this DeviceID and Enabled set, and
		/// false for an unknown ID or an empty list.
		/// </summary>
		public static bool IsEnabledDevice(string sDeviceID)
		{
			bool functionReturnValue = default;
			functionReturnValue = false;

			{
				int loopTo = Information.UBound(m_VCPITDevicesInfo, 1);
				for (int i = 0; i <= loopTo; i++)
				{
					if ((m_VCPITDevicesInfo[i].DeviceID ?? "") == (sDeviceID ?? "") && m_VCPITDevicesInfo[i].Enabled == true)
					{
						functionReturnValue = true;
						break;
					}
				}
			}

			return functionReturnValue;
		}

		/// <summary>
		/// Sends one synthetic key-down or key-up event for virtual key VkKey through SendInput.
		/// Returns 0 in every case.
		/// </summary>
		public static int KeyEvent(short VkKey, short UpDown)

		{
			INPUT_TYPE Stkey;
			Stkey = new INPUT_TYPE();
			// In the Win32 INPUT structure, type 1 is INPUT_KEYBOARD, so the ki member of the
			// union is the one used.
			Stkey.type = 1;
			Stkey.mkhi.xi.wVk = VkKey;
			// Fills in the hardware scan code that matches the virtual key by translating it with
			// MAPVK_VK_TO_VSC.
			Stkey.mkhi.xi.wScan = Conversions.ToShort(MapVirtualKey(VkKey, MAPVK_VK_TO_VSC));
			// UpDown 0 means key down (no flags). Any other value sends KEYEVENTF_KEYUP, so a full
			// press takes two calls: one with 0 and one with a non-zero value.
			if (UpDown == 0)
			{
				Stkey.mkhi.xi.dwFlags = 0;
			}
			else
			{
				Stkey.mkhi.xi.dwFlags = KEYEVENTF_KEYUP;
			}

			Stkey.mkhi.xi.time = 0;
			Stkey.mkhi.xi.dwExtraInfo = (IntPtr)0;
			// Only one INPUT is sent, and cbSize must be the marshalled size of the structure for
			// SendInput to accept it.
			SendInput(1, ref Stkey, Marshal.SizeOf(Stkey));
			int lrtn = Marshal.GetLastWin32Error();
			return default;
		}

		/// <summary>
		/// Rebuilds the per-kind port arrays for IT, UW, DP and FS devices from m_VCPITDevicesInfo,
		/// marking every entry as not deleted. It also rebuilds m_sUWAVETArray to match the UW
		/// entries.
		/// </summary>
		public static void PrepareComPortInfo()
		{
			// All four arrays start empty rather than null, so the UBound loops in IsEnableAdd*
			// and Set*Used run zero times instead of failing. When gITVCPItemList is empty they
			// stay empty.
			m_sITComPortArray = new USBIT_DATA[] { };
			m_sFSWComPortArray = new USBIT_DATA[] { };
			m_sUWAVERComPortArray = new USBIT_DATA[] { };
			m_sDP1ComPortArray = new USBIT_DATA[] { };

			// IT in USB
			if (ListupVCP.gITVCPItemList.Count > 0)
			{
				// The working lists are cleared only inside this check, and the arrays below are
				// then filled from whatever the lists hold.
				if (m_VCPITDevicesInfo.Length > 0)
				{
					m_sITComPortList.Clear();
					m_sUWAVERComPortList.Clear();
					m_sDP1ComPortList.Clear();
					var udtTemp = new USBIT_DATA();
					var udtwTemp = new USBIT_DATA();
					var udtdTemp = new USBIT_DATA();

					foreach (var vcpITDevicesInfo in m_VCPITDevicesInfo)
					{
						// The two-character prefixes differ, so each VCP entry lands in at most
						// one of these lists. Entries with other prefixes are ignored here.
						if ((vcpITDevicesInfo.Type.Substring(0, 2) ?? "") == "IT")
						{
							udtTemp.DeviceID = vcpITDevicesInfo.DeviceID;
							udtTemp.Name = vcpITDevicesInfo.Name;
							udtTemp.SerialNo = vcpITDevicesInfo.SerialNo;
							udtTemp.Type = vcpITDevicesInfo.Type;
							udtTemp.ComPort = vcpITDevicesInfo.ComPort;
							udtTemp.GroupID = vcpITDevicesInfo.GroupID;
							udtTemp.Enabled = vcpITDevicesInfo.Enabled;
							udtTemp.Used = vcpITDevicesInfo.Used;
							udtTemp.Deleted = false;
							m_sITComPortList.Add(udtTemp);
						}

						if ((vcpITDevicesInfo.Type.Substring(0, 2) ?? "") == "UW")
						{
							udtwTemp.DeviceID = vcpITDevicesInfo.DeviceID;
							udtwTemp.Name = vcpITDevicesInfo.Name;
							udtwTemp.SerialNo = vcpITDevicesInfo.SerialNo;
							udtwTemp.Type = vcpITDevicesInfo.Type;
							udtwTemp.ComPort = vcpITDevicesInfo.ComPort;
							udtwTemp.GroupID = vcpITDevicesInfo.GroupID;
							udtwTemp.Enabled = vcpITDevicesInfo.Enabled;
							udtwTemp.Used = vcpITDevicesInfo.Used;
							udtwTemp.Deleted = false;
							m_sUWAVERComPortList.Add(udtwTemp);
						}

						if ((vcpITDevicesInfo.Type.Substring(0, 2) ?? "") == "DP")
						{
							udtdTemp.DeviceID = vcpITDevicesInfo.DeviceID;
							udtdTemp.Name = vcpITDevicesInfo.Name;
							udtdTemp.SerialNo = vcpITDevicesInfo.SerialNo;
							udtdTemp.Type = vcpITDevicesInfo.Type;
							udtdTemp.ComPort = vcpITDevicesInfo.ComPort;
							udtdTemp.GroupID = vcpITDevicesInfo.GroupID;
							udtdTemp.Enabled = vcpITDevicesInfo.Enabled;
							udtdTemp.Used = vcpITDevicesInfo.Used;
							udtdTemp.Deleted = false;
							m_sDP1ComPortList.Add(udtdTemp);
						}
					}
				}

				// Each array is allocated at the list's size and filled element by element, so
				// index i in the array matches index i in its list.
				if (m_sITComPortList.Count > 0)
				{
					m_sITComPortArray = new USBIT_DATA[m_sITComPortList.Count];
					var loopTo1 = m_sITComPortList.Count - 1;
					for (int i = 0; i <= loopTo1; i++)
					{
						m_sITComPortArray[i].DeviceID = m_sITComPortList[i].DeviceID;
						m_sITComPortArray[i].Name = m_sITComPortList[i].Name;
						m_sITComPortArray[i].SerialNo = m_sITComPortList[i].SerialNo;
						m_sITComPortArray[i].Type = m_sITComPortList[i].Type;
						m_sITComPortArray[i].ComPort = m_sITComPortList[i].ComPort;
						m_sITComPortArray[i].GroupID = m_sITComPortList[i].GroupID;
						m_sITComPortArray[i].Enabled = m_sITComPortList[i].Enabled;
						m_sITComPortArray[i].Used = m_sITComPortList[i].Used;
						m_sITComPortArray[i].Deleted = false;
					}
				}
				if (m_sUWAVERComPortList.Count > 0)
				{
					m_sUWAVERComPortArray = new USBIT_DATA[m_sUWAVERComPortList.Count];
					var loopTo2 = m_sUWAVERComPortList.Count - 1;
					for (int i = 0; i <= loopTo2; i++)
					{
						m_sUWAVERComPortArray[i].DeviceID = m_sUWAVERComPortList[i].DeviceID;
						m_sUWAVERComPortArray[i].Name = m_sUWAVERComPortList[i].Name;
						m_sUWAVERComPortArray[i].SerialNo = m_sUWAVERComPortList[i].SerialNo;
						m_sUWAVERComPortArray[i].Type = m_sUWAVERComPortList[i].Type;
						m_sUWAVERComPortArray[i].ComPort = m_sUWAVERComPortList[i].ComPort;
						m_sUWAVERComPortArray[i].GroupID = m_sUWAVERComPortList[i].GroupID;
						m_sUWAVERComPortArray[i].Enabled = m_sUWAVERComPortList[i].Enabled;
						m_sUWAVERComPortArray[i].Used = m_sUWAVERComPortList[i].Used;
						m_sUWAVERComPortArray[i].Deleted = false;
					}

					// m_sUWAVETArray runs parallel to m_sUWAVERComPortArray. Entry i carries the
					// GroupID of UW device i and channel tables that start all false or 0.
					m_sUWAVETArray = new UWAVET_DATA[m_sUWAVERComPortList.Count];
					var loopTo3 = m_sUWAVERComPortList.Count - 1;
					for (int i = 0; i <= loopTo3; i++)
					{
						m_sUWAVETArray[i].GroupID = m_sUWAVERComPortList[i].GroupID;
						m_sUWAVETArray[i].ChannelEnabled = new bool[DESCRIPTION_LENGTH];
						m_sUWAVETArray[i].ChannelUsed = new bool[DESCRIPTION_LENGTH];
						m_sUWAVETArray[i].DriveMode = new int[DESCRIPTION_LENGTH];
						// This loop writes indices 0 through 99 into arrays sized
						// DESCRIPTION_LENGTH, so that constant must be at least 100.
						for (int j = 0; j <= 99; j++)
						{
							m_sUWAVETArray[i].ChannelEnabled[j] = false;
							m_sUWAVETArray[i].ChannelUsed[j] = false;
							m_sUWAVETArray[i].DriveMode[j] = 0;
						}
					}
				}
				if (m_sDP1ComPortList.Count > 0)
				{
					m_sDP1ComPortArray = new USBIT_DATA[m_sDP1ComPortList.Count];
					var loopTo4 = m_sDP1ComPortList.Count - 1;
					for (int i = 0; i <= loopTo4; i++)
					{
						m_sDP1ComPortArray[i].DeviceID = m_sDP1ComPortList[i].DeviceID;
						m_sDP1ComPortArray[i].Name = m_sDP1ComPortList[i].Name;
						m_sDP1ComPortArray[i].SerialNo = m_sDP1ComPortList[i].SerialNo;
						m_sDP1ComPortArray[i].Type = m_sDP1ComPortList[i].Type;
						m_sDP1ComPortArray[i].ComPort = m_sDP1ComPortList[i].ComPort;
						m_sDP1ComPortArray[i].GroupID = m_sDP1ComPortList[i].GroupID;
						m_sDP1ComPortArray[i].Enabled = m_sDP1ComPortList[i].Enabled;
						m_sDP1ComPortArray[i].Used = m_sDP1ComPortList[i].Used;
						m_sDP1ComPortArray[i].Deleted = false;
					}
				}

				// FSW in USB
				if (m_VCPITDevicesInfo.Length > 0)
				{
					// FS devices are gathered in a second pass over the same VCP array into
					// m_sFSWComPortList, which is then copied into m_sFSWComPortArray.
					m_sFSWComPortList.Clear();
					var udtTemp = new USBIT_DATA();
					{
						var loopTo5 = Information.UBound(m_VCPITDevicesInfo, 1);
						for (int i = 0; i <= loopTo5; i++)
						{
							if ((m_VCPITDevicesInfo[i].Type.Substring(0, 2) ?? "") == "FS")
							{
								udtTemp.DeviceID = m_VCPITDevicesInfo[i].DeviceID;
								udtTemp.Name = m_VCPITDevicesInfo[i].Name;
								udtTemp.SerialNo = m_VCPITDevicesInfo[i].SerialNo;
								udtTemp.Type = m_VCPITDevicesInfo[i].Type;
								udtTemp.ComPort = m_VCPITDevicesInfo[i].ComPort;
								udtTemp.GroupID = m_VCPITDevicesInfo[i].GroupID;
								udtTemp.Enabled = m_VCPITDevicesInfo[i].Enabled;
								udtTemp.Used = m_VCPITDevicesInfo[i].Used;
								udtTemp.Deleted = false;
								m_sFSWComPortList.Add(udtTemp);
							}
						}
					}
				}

				if (m_sFSWComPortList.Count > 0)
				{
					m_sFSWComPortArray = new USBIT_DATA[m_sFSWComPortList.Count];
					var loopTo6 = m_sFSWComPortList.Count - 1;
					for (int i = 0; i <= loopTo6; i++)
					{
						m_sFSWComPortArray[i].DeviceID = m_sFSWComPortList[i].DeviceID;
						m_sFSWComPortArray[i].Name = m_sFSWComPortList[i].Name;
						m_sFSWComPortArray[i].SerialNo = m_sFSWComPortList[i].SerialNo;
						m_sFSWComPortArray[i].Type = m_sFSWComPortList[i].Type;
						m_sFSWComPortArray[i].ComPort = m_sFSWComPortList[i].ComPort;
						m_sFSWComPortArray[i].GroupID = m_sFSWComPortList[i].GroupID;
						m_sFSWComPortArray[i].Enabled = m_sFSWComPortList[i].Enabled;
						m_sFSWComPortArray[i].Used = m_sFSWComPortList[i].Used;
						m_sFSWComPortArray[i].Deleted = false;
					}
				}
			}
		}

		/// <summary>
		/// Returns true if at least one IT, UW or DP device is both Enabled and not Used. It checks
		/// the kinds in that order and stops at the first hit.
		/// </summary>
		public static bool IsEnableAddITDevice()
		{
			bool functionReturnValue = default;
			functionReturnValue = false;

			// ↓IT
			{
				// If PrepareComPortInfo left an array empty, UBound gives -1 and that kind adds
				// nothing.
				int loopTo = Information.UBound(m_sITComPortArray, 1);
				for (int i = 0; i <= loopTo; i++)
				{
					if (m_sITComPortArray[i].Enabled & !m_sITComPortArray[i].Used)
					{
						functionReturnValue = true;
						break;
					}
				}
			}

			// ↓UWAVE-T QT用
			if (!functionReturnValue)
			{
				// The UW array is searched only if no free IT device was found.
				int loopTo1 = Information.UBound(m_sUWAVERComPortArray, 1);
				for (int i = 0; i <= loopTo1; i++)
				{
					if (m_sUWAVERComPortArray[i].Enabled & !m_sUWAVERComPortArray[i].Used)
					{
						functionReturnValue = true;
						break;
					}
				}
			}

			// ↓UWAVE DP1-USB A8005
			if (!functionReturnValue)
			{
				// The DP array is the last one checked, so the method returns false only when all
				// three kinds have no free device.
				int loopTo2 = Information.UBound(m_sDP1ComPortArray, 1);
				for (int i = 0; i <= loopTo2; i++)
				{
					if (m_sDP1ComPortArray[i].Enabled & !m_sDP1ComPortArray[i].Used)
					{
						functionReturnValue = true;
						break;
					}
				}
			}

			return functionReturnValue;
		}

		/// <summary>
		/// Returns true when some FS device in m_sFSWComPortArray is Enabled and not yet Used.
		/// </summary>
		public static bool IsEnableAddFSW()
		{
			bool functionReturnValue = default;
			functionReturnValue = false;

			{
				int loopTo = Information.UBound(m_sFSWComPortArray, 1);
				for (int i = 0; i <= loopTo; i++)
				{
					if (m_sFSWComPortArray[i].Enabled & !m_sFSWComPortArray[i].Used)
					{
						functionReturnValue = true;
						break;
					}
				}
			}

			return functionReturnValue;
		}

		/// <summary>
		/// Same test as IsEnableAddFSW, but on m_sTempFSWComPortArray, which PrepareComPortInfo
		/// does not rebuild.
		/// </summary>
		public static bool IsEnableAddTempFSW()
		{
			bool functionReturnValue = default;
			functionReturnValue = false;

			{
				int loopTo = Information.UBound(m_sTempFSWComPortArray, 1);
				for (int i = 0; i <= loopTo; i++)
				{
					if (m_sTempFSWComPortArray[i].Enabled & !m_sTempFSWComPortArray[i].Used)
					{
						functionReturnValue = true;
						break;
					}
				}
			}

			return functionReturnValue;
		}

		/// <summary>
		/// Sets Used on every IT entry whose DeviceID matches, with null treated as ""; there is no
		/// early exit. An unknown ID changes nothing.
		/// </summary>
		public static void SetITDeviceUsed(string sDeviceID, bool bUsed)
		{
			{
				int loopTo = Information.UBound(m_sITComPortArray, 1);
				for (int i = 0; i <= loopTo; i++)
				{
					if ((m_sITComPortArray[i].DeviceID ?? "") == (sDeviceID ?? ""))
					{
						m_sITComPortArray[i].Used = bUsed;
					}
				}
			}
		}

		/// <summary>
		/// Sets Used on every FS entry with a matching DeviceID. This flag is what IsEnableAddFSW
		/// reads.
		/// </summary>
		public static void SetFSWDeviceUsed(string sDeviceID, bool bUsed)
		{
			{
				int loopTo = Information.UBound(m_sFSWComPortArray, 1);
				for (int i = 0; i <= loopTo; i++)
				{
					if ((m_sFSWComPortArray[i].DeviceID ?? "") == (sDeviceID ?? ""))
					{
						m_sFSWComPortArray[i].Used = bUsed;
					}
				}
			}
		}

		/// <summary>
		/// Sets Used on every DP entry with a matching DeviceID, and that flag is read by
		/// IsEnableAddITDevice.
		/// </summary>
		public static void SetDP1DeviceUsed(string sDeviceID, bool bUsed)
		{
			{
				int loopTo = Information.UBound(m_sDP1ComPortArray, 1);
				for (int i = 0; i <= loopTo; i++)
				{
					if ((m_sDP1ComPortArray[i].DeviceID ?? "") == (sDeviceID ?? ""))
					{
						m_sDP1ComPortArray[i].Used = bUsed;
					}
				}
			}
		}

		/// <summary>
		/// Unlike the other setters, this one stops after the first matching entry in
		/// m_sTempFSWComPortArray.
		/// </summary>
		public static void SetTempFSWDeviceUsed(string sDeviceID, bool bUsed)
		{
			{
				int loopTo = Information.UBound(m_sTempFSWComPortArray, 1);
				for (int i = 0; i <= loopTo; i++)
				{
					if ((m_sTempFSWComPortArray[i].DeviceID ?? "") == (sDeviceID ?? ""))
					{
						m_sTempFSWComPortArray[i].Used = bUsed;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Replaces m_VCPITDevicesInfo with one enabled entry per item in ListupVCP.gITVCPItemList.
		/// It then matches each entry to a record in m_USBITInfo by Type and SerialNo. A matched
		/// device takes its stored DeviceID and Name, and its record gets the current port and is
		/// enabled. Unmatched devices get a DeviceID from GetUniqueDevId and are appended to
		/// m_USBITInfo, whose existing records are never removed and never disabled here.
		/// </summary>
		private static void EnableCheckITVCPDevices()

		{
			string ComPort;
			string Type;
			string SerialNo;
			bool SameFind = false;
			Type = "";
			SerialNo = "";
			// The array is sized to the item list, so index i here always corresponds to
			// gITVCPItemList[i].
			m_VCPITDevicesInfo = new USBIT_DATA[ListupVCP.gITVCPItemList.Count];
			for (int i = 0, loopTo = ListupVCP.gITVCPItemList.Count - 1; i <= loopTo; i++)
			{
				m_VCPITDevicesInfo[i].Enabled = false;
				m_VCPITDevicesInfo[i].Used = false;
				m_VCPITDevicesInfo[i].Deleted = false;
			}

			{
				var loopTo1 = ListupVCP.gITVCPItemList.Count - 1;
				for (int i = 0; i <= loopTo1; i++)
				{
					Type = ListupVCP.gITVCPItemList[i].Type;
					SerialNo = ListupVCP.gITVCPItemList[i].SerialNo;
					ComPort = ListupVCP.gITVCPItemList[i].PortName;
					// Before matching, the ID and the name are both Type + "-" + SerialNo; for
					// example, Type "AB" and serial "123" give "AB-123".
					m_VCPITDevicesInfo[i].DeviceID = Type + "-" + SerialNo;
					m_VCPITDevicesInfo[i].Type = Type;
					m_VCPITDevicesInfo[i].SerialNo = SerialNo;
					m_VCPITDevicesInfo[i].ComPort = ComPort;
					m_VCPITDevicesInfo[i].Name = Type + "-" + SerialNo;
					m_VCPITDevicesInfo[i].GroupID = ListupVCP.gITVCPItemList[i].GroupID;
					m_VCPITDevicesInfo[i].Used = false;
					m_VCPITDevicesInfo[i].Enabled = true;
					m_VCPITDevicesInfo[i].Deleted = false;
					m_VCPITDevicesInfo[i].ItnWfVersion = ListupVCP.gITVCPItemList[i].ItnWfVersion;
				}
			}

			var udtHitTemp = new List<USBIT_DATA>();
			var udtTemp = new USBIT_DATA();
			udtHitTemp.Clear();
			{
				var loopTo2 = Information.UBound(m_VCPITDevicesInfo, 1);
				for (int i = 0; i <= loopTo2; i++) // VCP上のﾃﾞﾊﾞｲｽ
				{
					{
						var loopTo3 = Information.UBound(m_USBITInfo, 1);
						for (int j = 0; j <= loopTo3; j++) // 記録情報
						{
							// SameFind is reset for each stored record and the loop breaks right
							// after setting it true. After the loop it is therefore true only if
							// some record matched, and it stays false when m_USBITInfo is empty.
							SameFind = false;
							// Type and SerialNo are both compared with ToUpper, so the match
							// ignores case.
							if ((m_USBITInfo[j].Type.ToUpper() ?? "") == (m_VCPITDevicesInfo[i].Type.ToUpper() ?? "") & (m_USBITInfo[j].SerialNo.ToUpper() ?? "") == (m_VCPITDevicesInfo[i].SerialNo.ToUpper() ?? ""))
							{
								SameFind = true;
								// The stored record is updated in place with the port the device
								// has now.
								m_USBITInfo[j].ComPort = m_VCPITDevicesInfo[i].ComPort;
								m_USBITInfo[j].Enabled = true; // 一致した場合は有効に設定
								// Taking the stored ID and name keeps the device known by the
								// identity saved earlier rather than by the generated
								// "Type-SerialNo" string.
								m_VCPITDevicesInfo[i].DeviceID = m_USBITInfo[j].DeviceID; // デバイスIDを設定
								m_VCPITDevicesInfo[i].Name = m_USBITInfo[j].Name; // デバイス名称を設定
								break;
							}
						}
					}

					if (!SameFind) // 一致しない場合は追加用の配列へ格納
					{
						udtTemp.ComPort = m_VCPITDevicesInfo[i].ComPort;
						udtTemp.Enabled = m_VCPITDevicesInfo[i].Enabled;
						udtTemp.Name = m_VCPITDevicesInfo[i].Name;
						// GetUniqueDevId rewrites the new ID on the VCP entry before it is copied
						// into udtTemp, so the VCP array and the appended record carry the same
						// ID.
						m_VCPITDevicesInfo[i].DeviceID = itpak.Solronix.CommonModuleHelper.GetUniqueDevId(m_VCPITDevicesInfo[i].DeviceID);
						udtTemp.DeviceID = m_VCPITDevicesInfo[i].DeviceID;
						udtTemp.SerialNo = m_VCPITDevicesInfo[i].SerialNo;
						udtTemp.Type = m_VCPITDevicesInfo[i].Type;
						udtTemp.Used = m_VCPITDevicesInfo[i].Used;
						udtTemp.GroupID = m_VCPITDevicesInfo[i].GroupID;
						udtTemp.ItnWfVersion = m_VCPITDevicesInfo[i].ItnWfVersion;
						udtTemp.Deleted = false;
						udtHitTemp.Add(udtTemp);
					}
				}
			}

			if (udtHitTemp.Count > 0)

			{
				// nLen is the old record count, and new records are written starting at that
				// index.
				int nLen = m_USBITInfo.Length;
				var oldUSBITInfo = m_USBITInfo;
				m_USBITInfo = new USBIT_DATA[nLen + udtHitTemp.Count];
				if (oldUSBITInfo is not null)
				{
					// Math.Min here always equals the old length, so every existing record is kept
					// ahead of the new ones.
					System.Array.Copy(oldUSBITInfo, m_USBITInfo, Math.Min(nLen + udtHitTemp.Count, oldUSBITInfo.Length));
				}

				{
					var loopTo4 = udtHitTemp.Count - 1;
					for (int i = 0; i <= loopTo4; i++)
					{
						m_USBITInfo[nLen + i].ComPort = udtHitTemp[i].ComPort;
						m_USBITInfo[nLen + i].Enabled = udtHitTemp[i].Enabled;
						m_USBITInfo[nLen + i].Name = udtHitTemp[i].Name;
						m_USBITInfo[nLen + i].DeviceID = udtHitTemp[i].DeviceID;
						m_USBITInfo[nLen + i].SerialNo = udtHitTemp[i].SerialNo;
						m_USBITInfo[nLen + i].GroupID = udtHitTemp[i].GroupID;
						m_USBITInfo[nLen + i].Type = udtHitTemp[i].Type;
						m_USBITInfo[nLen + i].Used = udtHitTemp[i].Used;
						m_USBITInfo[nLen + i].ItnWfVersion = udtHitTemp[i].ItnWfVersion;
						m_USBITInfo[nLen + i].Deleted = false;
					}
				}
			}
		}

		/// <summary>
		/// Applies m_strCulture, then shows a progress window on TFormMain with a maximum of 100
		/// and the gGetDevInfo message while CheckITVCPDevices runs, and closes the window
		/// afterwards.
		/// </summary>
		private static void InitAppConfig()
		{
			SetCulture(m_strCulture);
			itpak.SetApl_WPF.WinProgressBarModel wpmd = itpak.Solronix.ComFactory.WinProgressBarModel;
			wpmd.ProgressShow(My_Project.FormFactory.TFormMain, 100, ResourceModule.gGetDevInfo);

			// IT4以降の USB判定
			CheckITVCPDevices(true, true, true);

			// There is no try/finally, so ProgressFinish runs only when CheckITVCPDevices returns
			// without throwing.
			wpmd.ProgressFinish();
		}
	}
}

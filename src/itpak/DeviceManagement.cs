using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace itpak
{
    /// <summary>
    /// Finds the devices of a device interface class (CommonModule.m_myDeviceManagement).
    /// </summary>
    public class DeviceManagement
    {
        /// <summary>
        /// Lists the device paths of the present devices whose interface class is myGuid. On
        /// success devicePathName is replaced by an array holding exactly those paths and true is
        /// returned; with no device it is left as it was and false is returned.
        /// </summary>
        public bool FindDeviceFromGuid(Guid myGuid, ref string[] devicePathName)
        {
            const string strFUNCNAME = "DeviceManagement.FindDeviceFromGuid";
            var paths = new List<string>();
            IntPtr deviceInfoSet = IntPtr.Zero;

            try
            {
                deviceInfoSet = DeviceManagementApiDeclarations.SetupDiGetClassDevs(ref myGuid, IntPtr.Zero, IntPtr.Zero,
                    DeviceManagementApiDeclarations.DIGCF_PRESENT | DeviceManagementApiDeclarations.DIGCF_DEVICEINTERFACE);
                if (deviceInfoSet == IntPtr.Zero || deviceInfoSet == new IntPtr(-1))
                {
                    deviceInfoSet = IntPtr.Zero;
                    return false;
                }

                var interfaceData = new DeviceManagementApiDeclarations.SP_DEVICE_INTERFACE_DATA();
                interfaceData.cbSize = Marshal.SizeOf(interfaceData);

                for (int memberIndex = 0;
                     DeviceManagementApiDeclarations.SetupDiEnumDeviceInterfaces(deviceInfoSet, IntPtr.Zero, ref myGuid, memberIndex, ref interfaceData);
                     memberIndex++)
                {
                    // The first call only reports the size of SP_DEVICE_INTERFACE_DETAIL_DATA.
                    int requiredSize = 0;
                    DeviceManagementApiDeclarations.SetupDiGetDeviceInterfaceDetail(deviceInfoSet, ref interfaceData, IntPtr.Zero, 0, ref requiredSize, IntPtr.Zero);
                    if (requiredSize <= 0)
                    {
                        continue;
                    }

                    IntPtr detailBuffer = Marshal.AllocHGlobal(requiredSize);
                    try
                    {
                        // cbSize is the size of the fixed part: a DWORD and one WCHAR, padded to
                        // 8 bytes on 64-bit Windows.
                        Marshal.WriteInt32(detailBuffer, IntPtr.Size == 8 ? 8 : 6);
                        if (DeviceManagementApiDeclarations.SetupDiGetDeviceInterfaceDetail(deviceInfoSet, ref interfaceData, detailBuffer, requiredSize, ref requiredSize, IntPtr.Zero))
                        {
                            // DevicePath follows the DWORD cbSize.
                            paths.Add(Marshal.PtrToStringUni(new IntPtr(detailBuffer.ToInt64() + 4)));
                        }
                    }
                    finally
                    {
                        Marshal.FreeHGlobal(detailBuffer);
                    }
                }
            }
            catch (Exception ex)
            {
                itpak.Solronix.ComLogger.Log.Exception(strFUNCNAME, ex);
            }
            finally
            {
                if (deviceInfoSet != IntPtr.Zero)
                {
                    DeviceManagementApiDeclarations.SetupDiDestroyDeviceInfoList(deviceInfoSet);
                }
            }

            if (paths.Count == 0)
            {
                return false;
            }
            devicePathName = paths.ToArray();
            return true;
        }
    }
}

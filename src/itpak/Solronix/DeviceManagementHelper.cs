/*
 * Forces a driver update for devices matching a hardware ID by calling the Windows
 * UpdateDriverForPlugAndPlayDevices function with the given INF file. The two constants are INF
 * paths that callers can pass.
 */
using System;
using System.Runtime.InteropServices;

namespace itpak.Solronix
{
    public class DeviceManagementHelper
    {
        public const string HID_INF = @"C:\Windows\INF\input.inf";
        public const string USB_ITN_INF = @"C:\tools\InstallImage_ITPAK_V2101B\Drivers\USB-ITN\USB-ITN.inf";

        /// <summary>
        /// Makes the update apply even when the installed driver is already ranked as a better
        /// match.
        /// </summary>
        private const uint INSTALLFLAG_FORCE = 0x00000001;  // Force device update...

        public static bool UpdateDeviceDriver(string hardwareID, string infPath)
        {
            var rebootRequired = false;

            // No parent window handle is passed, and rebootRequired is filled by the call but not
            // returned, so callers see only success or failure.
            var result = DeviceManagementApiDeclarations.UpdateDriverForPlugAndPlayDevices(IntPtr.Zero,
                                                                                           hardwareID, 
                                                                                           infPath,
                                                                                           INSTALLFLAG_FORCE,
                                                                                           ref rebootRequired);
            
            int t = Marshal.GetLastWin32Error();
            return result;
        }
    }
}

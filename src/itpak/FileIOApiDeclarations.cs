using System;
using System.Runtime.InteropServices;

namespace itpak
{
    /// <summary>
    /// kernel32 file API used to open a HID device (CommonModule.FindTheHid). Handles are passed
    /// around as int, as the callers keep them.
    /// </summary>
    public static class FileIOApiDeclarations
    {
        public const int GENERIC_WRITE = 0x40000000;
        public const int FILE_SHARE_READ = 0x00000001;
        public const int FILE_SHARE_WRITE = 0x00000002;
        public const int OPEN_EXISTING = 3;
        public const int INVALID_HANDLE_VALUE = -1;

        [StructLayout(LayoutKind.Sequential)]
        public struct SECURITY_ATTRIBUTES
        {
            public int nLength;
            public IntPtr lpSecurityDescriptor;
            public bool bInheritHandle;
        }

        [DllImport("kernel32.dll", EntryPoint = "CreateFileW", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr CreateFileNative(string lpFileName, int dwDesiredAccess, int dwShareMode, ref SECURITY_ATTRIBUTES lpSecurityAttributes, int dwCreationDisposition, int dwFlagsAndAttributes, IntPtr hTemplateFile);

        [DllImport("kernel32.dll", EntryPoint = "CloseHandle", SetLastError = true)]
        private static extern bool CloseHandleNative(IntPtr hObject);

        public static int CreateFile(string lpFileName, int dwDesiredAccess, int dwShareMode, ref SECURITY_ATTRIBUTES lpSecurityAttributes, int dwCreationDisposition, int dwFlagsAndAttributes, int hTemplateFile)
        {
            IntPtr handle = CreateFileNative(lpFileName, dwDesiredAccess, dwShareMode, ref lpSecurityAttributes, dwCreationDisposition, dwFlagsAndAttributes, new IntPtr(hTemplateFile));
            return (int)handle.ToInt64();
        }

        public static bool CloseHandle(int hObject)
        {
            return CloseHandleNative(new IntPtr(hObject));
        }
    }
}

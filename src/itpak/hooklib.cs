/*
 * Declares static P/Invoke entry points into the native hookctrl.dll. Each passes at most one int
 * (hWnd or nKeyCode) and returns nothing, so callers get no result back.
 */
using System.Runtime.InteropServices;

namespace itpak
{
    public class hooklib
    {
        [DllImport("hookctrl.dll")]
        public extern static void initHook(int hWnd);
        [DllImport("hookctrl.dll")]
        public extern static void setQueryHook(int nKeyCode);
        [DllImport("hookctrl.dll")]
        public extern static void setCancelHook(int nKeyCode);
        [DllImport("hookctrl.dll")]
        public extern static void setSkipHook(int nKeyCode);
        [DllImport("hookctrl.dll")]
        public extern static void freehook();
        [DllImport("hookctrl.dll")]
        public extern static void resethook();
    }
}

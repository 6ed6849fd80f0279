/*
 * Progress window that the user cannot close through the system menu. Once its native handle
 * exists, it clears the system-menu style bit. A message hook greys the menu's Close item when the
 * window is shown and marks close system commands as handled. Only the system-command path is
 * filtered; other messages pass on unhandled.
 */
using System;
using System.Reactive.Linq;
using System.Runtime.InteropServices;
using System.Windows;

namespace SetApl.Views
{
    /// <summary>
    /// WinProgressBar.xaml の相互作用ロジック
    /// </summary>
    public partial class WinProgressBar : Window
    {
        #region メッセージ

        private const int GWL_STYLE = -16;
        private const int WS_MAXIMIZEBOX = 0x00010000;
        private const int WS_MINIMIZEBOX = 0x00020000;
        private const int WS_SYSMENU = 0x00080000;

        // Closeメニュー
        private const uint MF_BYCOMMAND = 0x00000000;
        private const uint MF_GRAYED = 0x00000001;
        private const uint MF_ENABLED = 0x00000000;

        // WM_SYSCOMMAND
        private const uint SC_CLOSE = 0xF060;

        // WM_SHOWWINDOW
        private const int WM_SHOWWINDOW = 0x00000018;

        // Windowsメッセージ
        private const int WM_SYSCOMMAND = 0x0112;
        private const int WM_CLOSE = 0x0010;

        #endregion メッセージ

        #region methods

        // ウィンドウスタイル格納用
        [DllImport("User32.dll")]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        // ウィンドウスタイル設定用
        [DllImport("User32.dll")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        // システムメニュー取得・リセット用
        [DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        // メニュー項目の有効・無効を設定用
        [DllImport("user32.dll")]
        private static extern bool EnableMenuItem(IntPtr hMenu, uint uIDEnableItem, uint uEnable);

        #endregion methods

        private System.Windows.Interop.HwndSource hwndSource;

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);

            // メッセージフック対応
            hwndSource = PresentationSource.FromVisual(this) as System.Windows.Interop.HwndSource;
            // If the presentation source is null or not an HwndSource, no hook is added and only
            // the style change below applies.
            if (hwndSource != null)
            {
                hwndSource.AddHook(hwndSourceHook);
            }

            // ソース処理
            var hwnd = new System.Windows.Interop.WindowInteropHelper(this).Handle;
            // The style is read before it is written so that only WS_SYSMENU is cleared and every
            // other bit is kept.
            var value = GetWindowLong(hwnd, GWL_STYLE);
            value = value & ~WS_SYSMENU;
            SetWindowLong(hwnd, GWL_STYLE, value);
        }

        /// <summary>
        ///  フック処理
        /// </summary>
        /// <param name="hwnd"></param>
        /// <param name="msg"></param>
        /// <param name="wParam"></param>
        /// <param name="lParam"></param>
        /// <param name="handled"></param>
        /// <returns></returns>
        private IntPtr hwndSourceHook(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // Greying runs on every WM_SHOWWINDOW, so the Close item is disabled again each time
            // the window is shown; a zero menu handle is skipped.
            if (msg == WM_SHOWWINDOW)
            {
                var menuHandle = GetSystemMenu(hwnd, false);
                if (menuHandle != IntPtr.Zero)
                {
                    EnableMenuItem(menuHandle, SC_CLOSE, MF_GRAYED);
                }
            }
            else if (msg == WM_SYSCOMMAND)
            {
                // The low four bits of wParam are masked off before the comparison with SC_CLOSE.
                // Setting handled stops WPF from processing the command, so the close does not
                // happen.
                if ((wParam.ToInt32() & 0xFFF0) == SC_CLOSE)
                {
                    handled = true;
                }
            }

            // Returning zero while leaving handled false lets all other messages continue to
            // normal processing.
            return IntPtr.Zero;
        }

        public WinProgressBar()
        {
            InitializeComponent();
        }
    }
}

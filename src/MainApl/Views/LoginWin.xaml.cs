/*
 * Code-behind for the login window; beyond loading its XAML, it only clears one bit of the native
 * window style once a handle exists.
 */
using System;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Threading;
using System.Windows.Media.Media3D;
using System.Reactive.Linq;
using System.Reactive.Concurrency;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using MainApl.ViewModels;




using System.Management;



using System.Net.NetworkInformation;
using System.Runtime.Hosting;


using Microsoft.VisualBasic;

namespace MainApl.Views
{
    /// <summary>
    /// LoginWin.xaml の相互作用ロジック
    /// </summary>
    public partial class LoginWin : Window
    {

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            // The handle is available here because the HwndSource has just been created; in the
            // constructor WindowInteropHelper would still return a zero handle.
            IntPtr hWnd = new WindowInteropHelper(this).Handle;
            int oldStyle = itpak.Solronix.CommonModuleHelper.GetWindowLong(hWnd, itpak.Solronix.CommonModuleHelper.GWL_STYLE);
            var WS_SYSMENU = oldStyle;
            // -524289 is the complement of 0x80000, so the AND clears only that bit, and
            // SetWindowLong writes the rest of the style back unchanged.
            WS_SYSMENU &= -524289;
            itpak.Solronix.CommonModuleHelper.SetWindowLong(hWnd, itpak.Solronix.CommonModuleHelper.GWL_STYLE, WS_SYSMENU); // タイトルバーから消してる
        }





        public LoginWin()
        {
            InitializeComponent();
        }
    }
}

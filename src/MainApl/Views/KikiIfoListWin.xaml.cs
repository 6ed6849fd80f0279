/*
 * Code-behind for the KikiIfoListWin window. It clears one bit of the native window style once the
 * handle exists. It also turns a close request into a call on the shared model from ComFactory
 * instead of closing the window.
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


using Newtonsoft.Json;
using System.Net.Cache;

using System.Management;


using System.Net.NetworkInformation;
using System.Runtime.Hosting;

using System.ComponentModel;

using Microsoft.VisualBasic;


namespace MainApl.Views
{
    /// <summary>
    /// KikiIfoListWin.xaml の相互作用ロジック
    /// </summary>
    public partial class KikiIfoListWin : Window
    {

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            // The handle exists only once the source is initialized, so this runs here and not in
            // the constructor; the style is read, one bit is cleared, and the style is written
            // back.
            IntPtr hWnd = new WindowInteropHelper(this).Handle;
            int oldStyle = itpak.Solronix.CommonModuleHelper.GetWindowLong(hWnd, itpak.Solronix.CommonModuleHelper.GWL_STYLE);
            var WS_SYSMENU = oldStyle;
            // -65537 is the complement of 0x10000, so the AND clears that single bit and keeps
            // every other one; the other windows here clear 0x80000 instead.
            WS_SYSMENU &= -65537;
            itpak.Solronix.CommonModuleHelper.SetWindowLong(hWnd, itpak.Solronix.CommonModuleHelper.GWL_STYLE, WS_SYSMENU); // タイトルバーから消してる
        }


        public KikiIfoListWin()
        {
            InitializeComponent();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The window object survives the close request, and FormClse on the shared model
            // decides what happens next.
            e.Cancel = true;          // ウインドウを実際に閉じない


            itpak.Solronix.ComFactory.KikiIfoListWinModel.FormClse();
            

        }
    }
}

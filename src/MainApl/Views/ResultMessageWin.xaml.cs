/*
 * Code-behind for the result message window; its only logic clears one bit of the native window
 * style after the handle is created.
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

namespace MainApl.Views
{
    /// <summary>
    /// ResultMessageWin.xaml の相互作用ロジック
    /// </summary>
    public partial class ResultMessageWin : Window
    {

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            // This is a read-modify-write of the style: reading it first keeps every bit the
            // window already has, and the mask below removes just one.
            IntPtr hWnd = new WindowInteropHelper(this).Handle;
            int oldStyle = itpak.Solronix.CommonModuleHelper.GetWindowLong(hWnd, itpak.Solronix.CommonModuleHelper.GWL_STYLE);
            var WS_SYSMENU = oldStyle;
            // With -524289 equal to ~0x80000, a style of 0x16CF0000 becomes 0x16C70000, while a
            // style that lacks that bit passes through unchanged.
            WS_SYSMENU &= -524289;
            itpak.Solronix.CommonModuleHelper.SetWindowLong(hWnd, itpak.Solronix.CommonModuleHelper.GWL_STYLE, WS_SYSMENU); // タイトルバーから消してる
        }





        public ResultMessageWin()
        {
            InitializeComponent();
        }

    }
}

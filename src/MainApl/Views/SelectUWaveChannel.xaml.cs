/*
 * Code-behind for the SelectUWaveChannel window. Apart from loading its XAML, it clears one bit of
 * the native window style once the window handle exists, as the other dialog windows do.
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


using Microsoft.VisualBasic;




namespace MainApl.Views
{
    /// <summary>
    /// SelectUWaveChannel.xaml の相互作用ロジック
    /// </summary>
    public partial class SelectUWaveChannel : Window
    {



        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            // OnSourceInitialized is the first point where WindowInteropHelper gives a non-zero
            // handle, and base runs first so that the source is fully set up.
            IntPtr hWnd = new WindowInteropHelper(this).Handle;
            int oldStyle = itpak.Solronix.CommonModuleHelper.GetWindowLong(hWnd, itpak.Solronix.CommonModuleHelper.GWL_STYLE);
            var WS_SYSMENU = oldStyle;
            // The variable named WS_SYSMENU holds the whole style value, and the AND with -524289
            // (~0x80000) turns off only bit 19 of it.
            WS_SYSMENU &= -524289;
            itpak.Solronix.CommonModuleHelper.SetWindowLong(hWnd, itpak.Solronix.CommonModuleHelper.GWL_STYLE, WS_SYSMENU); // タイトルバーから消してる
        }

        public SelectUWaveChannel()
        {
            InitializeComponent();
        }
    }
}

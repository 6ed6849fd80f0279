/*
 * Code-behind for a window that can scroll its ScrollViewer back to the top-left corner. It hides
 * itself, through the instance held in ComFactory, rather than closing.
 */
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

using System.Windows.Forms;

using System.Management;


using System.Net.NetworkInformation;
using System.Runtime.Hosting;

using System.ComponentModel;

using Microsoft.VisualBasic;



namespace MainApl.Views
{
    /// <summary>
    /// LicensInfoWin.xaml の相互作用ロジック
    /// </summary>
    public partial class LicensInfoWin : Window
    {

        public LicensInfoWin()
        {
            InitializeComponent();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;          // ウインドウを実際に閉じない
            // This hides the instance stored in ComFactory rather than this; since the close was
            // cancelled, the window stays visible unless the two are the same object.
            itpak.Solronix.ComFactory.LicensInfoWin.Hide();   // ウインドウをHideするだけ
        }



        public void SetScrollTop()
        {
            // 新規作成時にビューの先頭に移動する
            this._ScrollViewer.ScrollToVerticalOffset(0);
            // Both offsets are reset to 0, because resetting only the vertical one would keep any
            // earlier horizontal scroll position.
            this._ScrollViewer.ScrollToHorizontalOffset(0);
        }


    }
}

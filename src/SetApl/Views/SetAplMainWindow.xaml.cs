/*
 * Main window that removes its maximize style bit once its handle exists, and hands closing to the
 * main window model.
 */
using System.Windows;
using System.Windows.Interop;

// COM取得用
using itpak.Solronix;

namespace SetApl.Views
{
    public partial class SetAplMainWindow : Window
    {
        /// <summary>
        /// ソース初期化時（最大化ボタン無効）
        /// </summary>
        /// <param name="e"></param>
        protected override void OnSourceInitialized(System.EventArgs e)
        {
            base.OnSourceInitialized(e);

            var hwnd = new WindowInteropHelper(this).Handle;
            var value = CommonModuleHelper.GetWindowLong(hwnd, -16);
            // Index -16 and bit 0x00010000 are the values WinProgressBar names GWL_STYLE and
            // WS_MAXIMIZEBOX. The style is read first so that only this bit is cleared.
            value = value & ~0x00010000;
            CommonModuleHelper.SetWindowLong(hwnd, -16, value);
        }

        public SetAplMainWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ウィンドウクローズ時
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Closing is always cancelled here, and FormClse decides what follows.
            e.Cancel = true;

            // フォームの終了
            ComFactory.SetAplMainWindowModel.FormClse();
        }

    }
}

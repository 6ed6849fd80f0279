/*
 * View that registers itself in ComFactory.AllSetReadKikiInfo when constructed and offers
 * InitScroll to return its ScrollViewer to the top.
 */
using System.Windows.Controls;

namespace SetApl.Views
{
    /// <summary>
    /// デバイス初期値取得
    /// </summary>
    public partial class AllSetReadKikiInfo : UserControl
    {
        public AllSetReadKikiInfo()
        {
            InitializeComponent();
            itpak.Solronix.ComFactory.AllSetReadKikiInfo = this;
        }

        /// <summary>
        /// スクロールの初期化
        /// </summary>
        public void InitScroll()
        {
            ScrollViewer.ScrollToVerticalOffset(0);
        }
    }
}

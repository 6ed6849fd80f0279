/*
 * Sets up a WPF user control: the constructor loads the XAML layout first, then creates a view
 * model and makes it the data context for the control's bindings.
 */
using System.Windows.Controls;

namespace itpak.WPFUserControl
{
    /// <summary>
    /// WpfMivorioLogo.xaml の相互作用ロジック
    /// </summary>
    public partial class WpfMivorioLogo : UserControl
    {
        //ViewModelクラス
        private WpfMivorioLogoViewModel m_viewModel;

        public WpfMivorioLogo()
        {
            this.InitializeComponent();
            m_viewModel = new WpfMivorioLogoViewModel();

            //データコンテキスト化
            this.DataContext = m_viewModel;
        }
    }
}

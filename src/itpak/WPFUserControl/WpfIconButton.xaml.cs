/*
 * Code-behind for an image-only button user control that binds to a WpfIconButtonViewModel, sets
 * the image path and background color through setter methods, and forwards clicks to a host
 * delegate.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

namespace itpak.WPFUserControl
{
    /// <summary>
    /// WpfIconButton.xaml の相互作用ロジック
    /// </summary>
    public partial class WpfIconButton : UserControl
    {
        //ViewModelクラス
        private WpfIconButtonViewModel m_viewModel;

        public delegate void ClickDelegate(object sender, RoutedEventArgs e);
        /// <summary>
        /// Invoked without a null check, so the host must assign it before the first click or
        /// Button_Click throws NullReferenceException.
        /// </summary>
        public ClickDelegate g_clickDelegate;

        //Enabled連携
        public bool Enabled
        {
            get { return m_viewModel.IsEnable; }
            set { m_viewModel.IsEnable = value; }
        }

        public WpfIconButton()
        {
            this.InitializeComponent();
            //プロパティの初期化
            m_viewModel = new WpfIconButtonViewModel();
            m_viewModel.IsEnable = true;
            // Default gray background; SetColor can overwrite it at any time, and nothing here
            // restores the default afterwards.
            m_viewModel.BtnBackColor = "#B4B4B5";
            
            //データコンテキスト化
            this.DataContext = m_viewModel;
        }

        /// <summary>
        /// ボタンクリック
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">ルートイベント情報</param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            g_clickDelegate(sender, e);	//呼出元の関数をコール
        }

        /// <summary>
        /// 各プロパティ値
        /// </summary>
        /// <param name="buttonImg">ボタン画像のパス</param>
        public void SetProperty(string buttonImg)
        {
            // Stores the path as given; turning it into an image is left to the bound view.
            m_viewModel.ButtonImg = buttonImg;
        }

        /// <summary>
        /// アイコンボタンの背景色強制変更用
        /// </summary>
        /// <param name="back">ボタンの背景色</param>
        public void SetColor(string back)
        {
            m_viewModel.BtnBackColor = back;
        }
    }
}

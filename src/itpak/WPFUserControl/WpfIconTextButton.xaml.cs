/*
 * Code-behind for a button user control with an icon and a text label that binds to a
 * WpfIconTextButtonViewModel. The constructor fills in defaults. SetProperty and SetProperty2 let
 * the host override the label, image, font size, icon layout, opacity and margins, and SetFocus
 * drives the bound focus flag. Clicks are forwarded to a host delegate, and a key name can be
 * stored and read back for image-based click handling.
 */
using System.Windows;
using System.Windows.Controls;

namespace itpak.WPFUserControl
{
    /// <summary>
    /// WpfIconTextButton.xaml の相互作用ロジック
    /// </summary>
    public partial class WpfIconTextButton : UserControl
    {
        //ViewModelクラス
        private WpfIconTextButtonViewModel m_viewModel;

        public delegate void ClickDelegate(object sender, RoutedEventArgs e);
        /// <summary>
        /// Called without a null check in Button_Click, so it must be assigned before the first
        /// click.
        /// </summary>
        public ClickDelegate g_clickDelegate;

        //Enabled連携
        public bool Enabled
        {
            get { return m_viewModel.IsEnable; }
            set { m_viewModel.IsEnable = value; }
        }

        public WpfIconTextButton()
        {
            this.InitializeComponent();
            //プロパティの初期化
            m_viewModel = new WpfIconTextButtonViewModel();
            m_viewModel.IsEnable = true;
            m_viewModel.ButtonName = "ボタン名称";
            m_viewModel.BtnBackColor = "#EEEEEF";
            // A NaN height lets WPF layout size the icon until SetProperty2 supplies a value.
            m_viewModel.ImgHeight = double.NaN;             //画像(アイコン)の高さ
            m_viewModel.BtnHAlignment = "Center";           //ボタンのアイコンの位置(Center・Left・なし)
            m_viewModel.BtnOpacity = 0.2;                   //ボタンの透過度
            m_viewModel.ButtonImg = "/Resources/Kiki_NoImage.png";
                                                            //ボタンの背景のiconの参照位置
            m_viewModel.ButtonFntSize = 15;                 //文字ボタンのフォントサイズを調整する用
            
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

        public void SetProperty(string buttonName, string buttonImg, int btnFntsize)
        {
            m_viewModel.ButtonName = buttonName;
            m_viewModel.ButtonImg = buttonImg;
            m_viewModel.ButtonFntSize = btnFntsize;
        }

        public void SetColor(string back)
        {
            m_viewModel.BtnBackColor = back;
        }

        public void SetFocus(bool flag)
        {
			//すでにフォーカスがTrueの時、いったん疑似的にFalseにしてTrueにする(同じボタン！)
			if(m_viewModel.IsButtonFocused == flag)
			{
				// When the flag already equals the requested value, it is first set to the
				// opposite value so the final assignment is a real change. For example, with focus
				// already true, SetFocus(true) sets false and then true, so bindings that react to
				// transitions fire again for the same button.
				if(flag == true)
				{
					m_viewModel.IsButtonFocused = false;	//false
				}
				else
				{
					m_viewModel.IsButtonFocused = true;	//true
				}
			}
            m_viewModel.IsButtonFocused = flag;
        }

        /// <summary>
        /// ボタンに被せた透過画像のキー名設定( 画像コントロールでのマウスクリック用 )
        /// </summary>
        /// <param name="key">キー名</param>
        public void SetKeyName(string key)
        {
            m_viewModel.KeyName = key;
        }

        /// <summary>
        /// 各プロパティ値
        /// </summary>
        /// <param name="imgHeight">iconの高さ</param>
        /// <param name="btnHAlignment">ボタンのiconの位置( わからない場合は未記入の空欄 )</param>
        /// <param name="btnOpacity">ボタンを押下できなくした際のボタンの透過度( わからない場合は-1 )</param>
        /// <param name="btnMargin">ボタンのマージン (わからない場合は(0,0,0,0))</param>
        /// <param name="txtMargin">文字ボタンのパディング (わからない場合は(0,0,0,0))</param>
        public void SetProperty2(double imgHeight, string btnHAlignment, double btnOpacity,Thickness btnMargin, Thickness txtMargin)
        {
            // -1 means keep the current icon height; any other value, including NaN, is applied.
            if(imgHeight != -1)
            {
                m_viewModel.ImgHeight = imgHeight;          //画像(アイコン)の高さ
            }
            // Null or empty alignment keeps the current value, such as "Center" from the
            // constructor.
            if(!string.IsNullOrEmpty(btnHAlignment))
            {
                m_viewModel.BtnHAlignment = btnHAlignment;  //ボタンのアイコンの位置(Center・Left・なし)
            }
            // -1 keeps the current opacity, the same skip convention as the height.
            if (btnOpacity != -1)
            {
                m_viewModel.BtnOpacity = btnOpacity;        //ボタンの透過度
            }
                                                            //ボタンのマージン・文字等のスペース
            m_viewModel.BtnMarge = btnMargin;               //※ボタンのマージンはオプション依存があるため、
            // Unlike the other arguments, neither margin has a skip value, so both are always
            // assigned; passing a default Thickness sets them to zero on every side.
            m_viewModel.TxtMarge = txtMargin;               //空の場合は、元のボタンの設置値で初期化している
        }

        /// <summary>
        /// ボタンに被せた透過画像のキー名取得
        /// </summary>
        public string GetKeyName()
        {
            // Returns null until SetKeyName has been called.
            return m_viewModel.KeyName;
        }
    }
}

/*
 * Wraps a guidance button whose displayed state lives in a WpfFrmGuidanceBtnViewModel, which the
 * constructor creates with defaults and sets as DataContext. Callers then change the view model
 * only through SetProperty, SetProperty2, SetColor, SetFocus and SetKeyName, and read back the key
 * name through GetKeyName. A click is passed on by invoking the public g_clickDelegate with the
 * original sender and arguments, so the owner must assign that delegate before the button can be
 * clicked.
 */
using System.Windows.Controls;

namespace itpak.WPFUserControl
{
    /// <summary>
    /// WpfFrmGuidanceBtn.xaml の相互作用ロジック
    /// </summary>
    public partial class WpfFrmGuidanceBtn : UserControl
    {
        #region デリゲート
        /// <summary>
        /// クリック通知デリゲート
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void ClickDelegate(object sender, System.Windows.RoutedEventArgs e);
        #endregion

        #region メンバ
        /// <summary>
        /// ボタン制御ViewModel
        /// </summary>
        WpfFrmGuidanceBtnViewModel m_viewModel;

        /// <summary>
        /// 起動元クラスデリゲート
        /// </summary>
        public ClickDelegate g_clickDelegate;
        #endregion

        #region プロパティ
        /// <summary>
        /// Enabled reads and writes IsEnable on the view model, which the constructor sets to true.
        /// </summary>
        public bool Enabled 
        { 
            get
            {
                return this.m_viewModel.IsEnable;
            }
            set
            {
                this.m_viewModel.IsEnable = value;
            }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public WpfFrmGuidanceBtn()
        {
            //コンポーネント初期化
            InitializeComponent();
            //インスタンス初期化
            this.m_viewModel = new WpfFrmGuidanceBtnViewModel
            {
                IsEnable = true,
                ButtonName = "ボタン名称",
                ButtonName2 = "",
                BtnBackColor = "#EEEEEF",
                ImgHeight = double.NaN,
                BtnHAlignment = "Center",
                BtnOpacity = 0.20,
                ButtonImg = "/Resources/Kiki_NoImage.png",
                ButtonFntSize = 15.0
            };
            //ViewModelをバインド
            this.DataContext = this.m_viewModel;
        }
        #endregion

        #region 親呼び出し
        /// <summary>
        /// 親呼び出し
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            //親呼び出し
            g_clickDelegate(sender, e);
        }
        #endregion

        #region プロパティ設定
        /// <summary>
        /// Wpfコントロール設定
        /// </summary>
        /// <param name="buttonName"></param>
        /// <param name="buttonImg"></param>
        /// <param name="btnFntsize"></param>
        public void SetProperty(string buttonName, string buttonImg, int btnFntsize)
        {
            // The caption, image path and font size are all replaced together, with no empty or
            // null checks.
            this.m_viewModel.ButtonName = buttonName;
            this.m_viewModel.ButtonImg = buttonImg;
            // The int size becomes a double on assignment, so 18 is stored as 18.0 (the
            // constructor's default is 15.0).
            this.m_viewModel.ButtonFntSize = btnFntsize;
        }

        public void SetColor(string back)
        {
            // The background colour is passed through as given, for example "#EEEEEF", which is
            // the constructor's default.
            this.m_viewModel.BtnBackColor = back;
        }

        /// <summary>
        /// When the requested flag already equals IsButtonFocused, the value is first flipped and
        /// then set back, so even a repeated request makes IsButtonFocused change value. When the
        /// flag differs, only the final assignment runs.
        /// </summary>
        public void SetFocus(bool flag)
        {
            //フラグ状態が同じならば
            if (this.m_viewModel.IsButtonFocused == flag)
            {
                //フラグ状態が真ならば
                if (flag == true)
                {
                    // For example, if the value is already true and true is requested, it goes
                    // true → false here and back to true at the end.
                    this.m_viewModel.IsButtonFocused = false;
                }
                //フラグ状態が偽ならば
                else
                {
                    // If the value is already false and false is requested, it goes false → true
                    // here and back to false at the end.
                    this.m_viewModel.IsButtonFocused = true;
                }
            }
            // After this line IsButtonFocused always equals flag, whichever branch ran.
            this.m_viewModel.IsButtonFocused = flag;
        }

        public void SetKeyName(string key)
        {
            // The key is only stored on the view model. The constructor never sets it, so
            // GetKeyName returns the view model's own default until this is called.
            this.m_viewModel.KeyName = key;
        }

        /// <summary>
        /// The value -1 means "leave unchanged" for imgHeight and btnOpacity, and a null or empty
        /// string does the same for btnHAlignment. Both margins are always replaced. For example,
        /// SetProperty2(-1, "", 0.5, m1, m2) keeps ImgHeight at NaN and alignment at "Center", sets
        /// opacity to 0.5 and sets both margins.
        /// </summary>
        public void SetProperty2(double imgHeight, string btnHAlignment, double btnOpacity, System.Windows.Thickness btnMargin, System.Windows.Thickness txtMargin)
        {
            // This is an exact comparison with -1.0. Any other value, including NaN, is assigned.
            if (imgHeight != (double)-1)
            {
                this.m_viewModel.ImgHeight = imgHeight;
            }
            if (!string.IsNullOrEmpty(btnHAlignment))
            {
                this.m_viewModel.BtnHAlignment = btnHAlignment;
            }
            if (btnOpacity != (double)-1)
            {
                this.m_viewModel.BtnOpacity = btnOpacity;
            }
            // There is no "leave unchanged" value for the margins, so callers must pass the
            // margins they want to keep.
            this.m_viewModel.BtnMarge = btnMargin;
            this.m_viewModel.TxtMarge = txtMargin;
        }
        #endregion

        #region プロパティ取得
        public string GetKeyName()
        {
            // Returns the key last stored by SetKeyName.
            return this.m_viewModel.KeyName;
        }
        #endregion
    }
}

/*
 * Code-behind for an OK/Cancel style button user control that binds to a
 * WpfOkCancelButtonViewModel and forwards click, focus and lost-focus events to host delegates.
 * Focus shows a fixed blue background with white text. Losing focus restores a normal pair that
 * ChangeSetBtnColor can replace. The event handlers are protected, and the label, base height and
 * key name are set through setter methods that each write one view model property.
 */
using System.Windows;
using System.Windows.Controls;

namespace itpak.WPFUserControl
{
    /// <summary>
    /// WpfOkCancelButton.xaml の相互作用ロジック
    /// </summary>
    public partial class WpfOkCancelButton : UserControl
    {
        //ViewModelクラス
        private WpfOkCancelButtonViewModel m_viewModel;

        public delegate void BtnDelegate(object sender, RoutedEventArgs e);
        public BtnDelegate g_clickDelegate;
        public BtnDelegate g_getFocusDelgate;
        /// <summary>
        /// All three delegates are invoked without null checks, so each must be assigned before its
        /// event can occur, or a NullReferenceException is thrown.
        /// </summary>
        public BtnDelegate g_getLostFocusDelgate;

        //Enabled連携
        public bool Enabled
        {
            get { return m_viewModel.IsEnable ; }
            set { m_viewModel.IsEnable = value; }
        }

        //ノーマル(色デフォルト):白背景に黒文字
        protected string m_btnNormalBackCol = "#F7F7F7";
        /// <summary>
        /// Normal pair restored on lost focus; it differs from the constructor's initial colors.
        /// </summary>
        protected string m_btnNormalForeCol = "#000000";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public WpfOkCancelButton()
        {
            this.InitializeComponent();

            //プロパティの初期化
            m_viewModel = new WpfOkCancelButtonViewModel();
            m_viewModel.IsEnable = true;
            m_viewModel.ButtonName = "ボタン名称";
            // The button starts in the selected colors, not the normal pair, so it shows blue
            // until the first lost focus or SetNormalColor call.
            m_viewModel.BtnBackColor = "#005DE5";   //#005DE5
            m_viewModel.BtnForeColor = "#FFFFFF";   //#FFFFFF
            m_viewModel.BtnHeightBase = 40;

            //データコンテキスト化
            this.DataContext = m_viewModel;
        }

        /// <summary>
        /// ボタンクリック
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">ルートイベント情報</param>
        protected void Button_Click(object sender, RoutedEventArgs e)
        {
            g_clickDelegate(sender, e); //呼出元の関数をコール
        }

        /// <summary>
        /// ボタンフォーカス
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">ルートイベント情報</param>
        protected void Button_Focus(object sender, RoutedEventArgs e)
        {
            // The color is switched before the host delegate is called, so the button changes
            // color even if that call then throws.
            SetSelectColor();
            g_getFocusDelgate(sender, e);   //呼出元の関数をコール
        }

        /// <summary>
        /// ボタンロストフォーカス
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">ルートイベント情報</param>
        protected void Button_LostFocus(object sender, RoutedEventArgs e)
        {
            SetNormalColor();
            g_getLostFocusDelgate(sender, e);   //呼出元の関数をコール
        }

        /// <summary>
        /// 選択時の色セット
        /// </summary>
        public void SetSelectColor()
        {
            m_viewModel.BtnBackColor = "#005DE5";
            m_viewModel.BtnForeColor = "#FFFFFF";
        }

        /// <summary>
        /// 未選択時の色セット
        /// </summary>
        public void SetNormalColor()
        {
            m_viewModel.BtnBackColor = m_btnNormalBackCol;
            m_viewModel.BtnForeColor = m_btnNormalForeCol;
        }

        /// <summary>
        /// 各関数 [背景色,テキスト色] ※アイコンボタンコントロールView以外用
        /// </summary>
        /// <param name="backcol">ボタンの背景色</param>
        /// <param name="forecol">ボタンのテキストの色</param>
        public void ChangeSetBtnColor(string backcol, string forecol)
        {
            //指定した色をセットする
            m_btnNormalBackCol = backcol;
            // Stores the normal pair only; the visible colors change at the next SetNormalColor
            // call or lost focus.
            m_btnNormalForeCol = forecol;;
        }

        /// <summary>
        /// 各プロパティ値
        /// </summary>
        /// <param name="buttonName">ボタン名セット</param>
        public void SetProperty(string buttonName)
        {
            m_viewModel.ButtonName = buttonName;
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
        /// ボタンに被せた透過画像のキー名取得
        /// </summary>
        public string GetKeyName()
        {
            // Null until SetKeyName is called.
            return m_viewModel.KeyName;
        }

        //高さの指定
        public void SetBtnHeightBase(double val)
        {
            m_viewModel.BtnHeightBase = val;
        }
    }
}

/*
 * Code-behind for a rounded button user control that binds to a WpfCurveButtonViewModel and
 * forwards click and focus events to delegates the host assigns. Focus changes swap the view
 * model's colors between a fixed white-on-blue selection pair and a normal pair that
 * ChangeSetBtnColor can replace. The host sets the label, height and key name through small setter
 * methods. Each of these writes one view model property and relies on change notification to
 * update the bound view.
 */
using System.Windows;
using System.Windows.Controls;

//曲線ボタンコントロール用
namespace itpak.WPFUserControl
{
    /// <summary>
    /// WpfCurveButton.xaml の相互作用ロジック
    /// </summary>
    public partial class WpfCurveButton : UserControl
    {
        //ViewModelクラス
        private WpfCurveButtonViewModel m_viewModel;

        public delegate void BtnDelegate(object sender, RoutedEventArgs e);
        /// <summary>
        /// Must be assigned before the button can be clicked: Button_Click calls it without a null
        /// check, so an unset delegate throws NullReferenceException.
        /// </summary>
        public BtnDelegate g_clickDelegate;
        /// <summary>
        /// When either focus delegate is unset, the matching handler returns early, and its color
        /// swap is skipped as well.
        /// </summary>
        public BtnDelegate g_getFocusDelgate;
        public BtnDelegate g_getLostFocusDelgate;

        //Enabled連携
        public bool Enabled
        {
            get { return m_viewModel.IsEnable; }
            set { m_viewModel.IsEnable = value; }
        }

        //ノーマル(色デフォルト):白背景に黒文字
        protected string m_btnNormalBackCol = "#EEEEEF";
        /// <summary>
        /// Normal pair applied by SetNormalColor; it matches the constructor's initial colors until
        /// ChangeSetBtnColor replaces it.
        /// </summary>
        protected string m_btnNormalForeCol = "#000000";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public WpfCurveButton()
        {
            this.InitializeComponent();
            //プロパティの初期化
            m_viewModel = new WpfCurveButtonViewModel();
            m_viewModel.IsEnable = true;
            m_viewModel.ButtonName = "ボタン";
            m_viewModel.BtnBackColor = "#EEEEEF";
            m_viewModel.BtnForeColor = "#000000";
            // Opacity and height are the two properties the curve view model adds to its OK/Cancel
            // base.
            m_viewModel.BtnOpacity = 0.2;
            m_viewModel.BtnHeight = 35;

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
        /// ボタンフォーカス
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">ルートイベント情報</param>
        private void Button_Focus(object sender, RoutedEventArgs e)
        {
            if (g_getFocusDelgate == null)
                return;
            // The color changes before the host callback runs, so the callback sees the button
            // already in its selected colors.
            SetSelectColor();
            g_getFocusDelgate(sender, e);   //呼出元の関数をコール
        }

        /// <summary>
        /// ボタンロストフォーカス
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">ルートイベント情報</param>
        private void Button_LostFocus(object sender, RoutedEventArgs e)
        {
            if (g_getLostFocusDelgate == null)
                return;
            SetNormalColor();
            g_getLostFocusDelgate(sender, e);	//呼出元の関数をコール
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
            // Only the stored normal pair changes; the visible colors update at the next
            // SetNormalColor call or lost focus, so a focused button stays blue until it loses
            // focus.
            m_btnNormalForeCol = forecol;
        }

        /// <summary>
        /// 各プロパティ値
        /// </summary>
        /// <param name="buttonName">ボタン名セット</param>
        public void SetProperty(string buttonName)
        {
            m_viewModel.ButtonName = buttonName;
        }

        //ボタンの高さ指定 C++用追加
        public void SetPropertyBtnHeight(double height)
        {
            // Writes BtnHeight, which is separate from the base view model's BtnHeightBase.
            m_viewModel.BtnHeight = height;
        }
    }
}

namespace itpak
{
    /// <summary>
    /// スプラッシュクラス
    /// </summary>
    public sealed partial class SplashScreenITPAK
    {
        // コンストラクタ
        public SplashScreenITPAK()
        {
            // InitializeComponent must run first so the settings applied in Init override the
            // designer values rather than being overwritten by them.
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// スプラッシュ処理
        /// </summary>
        /// 初期化時に発生
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SplashScreen1_Load(object sender, global::System.EventArgs e)
        {
        }

        /// <summary>
        /// スプラッシュ処理
        /// </summary>
        /// 初期化時に発生
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SplashScreenITPAK_Load(object sender, global::System.EventArgs e)
        {
            // The timer is local and never stopped or disposed; each tick calls Close, so the
            // splash stays visible for about one second (1000 ms) after Load.
            var Timer = new global::System.Windows.Forms.Timer();
            Timer.Tick += this.Timer_Tick;
            Timer.Interval = 1000;
            Timer.Start();
        }

        /// <summary>
        /// タイマータイムアップ
        /// </summary>
        /// 指定時間後に呼び出される
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Timer_Tick(object sender, global::System.EventArgs e)
        {
            // Closing from the first tick ends the splash; later ticks are not expected once the
            // form is gone.
            Close();
        }

        /// <summary>
        /// 初期化
        /// </summary>
        private void Init()
        {
            //フォームの表示位置を指定する
            //画面の中央に表示する
            StartPosition = global::System.Windows.Forms.FormStartPosition.CenterScreen;
            //コントロールボックスを表示しない
            FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.None;
            //タスクバーに表示しない
            ShowInTaskbar = false;            
        }
    }
}

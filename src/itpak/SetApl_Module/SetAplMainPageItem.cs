namespace itpak.SetApl_Module
{
    /// <summary>
    /// メイン画面Itemクラス
    /// </summary>
    public class SetAplMainPageItem
    {
        /// <summary>
        /// ページ表示イベント
        /// </summary>
        public Reactive.Bindings.ReactiveProperty<string> IsPageShowEvnet { get; } =
        new Reactive.Bindings.ReactiveProperty<string>();

        /// <summary>
        /// ビューの有効
        /// </summary>
        public Reactive.Bindings.ReactiveProperty<bool> IsViewEnable { get; } =
        new Reactive.Bindings.ReactiveProperty<bool>();

        /// <summary>
        /// 情報領域：タイトル
        /// </summary>
        public Reactive.Bindings.ReactiveProperty<string> Title { get; } =
        new Reactive.Bindings.ReactiveProperty<string>();

        /// <summary>
        /// 情報領域：製造番号ラベル名
        /// </summary>
        public Reactive.Bindings.ReactiveProperty<string> SerialNoLabel { get; } =
        new Reactive.Bindings.ReactiveProperty<string>();

        /// <summary>
        /// 情報領域：製造番号ラベル値
        /// </summary>
        public Reactive.Bindings.ReactiveProperty<string> SerialNoVal { get; } =
        new Reactive.Bindings.ReactiveProperty<string>();

        /// <summary>
        /// 情報領域：コード番号ラベル名
        /// </summary>
        public Reactive.Bindings.ReactiveProperty<string> CodeNoLabel { get; } =
        new Reactive.Bindings.ReactiveProperty<string>();

        /// <summary>
        /// 情報領域：コード番号ラベル値
        /// </summary>
        public Reactive.Bindings.ReactiveProperty<string> CodeNoVal { get; } =
        new Reactive.Bindings.ReactiveProperty<string>();

        /// <summary>
        /// 情報領域：機種ラベル名
        /// </summary>
        public Reactive.Bindings.ReactiveProperty<string> ModelLabel { get; } =
        new Reactive.Bindings.ReactiveProperty<string>();

        /// <summary>
        /// 情報領域：機種ラベル値
        /// </summary>
        public Reactive.Bindings.ReactiveProperty<string> ModelVal { get; } =
        new Reactive.Bindings.ReactiveProperty<string>();

        /// <summary>
        /// 情報領域：異常
        /// </summary>
        public Reactive.Bindings.ReactiveProperty<System.Windows.Visibility> Error { get; } =
        new Reactive.Bindings.ReactiveProperty<System.Windows.Visibility>();

        /// <summary>
        /// 情報領域：バッテリ異常
        /// </summary>
        public Reactive.Bindings.ReactiveProperty<System.Windows.Visibility> BatteryLow { get; } =
        new Reactive.Bindings.ReactiveProperty<System.Windows.Visibility>();

        /// <summary>
        /// 情報領域：アラーム
        /// </summary>
        public Reactive.Bindings.ReactiveProperty<System.Windows.Visibility> KouseiAlm { get; } =
        new Reactive.Bindings.ReactiveProperty<System.Windows.Visibility>();
     

        /// <summary>
        /// コマンドエリア：機器選択ボタン・ラベル名
        /// </summary>
        public Reactive.Bindings.ReactiveProperty<string> BtnKiKiSelect { get; } =
        new Reactive.Bindings.ReactiveProperty<string>();

        /// <summary>
        /// コマンドエリア：クイックメニューボタン・ラベル名
        /// </summary>
        public Reactive.Bindings.ReactiveProperty<string> BtnQuickMenu { get; } =
        new Reactive.Bindings.ReactiveProperty<string>();

        /// <summary>
        /// コマンドエリア：一括読込情報領域表示
        /// </summary>
        public Reactive.Bindings.ReactiveProperty<System.Windows.Visibility> AllSetReadKikiInfovisi { get; } =
        new Reactive.Bindings.ReactiveProperty<System.Windows.Visibility>();

        /// <summary>
        /// コマンドエリア：個別読込情報領域表示
        /// </summary>
        public Reactive.Bindings.ReactiveProperty<System.Windows.Visibility> OneSetReadKikiInfovisi { get; } =
        new Reactive.Bindings.ReactiveProperty<System.Windows.Visibility>();

        /// <summary>
        /// コマンドエリア：操作領域表示
        /// </summary>
        public Reactive.Bindings.ReactiveProperty<System.Windows.Visibility> ControlKikivisi { get; } =
        new Reactive.Bindings.ReactiveProperty<System.Windows.Visibility>();

        /// <summary>
        /// コマンドエリア：情報領域：タブ１
        /// </summary>
        public Reactive.Bindings.ReactiveProperty<string> TabAll { get; } =
        new Reactive.Bindings.ReactiveProperty<string>();

        /// <summary>
        /// コマンドエリア：情報領域：タブ１：選択時
        /// </summary>
        public Reactive.Bindings.ReactiveProperty<bool> IsCheckTabAll { get; } =
        new Reactive.Bindings.ReactiveProperty<bool>();

        /// <summary>
        /// コマンドエリア：情報領域：タブ２
        /// </summary>
        public Reactive.Bindings.ReactiveProperty<string> TabOne { get; } =
        new Reactive.Bindings.ReactiveProperty<string>();

        /// <summary>
        /// コマンドエリア：情報領域：タブ２：選択時
        /// </summary>
        public Reactive.Bindings.ReactiveProperty<bool> IsCheckTabOne { get; } =
        new Reactive.Bindings.ReactiveProperty<bool>();

        /// <summary>
        /// コマンドエリア：操作領域：タブ
        /// </summary>
        public Reactive.Bindings.ReactiveProperty<string> TabControl { get; } =
        new Reactive.Bindings.ReactiveProperty<string>();

        /// <summary>
        /// コマンドエリア：操作領域：タブ：選択時 
        /// </summary>
        public Reactive.Bindings.ReactiveProperty<bool> IsCheckTabControl { get; } =
        new Reactive.Bindings.ReactiveProperty<bool>();

        /// <summary>
        /// 通常メッセージ
        /// </summary>
        public Reactive.Bindings.ReactiveProperty<string> StateMsg { get; } =
        new Reactive.Bindings.ReactiveProperty<string>();

        /// <summary>
        /// 通常メッセージ文字色
        /// </summary>
        public Reactive.Bindings.ReactiveProperty<string> StateMsgColor { get; } =
        new Reactive.Bindings.ReactiveProperty<string>("#000000");
    }
}

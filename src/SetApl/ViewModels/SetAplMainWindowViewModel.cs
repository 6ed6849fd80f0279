/*
 * Main window view model of the setting application: it creates the page data, shares it with
 * SetAplMainWindowModel and ViewComModel, and binds the buttons and tabs to handlers. The order in
 * the constructor matters, because Item must reach the model before Init and
 * UpdateViewResourceString write to it. Page-show events go to LoadedCommandCommandFncAsync, which
 * selects the all-items tab and, after ShowViewAndGetAll, reads all items on a background task
 * while the controls are disabled and a progress bar is shown.
 */
using itpak.Solronix;
using itpak.SetApl_Module;
using itpak.SetApl_WPF;
using MainApl.ViewModels;
using Reactive.Bindings;
using System;
using System.Threading.Tasks;

namespace SetApl.ViewModels
{
    public class SetAplMainWindowViewModel : Prism.Mvvm.BindableBase
    {
        /// <summary>ページデータ</summary>
        public SetAplMainPageItem Item { get; } = new SetAplMainPageItem();

        /// <summary>ビューモデル</summary>
        private SetAplMainWindowModel m_model;

        /// <summary>画面起動フラグ</summary>
        private bool m_isInitFlag = false;

        #region ボタンのバインド

        /// <summary>機器選択ボタン</summary>
        public ReactiveCommand<string> BtnKikiInfoClickCommand { get; set; } = new ReactiveCommand<string>();

        /// <summary>クイック画面へ戻るボタン</summary>
        public ReactiveCommand<string> BtnQuickMenuClickCommand { get; set; } = new ReactiveCommand<string>();

        /// <summary>ＩＦデバック押下</summary>
        public ReactiveCommand<string> BtnIDFDebugCommand { get; set; } = new ReactiveCommand<string>();

        #endregion ボタンのバインド

        #region タブのバンド

        /// <summary>全項目設定・読込ボタン</summary>
        public ReactiveCommand TabMainClickCommand { get; set; } = new ReactiveCommand();

        /// <summary>単体設定・読込ボタン</summary>
        public ReactiveCommand TabOneSetClickCommand { get; set; } = new ReactiveCommand();

        /// <summary>コントロールボタン</summary>
        public ReactiveCommand TabControlClickCommand { get; set; } = new ReactiveCommand();

        #endregion タブのバンド

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SetAplMainWindowViewModel()
        {

           
            // ビューモデルインスタンスを作成
            m_model = ComFactory.SetAplMainWindowModel;
            // The model and this view model share one Item, and ViewComModel keeps the same
            // instance as MainPageItem.
            m_model.Item = Item;
            // ﾒｲﾝ画面情報保持
            ViewComModel.MainPageItem = Item;

            //  ビューモデル初期化
            m_model.Init();

            // UI更新をUIスレッドで実行する
            ReactivePropertyScheduler.SetDefault(System.Reactive.Concurrency.CurrentThreadScheduler.Instance);
            // リソース情報反映処理
            m_model.UpdateViewResourceString();

            #region ボタンの動作を設定
            // 機器情報
            this.BtnKikiInfoClickCommand.Subscribe(x => this.BtnKikiInfoClickCommandFnc(x));

            // クイック画面
            this.BtnQuickMenuClickCommand.Subscribe(x => this.BtnQuickMenuClickCommandFnc(x));

            // ＩＦデバック機能
            this.BtnIDFDebugCommand.Subscribe(x => m_model.IFDebugCommand(x));
            
            #endregion ボタンの動作を設定

            #region 初期化処理

            // 画面起動イベント FOR　MVVM
            this.Item.IsPageShowEvnet.Subscribe(_ => this.LoadedCommandCommandFncAsync());
            #endregion 初期化処理


            #region タブの動作を設定

            // Each tab command only forwards to the matching model handler.
            this.TabMainClickCommand.Subscribe(_ => this.TabMainClickCommandFnc());
            this.TabOneSetClickCommand.Subscribe(_ => this.TabOneSetClickCommandFnc());
            this.TabControlClickCommand.Subscribe(_ => this.TabControlClickCommandFnc());

            #endregion タブの動作を設定

        }

        /// <summary>
        /// 機器情報ボタンイベント
        /// </summary>
        /// <param name="param">イベント</param>
        private void BtnKikiInfoClickCommandFnc(string param)
        {
            // Hides the main window before the device list window is shown.
            ComFactory.SetAplMainWindow.Hide();
            ComFactory.KikiIfoListWinModel.ShowkikiInfoView(false);
        }
        /// <summary>
        /// クイックメニューボタンイベント
        /// </summary>
        /// <param name="param">イベント</param>
        private void BtnQuickMenuClickCommandFnc(string param)
        {
            // ﾒﾆｭｰに戻る

            m_model.FormClse();
        }

        /// <summary>
        /// 画面起動イベント
        /// </summary>
        private async void LoadedCommandCommandFncAsync()
        {
            // Name of this function, used in the exception log.
            const string fnc = nameof(SetAplMainWindowViewModel) + "." + nameof(LoadedCommandCommandFncAsync);

            // ReactiveProperty pushes its current value when it is subscribed, so the first call
            // comes from the subscription in the constructor; it only sets the flag and returns.
            // Tab setup and the automatic read run from the next show event onwards.
            if (!m_isInitFlag)
            {
                m_isInitFlag = true;
                return;
            }

            // 初期Tab設定
            Item.IsCheckTabAll.Value = true;
            Item.IsCheckTabOne.Value = false;
            Item.IsCheckTabControl.Value = false;
            // Selects the all-items tab each time the window is shown, not only on the first show.
            TabMainClickCommandFnc();

            // シーケンサーが起動している場合（全部設定）
            if (!CommonModuleHelper.IsConnectSeqMode)
            {
                // Outside sequencer connection mode, the handler stops after selecting the tab.
                return;
            }

            // 初期表示時 全部設定の場合のみ一度だけ自動読込を行う。
            if (!m_model.IsGetAll)
            {
                // Without ShowViewAndGetAll, the automatic read is skipped and IsGetAll stays
                // false.
                return;
            }


            string btnName = itpak.ResourceModule.gBtnNameAllRead;

            WinProgressBarModel barModel = ComFactory.WinProgressBarModel;
            int retcode = 0;

            // Controls are disabled for the whole read, which also makes FormClse do nothing, and
            // the progress bar's maximum is the length of AllSetReadKikiInfoModel.SortKeyList.
            // GetAll runs on a thread-pool task so the UI thread is not blocked while it waits.
            try
            {
                // ステータスバー表示更新
                ViewComModel.ViewSetStatusBar(200, btnName);

                // 操作ボタンを操作しないように設定
                ViewComModel.SetViewEnable(false);

                // プログレスバー表示
                barModel.ProgressShow(ComFactory.SetAplMainWindow, AllSetReadKikiInfoModel.SortKeyList.Length, btnName);

                // 全部設定読込
                retcode = await Task.Run<int>(() => AllSetReadKikiInfoModel.GetAll(btnName));
            }
            catch (Exception e)
            {
                // An exception becomes return code -101 and an error dialog; the steps after the
                // catch run either way, so the list is refreshed, the progress bar is closed and
                // the controls are enabled again.
                ComLogger.Log.Exception(fnc, e);
                retcode = -101;
                itpak.CommonModule.DisplayError(ComFactory.SetAplMainWindow, string.Format(itpak.ResourceModule.gErrMessage14, e.Message), itpak.ResourceModule.gCaption1);
            }

            // Cleared so later show events skip the automatic read until ShowViewAndGetAll sets it
            // again.
            m_model.IsGetAll = false;

            // 一覧に出力
            AllSetReadKikiInfoModel.ItemToView(0);

            AllSetReadKikiInfoModel.SetInitScroll();

            barModel.ProgressFinish();


            // 操作ボタンを操作可能に
            ViewComModel.SetViewEnable(true);

            // ステータスバー表示更新
            ViewComModel.ViewSetStatusBar(retcode, btnName);
            // メッセージ表示
            ViewComModel.ShowMessageDialog(retcode);
        }

        #region タブ処理

        /// <summary>
        /// 全項目設定・読込ボタンイベント
        /// </summary>
        private void TabMainClickCommandFnc()
        {
            // Forwards to the shared model, which holds the panel switching logic.
            m_model.TabMainClickCommandFnc();
        }

        /// <summary>
        /// 単体設定・読込ボタンイベント
        /// </summary>
        private void TabOneSetClickCommandFnc()
        {
            m_model.TabOneSetClickCommandFnc();
        }

        /// <summary>
        /// コントロールボタンイベント
        /// </summary>
        private void TabControlClickCommandFnc()
        {
            m_model.TabControlClickCommandFnc();
        }

        #endregion タブ処理

    }
}

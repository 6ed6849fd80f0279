/*
 * Builds the binding side of the completion dialog. Its constructor gives the shared model this
 * page item, creates the message and button slots with Init, and sets the initial strings. It then
 * forwards each of the three string-parameter commands to the matching model method. Init must
 * come before UpdateViewResourceString, because that method writes the slots by index.
 */
using System;
using Prism.Mvvm;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using itpak.Main_Module;
using itpak.Solronix;

namespace MainApl.ViewModels
{
    public class SetUserFinishWinViewModel : BindableBase
    {
        private SetUserFinishWinModel m_model;

        //  Binding用データ
        #region Binging用メンバ

        public SetUserFinishPageItem PageItem { get; } = new SetUserFinishPageItem();

        //ボタン押下イベント
        public ReactiveCommand<string> BtnQuickMenuCommand { get; set; } = new ReactiveCommand<string>();
        public ReactiveCommand<string> BtnContinueCommand { get; set; } = new ReactiveCommand<string>();
        public ReactiveCommand<string> BtnFinishPageCommand { get; set; } = new ReactiveCommand<string>();

        #endregion

        #region コンストラクタ処理


        /// <summary>
        /// ViewModelコンストラクタ
        /// </summary>
        public SetUserFinishWinViewModel()
        {
            m_model = ComFactory.SetUserFinishWinModel;
            
            // Handed over before Init, because Init adds entries to this page item.
            m_model.PageItem = PageItem;

            //イベント初期設定
            m_model.Init();

            //***** スレッドの書き換えエラー対応 *****//
            //バインドプロパティをスレッド指定「UIスレッド：DispatcherScheduler」→「現在のスレッド：CurrentThreadScheduler」に変更
            ReactivePropertyScheduler.SetDefault(System.Reactive.Concurrency.CurrentThreadScheduler.Instance);

            //初期設定
            m_model.UpdateViewResourceString();

            //ボタン押下時のイベント情報
            BtnQuickMenuCommand.Subscribe(x => m_model.QuickMenuCommand(x));
            // The command parameter from the view is passed through to each model method
            // unchanged.
            BtnContinueCommand.Subscribe(x => m_model.ContinueCommand(x));
            BtnFinishPageCommand.Subscribe(x => m_model.FinishCommand(x));
        }
        #endregion
    }
}

/*
 * Builds the binding side of the channel picker. Its constructor gives the shared model this page
 * item, fills the list and button slots through Init, and sets the initial strings. It then
 * connects OK, Cancel and combo box changes to the model. Init must come before
 * UpdateViewResourceString, because that method replaces list entries by index.
 */
using System;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using Reactive.Bindings.Helpers;
using Prism.Mvvm;
using itpak.Main_Module;
using itpak.Solronix;

namespace MainApl.ViewModels
{
    public class SelectUWaveChannelViewModel : BindableBase
    {
        private SelectUWaveChannelModel m_model;

        #region Binging用メンバ

        public SelectUWaveChannelPageItem PageItem { get; } = new SelectUWaveChannelPageItem();

        public ReactiveCommand BtnOKCommand { get; set; } = new ReactiveCommand();
        public ReactiveCommand BtnCancelCommand { get; set; } = new ReactiveCommand();

        #endregion

        #region コンストラクタ処理


        /// <summary>
        /// ViewModelコンストラクタ
        /// </summary>
        public SelectUWaveChannelViewModel()
        {
            m_model = ComFactory.SelectUWaveChannelModel;
            
            // Handed over before Init, because Init adds entries to this page item.
            m_model.PageItem = PageItem;

            //イベント初期設定
            m_model.Init();

            //***** スレッドの書き換えエラー対応 *****//
            //バインドプロパティをスレッド指定「UIスレッド：DispatcherScheduler」→「現在のスレッド：CurrentThreadScheduler」に変更
            ReactivePropertyScheduler.SetDefault(System.Reactive.Concurrency.CurrentThreadScheduler.Instance);

            //初期設定
            m_model.UpdateViewResourceString();

            #region ボタンイベント
            BtnOKCommand.Subscribe(_ => m_model.BtnOKCommandFnc());
            BtnCancelCommand.Subscribe(_ => m_model.BtnCancelCommandFnc());
            //チャネル選択のイベント
            PageItem.ChannelSelectVal.Subscribe(_ => m_model.ChannelSelectedFnc());
            #endregion
        }
        #endregion
    }
}

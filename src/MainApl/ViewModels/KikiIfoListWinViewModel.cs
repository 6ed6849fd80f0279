/*
 * Connects the KikiIfoListWin view to a model object taken from ComFactory. The view model owns
 * the PageItem that the view binds to and hands it to the model before Init. Each button command
 * and each PageItem change then becomes a call on the model. All of this is wired once, in the
 * constructor.
 */
using Reactive.Bindings;
using System;
using itpak.Solronix;
using System.Reactive.Concurrency;
using itpak.Main_Module;

namespace MainApl.ViewModels
{
    public class KikiIfoListWinViewModel : Prism.Mvvm.BindableBase
    {



        public KikiPageItem PageItem { get; } = new KikiPageItem();
        public ReactiveCommand BtnOkCommand { get; set; } = new ReactiveCommand();
        /// <summary>
        /// Keeps its initializer instance, which has no CanExecute source, so it stays enabled
        /// whether or not a device exists; BtnUpdateCommand is the same.
        /// </summary>
        public ReactiveCommand BtnCancelCommand { get; set; } = new ReactiveCommand();


        public ReactiveCommand<string> BtnPowerCommand { get; set; } = new ReactiveCommand<string>();

        public ReactiveCommand<string> BtnUpdateCommand { get; set; } = new ReactiveCommand<string>();


        private KikiIfoListWinModel m_model;





        // コンストラクター
        public KikiIfoListWinViewModel()
        {
            m_model = itpak.Solronix.ComFactory.KikiIfoListWinModel;
            m_model.PageItem = PageItem;
            m_model.Init();



            // Sets the process-wide default scheduler for ReactiveProperty to the current thread,
            // so properties created after this raise change notifications synchronously on
            // whichever thread sets them instead of marshalling to the UI thread.
            ReactivePropertyScheduler.SetDefault(CurrentThreadScheduler.Instance);
            m_model.UpdateViewResourceString();




            // 「送信」ボタンコマンド
            BtnOkCommand = m_model.IsDevExists.ToReactiveCommand();
            // BtnOkCommand was just replaced by a command whose CanExecute follows IsDevExists, so
            // the subscription must come after that assignment; one made on the initializer's
            // instance would be lost, and the same holds for BtnPowerCommand.
            BtnOkCommand.Subscribe(_ => m_model.BtnOkCommandFnc());

            // 「終了」ボタンコマンド
            BtnCancelCommand.Subscribe(_ => m_model.BtnCancelCommandFnc());

            // 電源ボタンコマンド
            BtnPowerCommand = m_model.IsDevExists.ToReactiveCommand<string>();
            BtnPowerCommand.Subscribe(x => m_model.BtnPowerCommandFnc(x));



            // 再描画　ボタンコマンド
            BtnUpdateCommand.Subscribe(x => m_model.BtnUpdateCommandFnc(x));

            // 測定数コンボボックス変更イベント
            PageItem.MeasureNumSelectVal.Subscribe(_ => m_model.GrpNumSelectCahange());

            // 選択項目変更イベント
            PageItem.SelectKikiItemIndex.Subscribe(_ => m_model.SelectCahange());

            // ページ表示
            PageItem.IsPageShowEvnet.Subscribe(_ => m_model.LoadedCommandCommandFncAsync());

        }

    }
}

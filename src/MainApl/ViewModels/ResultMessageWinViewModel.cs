/*
 * Serves as the binding side of the result dialog. Its constructor takes the shared
 * ResultMessageWinModel from ComFactory, hands it the page item and the three header and width
 * collections that this class owns, and then has the model create its message slots. The model's
 * later writes then appear in the view. The OK command is forwarded to the model, which hides the
 * dialog.
 */
using System;
using Prism.Mvvm;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using itpak.Main_Module;
using itpak.Solronix;

namespace MainApl.ViewModels
{
    public class ResultMessageWinViewModel : BindableBase
    {
        private ResultMessageWinModel m_model;

        //  Binding用データ
        #region Binging用メンバ

        public ResultMessagePageItem PageItem { get; } = new ResultMessagePageItem();
        
        
        public ReactiveCollection<string> HeaderTypeNameList { get; set; } = new ReactiveCollection<string>();
        public ReactiveCollection<string> HeaderNameList { get; set; } = new ReactiveCollection<string>();
        public ReactiveCollection<double> ItemWidthList { get; set; } = new ReactiveCollection<double>();

        //ボタン押下イベント
        public ReactiveCommand BtnOkCommand { get; set; } = new ReactiveCommand();

        #endregion

        #region コンストラクタ処理


        /// <summary>
        /// ViewModelコンストラクタ
        /// </summary>
        public ResultMessageWinViewModel()
        {
            m_model = ComFactory.ResultMessageWinModel;
            // The page item and collections are handed over before Init, because Init adds entries
            // to PageItem's lists.
            m_model.PageItem = PageItem;
            m_model.HeaderTypeNameList = HeaderTypeNameList;
            m_model.HeaderNameList = HeaderNameList;
            m_model.ItemWidthList = ItemWidthList; 
    
            //イベント初期設定
            m_model.Init();

            //***** スレッドの書き換えエラー対応 *****//
            //バインドプロパティをスレッド指定「UIスレッド：DispatcherScheduler」→「現在のスレッド：CurrentThreadScheduler」に変更
            ReactivePropertyScheduler.SetDefault(System.Reactive.Concurrency.CurrentThreadScheduler.Instance);

            // Pressing OK only hides the dialog through the model.
            BtnOkCommand.Subscribe(_ => m_model.OkCommand());
        }


        #endregion
    }
}

/*
 * Connects the licence information window to its shared model from ComFactory. The constructor
 * passes its own PageItem to the model, makes ReactiveProperty updates run on the current thread,
 * and forwards every page-show event to the model's load handler.
 */
using System;

using Reactive.Bindings;
using System.Security;
using System.Security.Cryptography;

using itpak.Solronix;
using itpak.Main_Module;



namespace MainApl.ViewModels
{
    public class LicensInfoWinViewModel : Prism.Mvvm.BindableBase
    {
        /// <summary>ページデータ</summary>
        public LicensInfoPageItem PageItem { get; } = new LicensInfoPageItem();

        /// <summary>ビューモデル</summary>
        private LicensInfoWinModel m_model;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LicensInfoWinViewModel()
        {
            // ビューモデルインスタンスを作成
            m_model = ComFactory.LicensInfoWinModel;
            // The model now writes into the same PageItem instance that the window binds to.
            m_model.PageItem = PageItem;

            // UI更新をUIスレッドで実行する
            ReactivePropertyScheduler.SetDefault(System.Reactive.Concurrency.CurrentThreadScheduler.Instance);
            
            // 画面起動イベント FOR　MVVM
            this.PageItem.IsPageShowEvnet.Subscribe(_ => m_model.LoadedCommandCommandFnc());
        }
    }
}

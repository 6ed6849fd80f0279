using System.Windows;
using Prism.Mvvm;
using Reactive.Bindings;
using System.Reactive.Linq;
using System.Reactive.Subjects;

using itpak;
using itpak.SetApl_WPF;
using itpak.SetApl_Module;

// COM取得用
using itpak.Solronix;

namespace SetApl.ViewModels
{
    /// <summary>
    /// 処理中ウィンドウのビューモデルクラス
    /// </summary>
    public class WinProgressBarViewModel : BindableBase
    {
        /// <summary>
        /// インスタンス退避
        /// </summary>
        private WinProgressBarModel m_model;

        /// <summary>
        /// ページアイテム情報
        /// </summary>
        public WinProgressBarPageItem PageItem { get; } = new WinProgressBarPageItem();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public WinProgressBarViewModel()
        {
            // Model
            m_model = ComFactory.WinProgressBarModel;

            // ページアイテム
            m_model.PageItem = PageItem;

            // 初期化
            m_model.Init();
        }
    }
}

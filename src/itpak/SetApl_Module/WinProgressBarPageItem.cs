/*
 * Holds the bindable state of a progress window: font defaults, visibility, a title, two message
 * lines, the current and maximum progress values and a status text.
 */
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;

using System.Windows;

namespace itpak.SetApl_Module
{
    public class WinProgressBarPageItem
    {
        // フォント
        public ReactiveProperty<string> DefFontFamily { get; } = new ReactiveProperty<string>("Segoe UI", ReactivePropertyMode.DistinctUntilChanged | ReactivePropertyMode.RaiseLatestValueOnSubscribe);
        public ReactiveProperty<string> DefFontSize { get; } = new ReactiveProperty<string>("13", ReactivePropertyMode.DistinctUntilChanged | ReactivePropertyMode.RaiseLatestValueOnSubscribe);
        /// <summary>
        /// Starts at the default Visibility value, which is Visible.
        /// </summary>
        public ReactiveProperty<Visibility> ProgressVisi { get; } = new ReactiveProperty<Visibility>();
        public ReactiveProperty<string> Title { get; } = new ReactiveProperty<string>();
        public ReactiveProperty<string> Message1 { get; } = new ReactiveProperty<string>();
        public ReactiveProperty<string> Message2 { get; } = new ReactiveProperty<string>();

        // プログレスバー
        public ReactiveProperty<double> StatusNum { get; } = new ReactiveProperty<double>();
        /// <summary>
        /// StatusNum and StatusNumMax both start at 0, and nothing here gives them other values.
        /// </summary>
        public ReactiveProperty<double> StatusNumMax { get; } = new ReactiveProperty<double>();

        // プログレスバー内ターゲット情報
        public ReactiveProperty<string> StatusStr { get; } = new ReactiveProperty<string>();

        /// <summary>
        /// Every default comes from the property initializers; the constructor adds nothing.
        /// </summary>
        public WinProgressBarPageItem()
        {
        }
    }
}

/*
 * Holds the default font family "Segoe UI" and size as reactive properties that skip repeated
 * equal values and give each new subscriber the current value at once.
 */
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using System.Windows;

// TextBoxの為NuGetでReactiveProperty利用

namespace itpak.SetApl_Module
{
    public class ControlPageItem
    {

        // フォント名称
        public ReactiveProperty<string> DefFontFamily { get; } = new ReactiveProperty<string>("Segoe UI", ReactivePropertyMode.DistinctUntilChanged | ReactivePropertyMode.RaiseLatestValueOnSubscribe);
        /// <summary>
        /// The size is held as the text "13", not as a number.
        /// </summary>
        public ReactiveProperty<string> DefFontSize { get; } = new ReactiveProperty<string>("13", ReactivePropertyMode.DistinctUntilChanged | ReactivePropertyMode.RaiseLatestValueOnSubscribe);


    }
}

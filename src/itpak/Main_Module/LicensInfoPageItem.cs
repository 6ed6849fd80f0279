/*
 * Bindable title and text for the license information page, with no logic.
 */
using Reactive.Bindings;

namespace itpak.Main_Module
{
    public class LicensInfoPageItem
    {
        public ReactiveProperty<string> DefFontFamily { get; } = new ReactiveProperty<string>("Segoe UI");
        public ReactiveProperty<string> DefFontSize { get; } = new ReactiveProperty<string>("13");
        /// <summary>
        /// A string whose changes subscribers can observe; the class itself never sets it.
        /// </summary>
        public ReactiveProperty<string> IsPageShowEvnet { get; } = new ReactiveProperty<string>();
        public ReactiveProperty<string> Title { get; } = new ReactiveProperty<string>();
        public ReactiveProperty<string> Info { get; set; } = new ReactiveProperty<string>();
    }
}

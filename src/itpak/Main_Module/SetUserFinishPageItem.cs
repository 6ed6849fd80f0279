/*
 * Bindable state for the page shown after user setup ends: a title, message lines and button
 * captions, with the shared font defaults and no logic.
 */
using Reactive.Bindings;

namespace itpak.Main_Module
{
    public class SetUserFinishPageItem
    {
        public ReactiveProperty<string> DefFontFamily { get; } = new ReactiveProperty<string>("Segoe UI");
        public ReactiveProperty<string> DefFontSize { get; } = new ReactiveProperty<string>("13");
        public ReactiveProperty<string> Title { get; } = new ReactiveProperty<string>();
        public ReactiveCollection<string> MsgList { get; set; } = new ReactiveCollection<string>();
        public ReactiveCollection<string> BtnNameList { get; set; } = new ReactiveCollection<string>();
    }
}

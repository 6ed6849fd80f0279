/*
 * Bindable state for a channel selection page: messages, button captions, the list of channels and
 * the chosen one.
 */
using Reactive.Bindings;

namespace itpak.Main_Module
{
    public class SelectUWaveChannelPageItem
    {
        public ReactiveProperty<string> DefFontFamily { get; } = new ReactiveProperty<string>("Segoe UI");
        public ReactiveProperty<string> DefFontSize { get; } = new ReactiveProperty<string>("13");
        public ReactiveProperty<string> Title { get; } = new ReactiveProperty<string>();

        public ReactiveCollection<string> MsgList { get; set; } = new ReactiveCollection<string>();
        public ReactiveCollection<string> BtnNameList { get; set; } = new ReactiveCollection<string>();

        /// <summary>
        /// Starts false, so a bound OK button stays disabled until code sets it.
        /// </summary>
        public ReactiveProperty<bool> IsEnableOKBtn { get; set; } = new ReactiveProperty<bool>();

        public ReactiveCollection<string> ChannelList { get; set; } = new ReactiveCollection<string>();

        /// <summary>
        /// Holds the chosen channel as text rather than an index; nothing here checks it against
        /// ChannelList.
        /// </summary>
        public ReactiveProperty<string> ChannelSelectVal { get; set; } = new ReactiveProperty<string>();

        public ReactiveProperty<string> ChannelLabel { get; set; } = new ReactiveProperty<string>();
    }
}

/*
 * Bindable state for a result page: title, process name, message lines, button captions and a list
 * of DeviceInfo records.
 */
using Reactive.Bindings;

namespace itpak.Main_Module
{
    public class ResultMessagePageItem
    {
        public ReactiveProperty<string> DefFontFamily { get; } = new ReactiveProperty<string>("Segoe UI");
        public ReactiveProperty<string> DefFontSize { get; } = new ReactiveProperty<string>("13");
        public ReactiveProperty<string> Title { get; } = new ReactiveProperty<string>();
        public ReactiveProperty<string> ProcessName { get; set; } = new ReactiveProperty<string>();
        public ReactiveCollection<string> MsgList { get; set; } = new ReactiveCollection<string>();
        public ReactiveCollection<string> BtnNameList { get; set; } = new ReactiveCollection<string>();

        /// <summary>
        /// DeviceInfo raises no property-change events, so editing an item already in this list
        /// does not refresh the view.
        /// </summary>
        public ReactiveCollection<DeviceInfo> ItemList { get; set; } = new ReactiveCollection<DeviceInfo>();
    }
}

/*
 * Bindable state for the page that lists KikiInfoVal entries: captions, font defaults, the
 * measurement-count choice, preset and Kousa inputs, and the selected indexes. It holds no logic,
 * and every value is set and read by whatever binds to it.
 */
using Reactive.Bindings;
using System.Reactive.Linq;
using System.Windows;

namespace itpak.Main_Module
{
    public class KikiPageItem
    {
        /// <summary>
        /// Index of each button caption in BtnNameList.
        /// </summary>
        public enum ButtonNumberE { OK = 0, CANCEL = 1, ALL = 2, ON = 3, OFF = 4 }

        public ReactiveProperty<string> DefFontFamily { get; } = new ReactiveProperty<string>("Segoe UI");
        /// <summary>
        /// The font size is stored as text, so the bound string must parse as a size; the default
        /// is 13.
        /// </summary>
        public ReactiveProperty<string> DefFontSize { get; } = new ReactiveProperty<string>("13");
        public ReactiveProperty<string> IsPageShowEvnet { get; } = new ReactiveProperty<string>();
        public ReactiveProperty <Visibility> KikiInfoVisi { get; set; } = new ReactiveProperty <Visibility>();
        public ReactiveProperty <Visibility> KikiSelectVisi { get; set; } = new ReactiveProperty <Visibility>();
        public ReactiveProperty<string> Title { get; } = new ReactiveProperty<string>();
        public ReactiveProperty<string> TitleSelectNum { get; } = new ReactiveProperty<string>();

        /// <summary>
        /// Indexed by casting ButtonNumberE to int, so it needs five captions before OFF can be
        /// read. For example, (int)ButtonNumberE.ON is 3, which is the fourth caption.
        /// </summary>
        public ReactiveCollection<string> BtnNameList { get; set; } = new ReactiveCollection<string>();

        public ReactiveProperty<string> Label_Kiki{ get; } = new ReactiveProperty<string>();

        public ReactiveProperty<string> Label_InputTool { get; } = new ReactiveProperty<string>();

        public ReactiveProperty<string> Label_MeasureNum { get; } = new ReactiveProperty<string>();
        public ReactiveCollection<string> MeasureNumList { get; set; } = new ReactiveCollection<string>();

        /// <summary>
        /// Holds the chosen entry as text; nothing here checks that it is still in MeasureNumList.
        /// </summary>
        public ReactiveProperty<string> MeasureNumSelectVal { get; set; } = new ReactiveProperty<string>();


        public ReactiveProperty<bool> IsCheckedPreset { get; set; } = new ReactiveProperty<bool>();
        public ReactiveProperty<bool> IsEnablePreset { get; set; } = new ReactiveProperty<bool>();
        public ReactiveProperty<string> LbPreset { get; set; } = new ReactiveProperty<string>();
        public ReactiveProperty<string> Preset { get; set; } = new ReactiveProperty<string>();


        public ReactiveProperty<bool> IsCheckedKousa { get; set; } = new ReactiveProperty<bool>();
        public ReactiveProperty<bool> IsEnableKousa { get; set; } = new ReactiveProperty<bool>();
        public ReactiveProperty<string> LbKousa { get; set; } = new ReactiveProperty<string>();
        public ReactiveProperty<string> LbKousaUp { get; set; } = new ReactiveProperty<string>();
        /// <summary>
        /// KousaUp and KousaDn are strings, so this class enforces no numeric form and no order
        /// between the two values.
        /// </summary>
        public ReactiveProperty<string> KousaUp { get; set; } = new ReactiveProperty<string>();
        public ReactiveProperty<string> LbKousaDn { get; set; } = new ReactiveProperty<string>();
        public ReactiveProperty<string> KousaDn { get; set; } = new ReactiveProperty<string>();
        public ReactiveProperty<string> LbUnit { get; set; } = new ReactiveProperty<string>();

        public ReactiveProperty<string> Label_SelectUseKiki { get; } = new ReactiveProperty<string>();

        public ReactiveCollection<KikiInfoVal> ListBoxItems { get; set; } = new ReactiveCollection<KikiInfoVal>();
        /// <summary>
        /// Both index properties start at 0, not -1. Before any selection they point at the first
        /// entry, which is out of range while ListBoxItems is empty.
        /// </summary>
        public ReactiveProperty<int> SelectKikiItemIndex { get; set; } = new ReactiveProperty<int>();

        public ReactiveProperty<int> SelectKikiIndex { get; set; } = new ReactiveProperty<int>();

        public ReactiveCollection<bool> IsFocusList { get; set; } = new ReactiveCollection<bool>();

    }
}

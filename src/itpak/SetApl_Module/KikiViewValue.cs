/*
 * Holds the current on-screen state of one item as reactive properties and collections for WPF
 * binding. It covers names, displayed value and unit, enable flags, error texts and colors, button
 * captions, choice lists and the selected index. Each member starts as a new, empty reactive
 * object. The constructor then sets a maximum length of 15, red error colors and black text color,
 * leaving every other member at its default.
 */
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
namespace itpak.SetApl_Module
{
    // xamlでItemValues参照するため，インターフェイスはpublicでないとダメ．
    // WPFらしいバインディングするため動的にItemValues作る.
    // Vmで定義すると値が固定されてしまう．
    //
    // 本クラスはViewの値(現在値)を持つクラス


    public class KikiViewValue
    {
        // プロパティ名(UI表示用)
        public ReactiveProperty<string> KeyName { get; set; }
            = new ReactiveProperty<string>();

        // プロパティ名
        public ReactiveProperty<string> PropName { get; set; }
            = new ReactiveProperty<string>();

        // プロパティ名 ErrMsg対応で追加
        public ReactiveProperty<string> PropName2 { get; set; }
            = new ReactiveProperty<string>();

        public ReactiveProperty<string> PropName3 { get; set; }
            = new ReactiveProperty<string>();

        // プロパティ値(UI表示用)
        public ReactiveProperty<string> PropVal { get; set; }
            = new ReactiveProperty<string>();

        /// <summary>
        /// Not set by the constructor, so PropEnable and RadioEnable both start false.
        /// </summary>
        public ReactiveProperty<bool> PropEnable { get; set; }
            = new ReactiveProperty<bool>();

        public ReactiveProperty<bool> RadioEnable { get; set; }
            = new ReactiveProperty<bool>();

        // プロパティの文字色
        public ReactiveProperty<string> PropFontColor { get; set; }
            = new ReactiveProperty<string>();

        // プロパティ単位(UI表示用)
        public ReactiveProperty<string> PropValUnit { get; set; }
            = new ReactiveProperty<string>();

        // プロパティエラー
        public ReactiveProperty<string> PropError { get; set; }
            = new ReactiveProperty<string>();

        // プロパティエラー色
        public ReactiveProperty<string> ErrorColor { get; set; }
            = new ReactiveProperty<string>();
        public ReactiveProperty<string> ErrorColor2 { get; set; }
            = new ReactiveProperty<string>();

        public ReactiveProperty<string> RadioError { get; set; }
            = new ReactiveProperty<string>();

        public ReactiveProperty<string> BtnName { get; set; }
            = new ReactiveProperty<string>();

        public ReactiveProperty<string> BtnName2 { get; set; }
            = new ReactiveProperty<string>();

        // 選択アイテムの表示項目
        public ReactiveCollection<string> NameList { get; set; }
            = new ReactiveCollection<string>();


        // 画面表示の値を型に従い格納.
        public ReactiveCollection<WpfItemValue> ValList { get; set; } 
            = new ReactiveCollection<WpfItemValue>();

        public ReactiveCollection<WpfItemValue> ValList2 { get; set; } 
            = new ReactiveCollection<WpfItemValue>();

        public ReactiveCollection<bool> BoolList { get; set; }
            = new ReactiveCollection<bool>();

        /// <summary>
        /// Starts at 0, the first entry of any list bound to it.
        /// </summary>
        public ReactiveProperty<int> SelectIndex { get; set; } 
            = new ReactiveProperty<int>();

        // コンボボックスとか個別対応必要
        public ReactiveProperty<int> MaxLength { get; set; }
            = new ReactiveProperty<int>();


        /// <summary>
        /// Colors are stored as "#RRGGBB" hex strings: "#FF0000" for both error colors and
        /// "#000000" for the text.
        /// </summary>
        public KikiViewValue()
        {
            MaxLength.Value = 15;
            ErrorColor.Value= "#FF0000";
            ErrorColor2.Value = "#FF0000";
            PropFontColor.Value = "#000000";
        }
    }
}

/*
 * Declares the bindable properties of a labelled combo box control: a label, the item list, the
 * selected index, an error text with its background colour, and an enable flag. All of them are
 * WPF dependency properties whose wrappers only forward to GetValue/SetValue, so bindings bypass
 * the wrappers. The constructor only loads the markup, so every value starts at the default given
 * in its registration.
 */
using System.Windows;
using System.Windows.Controls;
using Reactive.Bindings;

namespace itpak.WPFUserControl
{
    /// <summary>
    /// UComboBox.xaml の相互作用ロジック
    /// </summary>
    public partial class UComboBox : UserControl
    {
        /// <summary>
        /// カスタムプロパティ名称
        /// </summary>
        public static readonly DependencyProperty PropNameProperty = DependencyProperty.Register(
            "PropName", typeof(string), typeof(UComboBox), new PropertyMetadata("プロパティ名称"));
        public string PropName
        {
            get { return (string)GetValue(PropNameProperty); }
            set { SetValue(PropNameProperty, value); }
        }
        /// <summary>
        /// コンボボックス項目リスト
        /// </summary>
        public static readonly DependencyProperty ComboxListProperty = DependencyProperty.Register(
            "ComboxList", typeof(ReactiveCollection<string>), typeof(UComboBox), new PropertyMetadata(new ReactiveCollection<string>()));
        /// <summary>
        /// The default collection is created once when the property is registered, so every
        /// UComboBox that leaves ComboxList unset reads the same ReactiveCollection instance.
        /// Adding to it through one control changes the list seen by the others.
        /// </summary>
        public ReactiveCollection<string> ComboxList
        {
            get { return (ReactiveCollection<string>)GetValue(ComboxListProperty); }
            set { SetValue(ComboxListProperty, value); }
        }
        /// <summary>
        /// 選択アイテムindex
        /// </summary>
        public static readonly DependencyProperty ComboxSelectedIndexProperty = DependencyProperty.Register(
            "ComboxSelectedIndex", typeof(int), typeof(UComboBox), new PropertyMetadata(0));
        /// <summary>
        /// The index defaults to 0. The registration has no coercion or validation callback, so
        /// this property accepts any int, including -1 or a value past the end of the list.
        /// </summary>
        public int ComboxSelectedIndex
        {
            get { return (int)GetValue(ComboxSelectedIndexProperty); }
            set { SetValue(ComboxSelectedIndexProperty, value); }
        }
        /// <summary>
        /// カスタムプロパティエラー
        /// </summary>
        public static readonly DependencyProperty PropErrorProperty = DependencyProperty.Register(
            "PropError", typeof(string), typeof(UComboBox), new PropertyMetadata("エラー"));
        public string PropError
        {
            get { return (string)GetValue(PropErrorProperty); }
            set { SetValue(PropErrorProperty, value); }
        }
        /// <summary>
        /// プロパティエラー背景色
        /// </summary>
        public static readonly DependencyProperty ErrorColorProperty = DependencyProperty.Register(
            "ErrorColor", typeof(string), typeof(UComboBox), new PropertyMetadata("#FF0000"));
        /// <summary>
        /// The colour is kept as text such as "#FF0000", not as a Brush or Color, so callers pass a
        /// hex string.
        /// </summary>
        public string ErrorColor
        {
            get { return (string)GetValue(ErrorColorProperty); }
            set { SetValue(ErrorColorProperty, value); }
        }
        /// <summary>
        /// コントロール有効化
        /// </summary>
        public static readonly DependencyProperty PropEnableProperty = DependencyProperty.Register(
            "PropEnable", typeof(bool), typeof(UComboBox), new PropertyMetadata(false));
        /// <summary>
        /// PropEnable defaults to false, so a UComboBox is disabled until a caller or a binding
        /// sets it to true.
        /// </summary>
        public bool PropEnable
        {
            get { return (bool)GetValue(PropEnableProperty); }
            set { SetValue(PropEnableProperty, value); }
        }

        public UComboBox()
        {
            // Only loads UComboBox.xaml; the constructor neither creates a list per instance nor
            // resets the index.
            InitializeComponent();
        }
    }
}

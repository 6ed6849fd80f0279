/*
 * Declares the bindable properties of a labelled editable text field: a label, the value text with
 * its unit, an error text with its background colour, an enable flag and a maximum length. All are
 * WPF dependency properties with wrappers that only call GetValue/SetValue, so bindings bypass any
 * logic placed in them. The constructor only loads the markup, so every value starts at its
 * registered default.
 */
using System.Windows;
using System.Windows.Controls;

namespace itpak.WPFUserControl
{
    /// <summary>
    /// UTextBox.xaml の相互作用ロジック
    /// </summary>
    public partial class UTextBox : UserControl
    {
        /// <summary>
        /// //カスタムプロパティ
        /// </summary>
        public static readonly DependencyProperty PropNameProperty = DependencyProperty.Register(
            "PropName", typeof(string), typeof(UTextBox), new PropertyMetadata("プロパティ名称"));
        public string PropName
        {
            get { return (string)GetValue(PropNameProperty); }
            set { SetValue(PropNameProperty, value); }
        }

        /// <summary>
        /// プロパティ値
        /// </summary>
        public static readonly DependencyProperty PropValProperty = DependencyProperty.Register(
            "PropVal", typeof(string), typeof(UTextBox), new PropertyMetadata("プロパティ値"));
        /// <summary>
        /// The value is held as a string with the default "プロパティ値". This class does no parsing or
        /// range checking on it.
        /// </summary>
        public string PropVal
        {
            get { return (string)GetValue(PropValProperty); }
            set { SetValue(PropValProperty, value); }
        }

        /// <summary>
        ///プロパティ単位
        /// </summary>
        public static readonly DependencyProperty PropValUnitProperty = DependencyProperty.Register(
            "PropValUnit", typeof(string), typeof(UTextBox), new PropertyMetadata("単位"));
        public string PropValUnit
        {
            get { return (string)GetValue(PropValUnitProperty); }
            set { SetValue(PropValUnitProperty, value); }
        }

        /// <summary>
        /// カスタムプロパティエラー
        /// </summary>
        public static readonly DependencyProperty PropErrorProperty = DependencyProperty.Register(
            "PropError", typeof(string), typeof(UTextBox), new PropertyMetadata("エラー"));
        public string PropError
        {
            get { return (string)GetValue(PropErrorProperty); }
            set { SetValue(PropErrorProperty, value); }
        }

        /// <summary>
        /// プロパティエラー背景色
        /// </summary>
        public static readonly DependencyProperty ErrorColorProperty = DependencyProperty.Register(
            "ErrorColor", typeof(string), typeof(UTextBox), new PropertyMetadata("#FF0000"));
        /// <summary>
        /// The background colour is a hex string that defaults to "#FF0000".
        /// </summary>
        public string ErrorColor
        {
            get { return (string)GetValue(ErrorColorProperty); }
            set { SetValue(ErrorColorProperty, value); }
        }

        /// <summary>
        /// カスタムプロパティ有効化
        /// </summary>
        public static readonly DependencyProperty PropEnableProperty = DependencyProperty.Register(
            "PropEnable", typeof(bool), typeof(UTextBox), new PropertyMetadata(false));
        /// <summary>
        /// PropEnable defaults to false, so the field starts disabled unless it is set or bound to
        /// true.
        /// </summary>
        public bool PropEnable
        {
            get { return (bool)GetValue(PropEnableProperty); }
            set { SetValue(PropEnableProperty, value); }
        }

        /// <summary>
        /// 入力文字数
        /// </summary>
        public static readonly DependencyProperty MaxLengthProperty = DependencyProperty.Register(
            "MaxLength", typeof(int), typeof(UTextBox), new PropertyMetadata(15));
        /// <summary>
        /// MaxLength is an int that defaults to 15. Its registration has no validation callback, so
        /// this property itself accepts 0 or negative numbers.
        /// </summary>
        public int MaxLength
        {
            get { return (int)GetValue(MaxLengthProperty); }
            set { SetValue(MaxLengthProperty, value); }
        }
        public UTextBox()
        {
            // InitializeComponent builds the element tree from UTextBox.xaml.
            InitializeComponent();
        }
    }
}

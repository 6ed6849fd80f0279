/*
 * Declares the bindable properties of a button control whose layout is defined in its XAML half: a
 * label, a button caption, a command, an error text, and the caption's font family and size. Each
 * one is a WPF dependency property with a CLR wrapper that only calls GetValue or SetValue, so its
 * value can come from a binding, a style or a local assignment. The class adds no event handling;
 * the constructor only loads the markup.
 */
using Reactive.Bindings;
using System.Windows;
using System.Windows.Controls;

namespace itpak.WPFUserControl
{
    /// <summary>
    /// UButton.xaml の相互作用ロジック
    /// </summary>
    public partial class UButton : UserControl
    {
        /// <summary>
        /// //カスタムプロパティ
        /// </summary>
        public static readonly DependencyProperty PropNameProperty = DependencyProperty.Register(
            "PropName", typeof(string), typeof(UButton), new PropertyMetadata("プロパティ名称"));
        /// <summary>
        /// Bindings and XAML read and write the registered property through GetValue/SetValue
        /// directly, not through this wrapper, so logic added to these accessors would be skipped
        /// for them.
        /// </summary>
        public string PropName
        {
            get { return (string)GetValue(PropNameProperty); }
            set { SetValue(PropNameProperty, value); }
        }
        /// <summary>
        /// ボタン名称
        /// </summary>
        public static readonly DependencyProperty ButtonNameProperty = DependencyProperty.Register(
            "ButtonName", typeof(string), typeof(UButton), new PropertyMetadata("ボタン名称"));
        public string ButtonName
        {
            get { return (string)GetValue(ButtonNameProperty); }
            set { SetValue(ButtonNameProperty, value); }
        }
        /// <summary>
        /// ボタンコマンド
        /// </summary>
        public static readonly DependencyProperty ButtonCmdProperty = DependencyProperty.Register(
            "ButtonCommand", typeof(ReactiveCommand), typeof(UButton), new PropertyMetadata(new ReactiveCommand()));
        /// <summary>
        /// The property is registered as "ButtonCommand", not under the field's name. Its default
        /// ReactiveCommand is created once at registration, so every UButton that never sets the
        /// property reads that same command instance.
        /// </summary>
        public ReactiveCommand ButtonCommand
        {
            get => (ReactiveCommand)GetValue(ButtonCmdProperty);
            set => SetValue(ButtonCmdProperty, value);
        }
        /// <summary>
        /// カスタムプロパティエラー
        /// </summary>
        public static readonly DependencyProperty PropErrorProperty = DependencyProperty.Register(
            "PropError", typeof(string), typeof(UButton), new PropertyMetadata("エラー"));
        public string PropError
        {
            get { return (string)GetValue(PropErrorProperty); }
            set { SetValue(PropErrorProperty, value); }
        }
        /// <summary>
        /// ボタンフォントファミリ
        /// </summary>
        public static readonly DependencyProperty BtnFntFamilyProperty = DependencyProperty.Register(
            "BtnFntFamily", typeof(string), typeof(UButton), new PropertyMetadata("Segoe UI"));
        public string BtnFntFamily
        {
            get { return (string)GetValue(BtnFntFamilyProperty); }
            set { SetValue(BtnFntFamilyProperty, value); }
        }
        /// <summary>
        /// ボタンフォントサイズ
        /// </summary>
        public static readonly DependencyProperty BtnFntSizeProperty = DependencyProperty.Register(
            "BtnFntSize", typeof(string), typeof(UButton), new PropertyMetadata("13"));
        /// <summary>
        /// The size is stored as a string whose default is "13", so callers supply text rather than
        /// a number.
        /// </summary>
        public string BtnFntSize
        {
            get { return (string)GetValue(BtnFntSizeProperty); }
            set { SetValue(BtnFntSizeProperty, value); }
        }

        public UButton()
        {
            // InitializeComponent builds the element tree declared in UButton.xaml; the properties
            // above already have their registered defaults before it runs.
            InitializeComponent();
        }
    }
}

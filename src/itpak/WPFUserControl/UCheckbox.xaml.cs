/*
 * Declares a reusable WPF user control whose settings are all dependency properties. A host view
 * or view model can bind a label, two button captions with their ReactiveCommands, a list of
 * WpfItemValue items, an error message with its color, and button font settings. Each setting is a
 * static registration paired with a CLR wrapper that only forwards to GetValue and SetValue.
 * Values are kept per instance by the dependency property system rather than in fields. The
 * constructor loads the markup, and nothing in this class reads any property back.
 */
using System.Windows;
using Reactive.Bindings;
using itpak.SetApl_Module;

namespace itpak.WPFUserControl
{
    /// <summary>
    /// UCheckbox.xaml の相互作用ロジック
    /// </summary>
    public partial class UCheckbox : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// プロパティ名
        /// </summary>
        public static readonly DependencyProperty PropNameProperty =
            DependencyProperty.Register("PropName", typeof(string), typeof(UCheckbox)
                , new PropertyMetadata("プロパティ名称"));
        /// <summary>
        /// WPF bindings and XAML attribute setters call GetValue and SetValue on the registered
        /// property directly and skip this wrapper. Any logic added to a getter or setter here
        /// would therefore not run for them, and the same holds for every wrapper in this class.
        /// </summary>
        public string PropName
        {
            get { return (string)GetValue(PropNameProperty); }
            set { SetValue(PropNameProperty, value); }
        }

        /// <summary>
        /// チェック時のボタン名
        /// </summary>
        public static readonly DependencyProperty BtnSelNameProperty =
            DependencyProperty.Register("BtnSelName", typeof(string), typeof(UCheckbox)
                , new PropertyMetadata("ボタン名称"));
        public string BtnSelName
        {
            get { return (string)GetValue(BtnSelNameProperty); }
            set { SetValue(BtnSelNameProperty, value); }
        }

        /// <summary>
        /// 選択状態にするコマンド
        /// </summary>
        public static readonly DependencyProperty BtnSelCommandProperty =
            DependencyProperty.Register("BtnSelCommand", typeof(ReactiveCommand), typeof(UCheckbox)
                , new PropertyMetadata(new ReactiveCommand()));
        /// <summary>
        /// The ReactiveCommand default is created once, when the property is registered. It is the
        /// same object for every UCheckbox that never sets BtnSelCommand, so subscriptions made on
        /// that default are seen across all such instances.
        /// </summary>
        public ReactiveCommand BtnSelCommand
        {
            get { return (ReactiveCommand)GetValue(BtnSelCommandProperty); }
            set { SetValue(BtnSelCommandProperty, value); }
        }


        /// <summary>
        /// 選択解除状態のボタン名
        /// </summary>
        public static readonly DependencyProperty BtnOffNameProperty =
            DependencyProperty.Register("BtnOffName", typeof(string), typeof(UCheckbox)
                , new PropertyMetadata("ボタン名称"));
        public string BtnOffName
        {
            get { return (string)GetValue(BtnOffNameProperty); }
            set { SetValue(BtnOffNameProperty, value); }
        }

        /// <summary>
        /// 選択解除状態にするコマンド
        /// </summary>
        public static readonly DependencyProperty BtnOffCommandProperty =
            DependencyProperty.Register("BtnOffCommand", typeof(ReactiveCommand), typeof(UCheckbox)
                , new PropertyMetadata(new ReactiveCommand()));
        /// <summary>
        /// The same sharing rule as BtnSelCommand applies. A control left unbound here shares one
        /// default command instance with every other unbound UCheckbox.
        /// </summary>
        public ReactiveCommand BtnOffCommand
        {
            get { return (ReactiveCommand)GetValue(BtnOffCommandProperty); }
            set { SetValue(BtnOffCommandProperty, value); }
        }

        /// <summary>
        /// リストボックスの表示内容
        /// </summary>
        public static readonly DependencyProperty ListBoxItemSourceValProperty =
            DependencyProperty.Register("ListBoxItemSource", typeof(ReactiveCollection<WpfItemValue>), typeof(UCheckbox)
                , new PropertyMetadata(new ReactiveCollection<WpfItemValue>()));
        /// <summary>
        /// The property is registered under the name ListBoxItemSource, while the field is
        /// ListBoxItemSourceValProperty. Bindings resolve the registered string, so it and this
        /// wrapper's name must stay in step. The default collection is one instance shared by all
        /// controls that never set it, so items added through one unset control appear in the
        /// others.
        /// </summary>
        public ReactiveCollection<WpfItemValue> ListBoxItemSource
        {
            get { return (ReactiveCollection<WpfItemValue>)GetValue(ListBoxItemSourceValProperty); }
            set { SetValue(ListBoxItemSourceValProperty, value); }
        }


        /// <summary>
        /// エラーメッセージ
        /// </summary>
        public static readonly DependencyProperty PropErrorProperty =
            DependencyProperty.Register("PropError", typeof(string), typeof(UCheckbox)
                , new PropertyMetadata("エラー"));
        public string PropError
        {
            get { return (string)GetValue(PropErrorProperty); }
            set { SetValue(PropErrorProperty, value); }
        }

        /// <summary>
        /// エラー時の文字列色
        /// </summary>
        public static readonly DependencyProperty ErrorColorProperty =
            DependencyProperty.Register("ErrorColor", typeof(string), typeof(UCheckbox)
                , new PropertyMetadata("#FF0000"));
        /// <summary>
        /// The color is stored as a string rather than a Brush. The default holds the hex text
        /// #FF0000 (pure red in RGB), and any conversion happens wherever the value is consumed.
        /// </summary>
        public string ErrorColor
        {
            get { return (string)GetValue(ErrorColorProperty); }
            set { SetValue(ErrorColorProperty, value); }
        }

        /// <summary>
        /// ボタンのフォントフォミリー
        /// </summary>
        public static readonly DependencyProperty BtnFntFamilyProperty =
            DependencyProperty.Register("BtnFntFamily", typeof(string), typeof(UCheckbox)
                , new PropertyMetadata("Segoe UI"));
        public string BtnFntFamily
        {
            get { return (string)GetValue(BtnFntFamilyProperty); }
            set { SetValue(BtnFntFamilyProperty, value); }
        }


        /// <summary>
        /// ボタンのフォントサイズ
        /// </summary>
        public static readonly DependencyProperty BtnFntSizeProperty =
            DependencyProperty.Register("BtnFntSize", typeof(string), typeof(UCheckbox)
                , new PropertyMetadata("13"));
        /// <summary>
        /// Font size is kept as a string with the default "13". The getter's cast succeeds only
        /// because the registered type is string, and WPF's type check rejects a number passed to
        /// SetValue for this property.
        /// </summary>
        public string BtnFntSize
        {
            get { return (string)GetValue(BtnFntSizeProperty); }
            set { SetValue(BtnFntSizeProperty, value); }
        }

        public UCheckbox()
        {
            // Builds the content declared in UCheckbox.xaml; until this runs, the control has no
            // child elements.
            InitializeComponent();
        }
    }
}

/*
 * Declares a WPF user control with a label, a named combo box, a list of WpfItemValue items, an
 * error message with its color, and an enable flag. The combo box comes with its string list and
 * selected position. All of these are dependency properties a view model can bind to. Each
 * registration happens once per type in a static field, while the dependency property system keeps
 * the values per instance. The constructor only loads the markup.
 */
using System.Windows;
using Reactive.Bindings;
using itpak.SetApl_Module;


namespace itpak.WPFUserControl
{
    /// <summary>
    /// UComboBoxMuTextbox.xaml の相互作用ロジック
    /// </summary>
    public partial class UComboBoxMuTextbox : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// プロパティ名
        /// </summary>
        public static readonly DependencyProperty PropNameProperty =
            DependencyProperty.Register("PropName", typeof(string), typeof(UComboBoxMuTextbox)
                , new PropertyMetadata("プロパティ名称"));
        /// <summary>
        /// Bindings call GetValue and SetValue directly, so the wrappers in this class must stay
        /// plain forwards; code added to them is skipped by XAML.
        /// </summary>
        public string PropName
        {
            get { return (string)GetValue(PropNameProperty); }
            set { SetValue(PropNameProperty, value); }
        }

        /// <summary>
        /// コンボボックス名
        /// </summary>
        public static readonly DependencyProperty ComboxNameProperty =
            DependencyProperty.Register("ComboxName", typeof(string), typeof(UComboBoxMuTextbox)
                , new PropertyMetadata("Combox名称"));
        public string ComboxName
        {
            get { return (string)GetValue(ComboxNameProperty); }
            set { SetValue(ComboxNameProperty, value); }
        }

        /// <summary>
        /// ComboBoxの表示内容
        /// </summary>
        public static readonly DependencyProperty ComboxListProperty =
            DependencyProperty.Register("ComboxList", typeof(ReactiveCollection<string>), typeof(UComboBoxMuTextbox)
                , new PropertyMetadata(new ReactiveCollection<string>()));
        /// <summary>
        /// One ReactiveCollection is created at registration and serves as the default for every
        /// instance that leaves ComboxList unset, so those instances share its contents.
        /// </summary>
        public ReactiveCollection<string> ComboxList
        {
            get { return (ReactiveCollection<string>)GetValue(ComboxListProperty); }
            set { SetValue(ComboxListProperty, value); }
        }

        /// <summary>
        /// ComboxListの選択された位置、null参照エラーにならないように0で初期化
        /// </summary>
        public static readonly DependencyProperty ComboxSelectedProperty =
            DependencyProperty.Register("ComboxSelected", typeof(int), typeof(UComboBoxMuTextbox)
                , new PropertyMetadata(0));
        /// <summary>
        /// Unlike UComboBoxLong and UComboxButton, this index property is registered as
        /// ComboxSelected, not ComboxSelectedIndex. Bindings written for one of these controls will
        /// not match the other. Being an int, it always holds a value, and 0 means the first
        /// ComboxList entry.
        /// </summary>
        public int ComboxSelected
        {
            get { return (int)GetValue(ComboxSelectedProperty); }
            set { SetValue(ComboxSelectedProperty, value); }
        }

        /// <summary>
        /// リストボックスの表示内容
        /// </summary>
        public static readonly DependencyProperty ListBoxItemSourceValProperty =
            DependencyProperty.Register("ListBoxItemSource", typeof(ReactiveCollection<WpfItemValue>), typeof(UComboBoxMuTextbox)
                , new PropertyMetadata(new ReactiveCollection<WpfItemValue>()));
        /// <summary>
        /// The registered name is ListBoxItemSource, not the field's ListBoxItemSourceValProperty,
        /// and bindings use the registered string. The default collection is one shared instance
        /// for every control left unset.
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
            DependencyProperty.Register("PropError", typeof(string), typeof(UComboBoxMuTextbox)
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
            DependencyProperty.Register("ErrorColor", typeof(string), typeof(UComboBoxMuTextbox)
                , new PropertyMetadata("#FF0000"));
        /// <summary>
        /// The color is a string rather than a Brush; #FF0000 is red in RGB hex, and conversion is
        /// left to whatever consumes the value.
        /// </summary>
        public string ErrorColor
        {
            get { return (string)GetValue(ErrorColorProperty); }
            set { SetValue(ErrorColorProperty, value); }
        }

        /// <summary>
        /// プロパティの入力可否
        /// </summary>
        public static readonly DependencyProperty PropEnableProperty =
            DependencyProperty.Register("PropEnable", typeof(bool), typeof(UComboBoxMuTextbox)
                , new PropertyMetadata(false));
        /// <summary>
        /// Defaults to false, so the flag is off for any instance that never binds or sets it. This
        /// differs from the string properties here, whose defaults are placeholder texts.
        /// </summary>
        public bool PropEnable
        {
            get { return (bool)GetValue(PropEnableProperty); }
            set { SetValue(PropEnableProperty, value); }
        }

        public UComboBoxMuTextbox()
        {
            // Builds the elements declared in UComboBoxMuTextbox.xaml; nothing is displayed until
            // this runs.
            InitializeComponent();
        }
    }
}

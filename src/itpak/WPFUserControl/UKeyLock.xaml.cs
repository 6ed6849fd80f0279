/*
 * Declares the bindable properties of a lock/unlock panel: a label, two radio buttons with a group
 * name, captions and commands for the lock and unlock buttons, a list of WpfItemValue items, and
 * separate error texts and error colours for the property row and the radio row. It also declares
 * button fonts and independent enable flags for the property and for the radios. Every property is
 * a WPF dependency property whose wrapper only calls GetValue/SetValue. The constructor first
 * gives the instance its own item list and only then loads the markup.
 */
using itpak.SetApl_Module;
using Reactive.Bindings;
using System.Windows;
using System.Windows.Controls;

namespace itpak.WPFUserControl
{
    /// <summary>
    /// UKeyLock.xaml の相互作用ロジック
    /// </summary>
    public partial class UKeyLock : UserControl
    {
        /// <summary>
        /// //カスタムプロパティ
        /// </summary>
        public static readonly DependencyProperty PropNameProperty = DependencyProperty.Register(
            "PropName", typeof(string), typeof(UKeyLock), new PropertyMetadata("プロパティ名称"));
        public string PropName
        {
            get { return (string)GetValue(PropNameProperty); }
            set { SetValue(PropNameProperty, value); }
        }

        /// <summary>
        /// ラジオボタン1 名称
        /// </summary>
        public static readonly DependencyProperty No1RbNameProperty = DependencyProperty.Register(
            "No1RbName", typeof(string), typeof(UKeyLock), new PropertyMetadata("ラジオプロパティ名称"));
        /// <summary>
        /// Each radio button has its own caption property, and both captions default to the same
        /// text.
        /// </summary>
        public string No1RbName
        {
            get { return (string)GetValue(No1RbNameProperty); }
            set { SetValue(No1RbNameProperty, value); }
        }
        /// <summary>
        /// ラジオボタン1 データ
        /// </summary>
        public static readonly DependencyProperty No1RbCheckedProperty = DependencyProperty.Register(
            "No1RbChecked", typeof(bool), typeof(UKeyLock), new PropertyMetadata(false));
        /// <summary>
        /// No1RbChecked and No2RbChecked are independent bool properties that both default to
        /// false. Nothing in this class keeps them mutually exclusive or in sync.
        /// </summary>
        public bool No1RbChecked
        {
            get { return (bool)GetValue(No1RbCheckedProperty); }
            set { SetValue(No1RbCheckedProperty, value); }
        }

        /// <summary>
        /// ラジオボタン2 名称
        /// </summary>
        public static readonly DependencyProperty No2RbNameProperty = DependencyProperty.Register(
            "No2RbName", typeof(string), typeof(UKeyLock), new PropertyMetadata("ラジオプロパティ名称"));
        public string No2RbName
        {
            get { return (string)GetValue(No2RbNameProperty); }
            set { SetValue(No2RbNameProperty, value); }
        }
        /// <summary>
        /// ラジオボタン2 データ
        /// </summary>
        public static readonly DependencyProperty No2RbCheckedProperty = DependencyProperty.Register(
            "No2RbChecked", typeof(bool), typeof(UKeyLock), new PropertyMetadata(false));
        public bool No2RbChecked
        {
            get { return (bool)GetValue(No2RbCheckedProperty); }
            set { SetValue(No2RbCheckedProperty, value); }
        }
        /// <summary>
        /// ラジオボタン グループ名
        /// </summary>
        public static readonly DependencyProperty RbGrpNameProperty = DependencyProperty.Register(
            "RbGrpName", typeof(string), typeof(UKeyLock), new PropertyMetadata("ラジオグループ名称"));
        public string RbGrpName
        {
            get { return (string)GetValue(RbGrpNameProperty); }
            set { SetValue(RbGrpNameProperty, value); }
        }

        /// <summary>
        /// ボタン名称 ロックボタン
        /// </summary>
        public static readonly DependencyProperty BtnSelNameProperty = DependencyProperty.Register(
           "BtnSelName", typeof(string), typeof(UKeyLock), new PropertyMetadata("ボタン名称"));
        public string BtnSelName
        {
            get { return (string)GetValue(BtnSelNameProperty); }
            set { SetValue(BtnSelNameProperty, value); }
        }
        /// <summary>
        /// ボタン名称 アンロックボタン
        /// </summary>
        public static readonly DependencyProperty BtnOffNameProperty = DependencyProperty.Register(
            "BtnOffName", typeof(string), typeof(UKeyLock), new PropertyMetadata("ボタン名称"));
        public string BtnOffName
        {
            get { return (string)GetValue(BtnOffNameProperty); }
            set { SetValue(BtnOffNameProperty, value); }
        }
        /// <summary>
        /// ボタンコマンド ロックボタン
        /// </summary>
        public static readonly DependencyProperty BtnSelCommandProperty = DependencyProperty.Register(
            "BtnSelCommand", typeof(ReactiveCommand), typeof(UKeyLock), new PropertyMetadata(new ReactiveCommand()));
        /// <summary>
        /// The lock command's default ReactiveCommand is created once at registration and is shared
        /// by every UKeyLock that leaves BtnSelCommand unset. It is a different instance from the
        /// default of BtnOffCommand.
        /// </summary>
        public ReactiveCommand BtnSelCommand
        {
            get => (ReactiveCommand)GetValue(BtnSelCommandProperty);
            set => SetValue(BtnSelCommandProperty, value);
        }

        /// <summary>
        /// ボタンコマンド アンロックボタン
        /// </summary>
        public static readonly DependencyProperty BtnOffCommandProperty = DependencyProperty.Register(
            "BtnOffCommand", typeof(ReactiveCommand), typeof(UKeyLock), new PropertyMetadata(new ReactiveCommand()));
        /// <summary>
        /// The unlock command follows the same rule: instances that never set BtnOffCommand all
        /// share one default command.
        /// </summary>
        public ReactiveCommand BtnOffCommand
        {
            get => (ReactiveCommand)GetValue(BtnOffCommandProperty);
            set => SetValue(BtnOffCommandProperty, value);
        }

        /// <summary>
        /// プロパティ値 ListBoxソース
        /// </summary>
        public static readonly DependencyProperty ListBoxItemSourceValProperty = DependencyProperty.Register(
            "ListBoxItemSource", typeof(ReactiveCollection<WpfItemValue>), typeof(UKeyLock), new PropertyMetadata(new ReactiveCollection<WpfItemValue>()));
        /// <summary>
        /// The field is named ListBoxItemSourceValProperty, but it is registered as
        /// "ListBoxItemSource", and XAML and bindings must use the registered name. Each instance
        /// gets its own collection in the constructor.
        /// </summary>
        public ReactiveCollection<WpfItemValue> ListBoxItemSource
        {
            // This returns the collection that the constructor placed here, unless a binding or a
            // caller has since supplied another one.
            get { return (ReactiveCollection<WpfItemValue>)GetValue(ListBoxItemSourceValProperty); }
            set { SetValue(ListBoxItemSourceValProperty, value); }
        }

        /// <summary>
        /// ラジオ行制御条件、エラーメッセージ
        /// </summary>
        public static readonly DependencyProperty RadioErrorProperty = DependencyProperty.Register(
            "RadioError", typeof(string), typeof(UKeyLock), new PropertyMetadata("エラー"));
        public string RadioError
        {
            // RadioError is kept apart from PropError, so the radio row and the property row can
            // show different error texts. Both default to "エラー".
            get { return (string)GetValue(RadioErrorProperty); }
            set { SetValue(RadioErrorProperty, value); }
        }

        /// <summary>
        /// カスタムプロパティエラー
        /// </summary>
        public static readonly DependencyProperty PropErrorProperty = DependencyProperty.Register(
            "PropError", typeof(string), typeof(UKeyLock), new PropertyMetadata("エラー"));
        public string PropError
        {
            get { return (string)GetValue(PropErrorProperty); }
            set { SetValue(PropErrorProperty, value); }
        }

        /// <summary>
        /// プロパティエラー背景色
        /// </summary>
        public static readonly DependencyProperty ErrorColorProperty = DependencyProperty.Register(
            "ErrorColor", typeof(string), typeof(UKeyLock), new PropertyMetadata("#FF0000"));
        public string ErrorColor
        {
            get { return (string)GetValue(ErrorColorProperty); }
            set { SetValue(ErrorColorProperty, value); }
        }

        /// <summary>
        /// ラジオエラー背景色
        /// </summary>
        public static readonly DependencyProperty ErrorColorProperty2 = DependencyProperty.Register(
            "ErrorColor2", typeof(string), typeof(UKeyLock), new PropertyMetadata("#FF0000"));
        /// <summary>
        /// The property is registered as "ErrorColor2", while the field is named
        /// ErrorColorProperty2, so XAML must use the registered name. It defaults to "#FF0000", the
        /// same colour as ErrorColor.
        /// </summary>
        public string ErrorColor2
        {
            get { return (string)GetValue(ErrorColorProperty2); }
            set { SetValue(ErrorColorProperty2, value); }
        }
        /// <summary>
        /// ボタンフォントファミリ
        /// </summary>
        public static readonly DependencyProperty BtnFntFamilyProperty = DependencyProperty.Register(
            "BtnFntFamily", typeof(string), typeof(UKeyLock), new PropertyMetadata("Segoe UI"));
        public string BtnFntFamily
        {
            get { return (string)GetValue(BtnFntFamilyProperty); }
            set { SetValue(BtnFntFamilyProperty, value); }
        }
        /// <summary>
        /// ボタンフォントサイズ
        /// </summary>
        public static readonly DependencyProperty BtnFntSizeProperty = DependencyProperty.Register(
            "BtnFntSize", typeof(string), typeof(UKeyLock), new PropertyMetadata("13"));
        /// <summary>
        /// The size is stored as a string with the default "13", as in UButton.
        /// </summary>
        public string BtnFntSize
        {
            get { return (string)GetValue(BtnFntSizeProperty); }
            set { SetValue(BtnFntSizeProperty, value); }
        }
        /// <summary>
        /// カスタムプロパティ有効化
        /// </summary>
        public static readonly DependencyProperty PropEnableProperty = DependencyProperty.Register(
            "PropEnable", typeof(bool), typeof(UKeyLock), new PropertyMetadata(false));
        /// <summary>
        /// PropEnable and RadioEnable are separate flags that both default to false. Turning one on
        /// leaves the other unchanged.
        /// </summary>
        public bool PropEnable
        {
            get { return (bool)GetValue(PropEnableProperty); }
            set { SetValue(PropEnableProperty, value); }
        }
        /// <summary>
        /// ラジオボタン有効化
        /// </summary>
        public static readonly DependencyProperty RadioEnableProperty = DependencyProperty.Register(
            "RadioEnable", typeof(bool), typeof(UKeyLock), new PropertyMetadata(false));
        public bool RadioEnable
        {
            get { return (bool)GetValue(RadioEnableProperty); }
            set { SetValue(RadioEnableProperty, value); }
        }
        public UKeyLock()
        {
            // SetCurrentValue replaces the collection that all instances share by registration
            // with one owned by this instance. It does not create a local value, so a binding or a
            // value set later still takes precedence.
            SetCurrentValue(ListBoxItemSourceValProperty, new ReactiveCollection<WpfItemValue>());
            // This runs after the per-instance list exists, so any element in the markup that
            // reads ListBoxItemSource while loading gets this instance's list and not the shared
            // default.
            InitializeComponent();
        }
    }
}

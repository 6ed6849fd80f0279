/*
 * Code-behind for a user control with three radio options and an item collection. It exposes three
 * caption strings (PropName, UpPropName, DnPropName), each option's label and checked flag, a
 * group name, a group-level checked flag, an error text, two error colour strings, a radio enable
 * flag and the collection, all as dependency properties. The CLR wrappers only forward to GetValue
 * and SetValue, so state lives in the property system and the markup binds to it. The constructor
 * gives each instance its own collection and then loads the markup; no other logic runs here.
 */
using System.Windows;
using System.Windows.Controls;

namespace itpak.WPFUserControl
{
    /// <summary>
    /// Ukousa.xaml の相互作用ロジック
    /// </summary>
    public partial class Ukousa : UserControl
    {
        #region 依存関係プロパティ
        #region プロパティ値
        // Using a DependencyProperty as the backing store for PropName.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty PropNameProperty =
          DependencyProperty.Register("PropName", typeof(string), typeof(Ukousa),
          new PropertyMetadata("プロパティ名称"));
        #endregion
        #region 第一ラジオ値
        public static readonly DependencyProperty No1RbNameProperty =
          DependencyProperty.Register("No1RbName", typeof(string), typeof(Ukousa),
          new PropertyMetadata("ラジオプロパティ名称"));
        #endregion
        #region 第一ラジオ値
        /// <summary>
        /// The three checked flags are separate bool values that default to false, and nothing in
        /// this class keeps at most one of them true.
        /// </summary>
        public static readonly DependencyProperty No1RbCheckedProperty =
          DependencyProperty.Register("No1RbChecked", typeof(bool), typeof(Ukousa),
         new PropertyMetadata(false));

        #endregion

        #region 第二ラジオ値
        // Using a DependencyProperty as the backing store for No2RbName.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty No2RbNameProperty =
          DependencyProperty.Register("No2RbName", typeof(string), typeof(Ukousa),
          new PropertyMetadata("ラジオプロパティ名称"));
        #endregion

        #region 第2ラジオ値
        public static readonly DependencyProperty No2RbCheckedProperty =
          DependencyProperty.Register("No2RbChecked", typeof(bool), typeof(Ukousa),
         new PropertyMetadata(false));

        #endregion
        #region 第三ラジオ値
        // Using a DependencyProperty as the backing store for No3RbName.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty No3RbNameProperty =
          DependencyProperty.Register("No3RbName", typeof(string), typeof(Ukousa),
          new PropertyMetadata("ラジオプロパティ名称"));
        #endregion

        #region 第3ラジオ値
        /// <summary>
        /// When unset this reads false, like the other two flags, so a new instance reports no
        /// option checked.
        /// </summary>
        public static readonly DependencyProperty No3RbCheckedProperty =
          DependencyProperty.Register("No3RbChecked", typeof(bool), typeof(Ukousa),
         new PropertyMetadata(false));

        #endregion


        #region ラジオグループ値
        // Using a DependencyProperty as the backing store for RbGrpName.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty RbGrpNameProperty =
               DependencyProperty.Register("RbGrpName", typeof(string), typeof(Ukousa),
               new PropertyMetadata("ラジオグループ名称"));
        #endregion

        #region ラジオチェック値
        /// <summary>
        /// The field is named IsRbGrpCheckedProperty, but the registered name is
        /// "IsRbGrpRbChecked", which matches the CLR wrapper; bindings must use the registered
        /// name. Nothing here derives this flag from the three option flags, so only a binding or
        /// caller sets it.
        /// </summary>
        public static readonly DependencyProperty IsRbGrpCheckedProperty = DependencyProperty.Register("IsRbGrpRbChecked", typeof(bool), typeof(Ukousa),
                                                                                                       new PropertyMetadata(false));

        #endregion
        #region エラー情報プロパティ

        /// <summary>
        /// This is named RadioError, as in URadioMuTextBox, not PropError, so bindings must use
        /// this name.
        /// </summary>
        public static readonly DependencyProperty RadioErrorProperty =
            DependencyProperty.Register("RadioError", typeof(string), typeof(Ukousa),
            new PropertyMetadata("エラー"));
        #endregion
        #region 第二コンボボックスプロパティ
        /// <summary>
        /// UpPropName and DnPropName each start with the same default string as PropName, because
        /// all three registrations share that default.
        /// </summary>
        public static readonly DependencyProperty UpPropNameProperty =
          DependencyProperty.Register("UpPropName", typeof(string), typeof(Ukousa),
          new PropertyMetadata("プロパティ名称"));
        #endregion
        #region ListBox アイテムソース
        /// <summary>
        /// Registered as "ListBoxItemSource", while the field ends in "Val". The default collection
        /// is created once, when the type is initialised, but each instance gives itself its own
        /// collection in the constructor, so items added to one instance stay in that instance.
        /// </summary>
        public static readonly DependencyProperty ListBoxItemSourceValProperty = DependencyProperty.Register("ListBoxItemSource", typeof(Reactive.Bindings.ReactiveCollection<SetApl_Module.WpfItemValue>), typeof(Ukousa), new PropertyMetadata(new Reactive.Bindings.ReactiveCollection<SetApl_Module.WpfItemValue>()));


        #endregion

        #endregion
        #region コンボボックス
        // Using a DependencyProperty as the backing store for DnPropName.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty DnPropNameProperty =
          DependencyProperty.Register("DnPropName", typeof(string), typeof(Ukousa),
          new PropertyMetadata("プロパティ名称"));
        #endregion
        #region エラー色

        /// <summary>
        /// Both colour fields default to the same string and are stored independently, so changing
        /// ErrorColor leaves ErrorColor2 as it was.
        /// </summary>
        public static readonly DependencyProperty ErrorColorProperty = DependencyProperty.Register("ErrorColor", typeof(string), typeof(Ukousa), new PropertyMetadata("#FF0000"));

        /// <summary>
        /// The registered name is "ErrorColor2", which bindings use, while the field puts the "2"
        /// after "Property". As a string, the colour has to be converted by its consumer.
        /// </summary>
        public static readonly DependencyProperty ErrorColorProperty2 = DependencyProperty.Register("ErrorColor2", typeof(string), typeof(Ukousa), new PropertyMetadata("#FF0000"));
        #endregion
        #region ラジオボタン使用可否
        /// <summary>
        /// This defaults to false, so RadioEnable reads false on a new instance until a binding or
        /// caller sets it.
        /// </summary>
        public static readonly DependencyProperty RadioEnableProperty =
          DependencyProperty.Register("RadioEnable", typeof(bool), typeof(Ukousa),
         new PropertyMetadata(false));

        #endregion
        #region プロパティ
        public string PropName
        {
            get { return (string)GetValue(PropNameProperty); }
            set { SetValue(PropNameProperty, value); }
        }

        public string No1RbName
        {
            get { return (string)GetValue(No1RbNameProperty); }
            set { SetValue(No1RbNameProperty, value); }
        }



        public bool No1RbChecked
        {
            get { return (bool)GetValue(No1RbCheckedProperty); }
            set { SetValue(No1RbCheckedProperty, value); }
        }


        public string No2RbName
        {
            get { return (string)GetValue(No2RbNameProperty); }
            set { SetValue(No2RbNameProperty, value); }
        }

        public bool No2RbChecked
        {
            get { return (bool)GetValue(No2RbCheckedProperty); }
            set { SetValue(No2RbCheckedProperty, value); }
        }

        public string No3RbName
        {
            get { return (string)GetValue(No3RbNameProperty); }
            set { SetValue(No3RbNameProperty, value); }
        }

        public bool No3RbChecked
        {
            get { return (bool)GetValue(No3RbCheckedProperty); }
            set { SetValue(No3RbCheckedProperty, value); }
        }


        /// <summary>
        /// Every instance starts with the same default group name until a binding or caller
        /// replaces it.
        /// </summary>
        public string RbGrpName
        {
            get { return (string)GetValue(RbGrpNameProperty); }
            set { SetValue(RbGrpNameProperty, value); }
        }

        /// <summary>
        /// This wrapper reads the field IsRbGrpCheckedProperty. The getter's cast to bool always
        /// succeeds because the registered type is bool and the default is false.
        /// </summary>
        public bool IsRbGrpRbChecked
        {
            get { return (bool)GetValue(IsRbGrpCheckedProperty); }
            set { SetValue(IsRbGrpCheckedProperty, value); }
        }


        public string RadioError
        {
            get { return (string)GetValue(RadioErrorProperty); }
            set { SetValue(RadioErrorProperty, value); }
        }
        public string UpPropName
        {
            get { return (string)GetValue(UpPropNameProperty); }
            set { SetValue(UpPropNameProperty, value); }
        }
        /// <summary>
        /// The getter returns the instance's own collection when the property has never been set.
        /// </summary>
        public Reactive.Bindings.ReactiveCollection<SetApl_Module.WpfItemValue> ListBoxItemSource
        {
            // SetValue refuses anything but a ReactiveCollection of WpfItemValue, so this cast
            // only meets that type or null.
            get { return (Reactive.Bindings.ReactiveCollection<SetApl_Module.WpfItemValue>)GetValue(ListBoxItemSourceValProperty); }
            set { SetValue(ListBoxItemSourceValProperty, value); }
        }
        public string DnPropName
        {
            get { return (string)GetValue(DnPropNameProperty); }
            set { SetValue(DnPropNameProperty, value); }
        }
        public string ErrorColor
        {
            get { return (string)GetValue(ErrorColorProperty); }
            set { SetValue(ErrorColorProperty, value); }
        }

        public string ErrorColor2
        {
            get { return (string)GetValue(ErrorColorProperty2); }
            set { SetValue(ErrorColorProperty2, value); }
        }

        public bool RadioEnable
        {
            get { return (bool)GetValue(RadioEnableProperty); }
            set { SetValue(RadioEnableProperty, value); }
        }
        #endregion

        public Ukousa()
        {
            // SetCurrentValue leaves the value source untouched, so a binding or local value the
            // parent applies later still wins. It runs before InitializeComponent so that the
            // collection exists when the markup loads.
            SetCurrentValue(ListBoxItemSourceValProperty, new Reactive.Bindings.ReactiveCollection<SetApl_Module.WpfItemValue>());
            InitializeComponent();
        }
    }
}

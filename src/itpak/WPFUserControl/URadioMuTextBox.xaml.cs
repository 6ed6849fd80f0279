/*
 * Code-behind for a user control that combines two radio options with a list of item values. It
 * exposes a caption, each option's label and checked flag, a group name, an item collection, an
 * error text, an error colour string and a radio enable flag as dependency properties. The getters
 * and setters only forward to the property system, which holds every value and serves the bindings
 * in the markup. The constructor is the one place with logic: it gives each instance its own
 * collection and only then loads the markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace itpak.WPFUserControl
{
    /// <summary>
    /// URadioMuTextBox.xaml の相互作用ロジック
    /// </summary>
    public partial class URadioMuTextBox : UserControl
    {
        #region 依存関係プロパティ
        #region プロパティ値
        // Using a DependencyProperty as the backing store for PropName.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty PropNameProperty =
          DependencyProperty.Register("PropName", typeof(string), typeof(URadioMuTextBox),
          new PropertyMetadata("プロパティ名称"));
        #endregion
        #region 第一ラジオ値
        public static readonly DependencyProperty No1RbNameProperty =
          DependencyProperty.Register("No1RbName", typeof(string), typeof(URadioMuTextBox),
          new PropertyMetadata("ラジオプロパティ名称"));
        #endregion
        #region 第一ラジオ値
        /// <summary>
        /// The bool type and false default mean the getter's cast never sees null. This flag and
        /// No2RbChecked are stored separately, and nothing here keeps them opposite.
        /// </summary>
        public static readonly DependencyProperty No1RbCheckedProperty =
          DependencyProperty.Register("No1RbChecked", typeof(bool), typeof(URadioMuTextBox),
         new PropertyMetadata(false));

        #endregion

        #region 第二ラジオ値
        // Using a DependencyProperty as the backing store for No2RbName.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty No2RbNameProperty =
          DependencyProperty.Register("No2RbName", typeof(string), typeof(URadioMuTextBox),
          new PropertyMetadata("ラジオプロパティ名称"));
        #endregion

        #region 第2ラジオ値
        /// <summary>
        /// When unset this reads false, so on a new instance neither option reports checked.
        /// </summary>
        public static readonly DependencyProperty No2RbCheckedProperty =
          DependencyProperty.Register("No2RbChecked", typeof(bool), typeof(URadioMuTextBox),
         new PropertyMetadata(false));

        #endregion


        #region ラジオグループ値
        // Using a DependencyProperty as the backing store for RbGrpName.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty RbGrpNameProperty =
               DependencyProperty.Register("RbGrpName", typeof(string), typeof(URadioMuTextBox),
               new PropertyMetadata("ラジオグループ名称"));
        #endregion


        /// <summary>
        /// Registered as "ListBoxItemSource". The default collection is created once, but each
        /// instance gives itself its own in the constructor.
        /// </summary>
        public static readonly DependencyProperty ListBoxItemSourceValProperty = DependencyProperty.Register("ListBoxItemSource", typeof(Reactive.Bindings.ReactiveCollection<SetApl_Module.WpfItemValue>), typeof(URadioMuTextBox), new PropertyMetadata(new Reactive.Bindings.ReactiveCollection<SetApl_Module.WpfItemValue>()));

        #region エラー情報プロパティ

        /// <summary>
        /// This is named RadioError, while URadio and UMuTextBlock use PropError, so a binding
        /// written for one of those controls will not find this property.
        /// </summary>
        public static readonly DependencyProperty RadioErrorProperty =
            DependencyProperty.Register("RadioError", typeof(string), typeof(URadioMuTextBox),
            new PropertyMetadata("エラー"));
        #endregion



        #region エラー色
        /// <summary>
        /// The colour is a string, not a Brush. Because the registered type is string, SetValue
        /// throws for a value of any other type.
        /// </summary>
        public static readonly DependencyProperty ErrorColorProperty = DependencyProperty.Register("ErrorColor", typeof(string), typeof(URadioMuTextBox), new PropertyMetadata("#FF0000"));
        #endregion
        #region ラジオボタン使用可否
        /// <summary>
        /// This defaults to false, so RadioEnable reads false on a new instance until a binding or
        /// caller changes it.
        /// </summary>
        public static readonly DependencyProperty RadioEnableProperty =
          DependencyProperty.Register("RadioEnable", typeof(bool), typeof(URadioMuTextBox),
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

        public string RbGrpName
        {
            get { return (string)GetValue(RbGrpNameProperty); }
            set { SetValue(RbGrpNameProperty, value); }
        }



        /// <summary>
        /// When the property is unset, this returns the instance's own collection.
        /// </summary>
        public Reactive.Bindings.ReactiveCollection<SetApl_Module.WpfItemValue> ListBoxItemSource
        {
            // The cast only meets a value of the registered collection type or null, because
            // SetValue refuses any other type.
            get { return (Reactive.Bindings.ReactiveCollection<SetApl_Module.WpfItemValue>)GetValue(ListBoxItemSourceValProperty); }
            set { SetValue(ListBoxItemSourceValProperty, value); }
        }

        public string RadioError
        {
            get { return (string)GetValue(RadioErrorProperty); }
            set { SetValue(RadioErrorProperty, value); }
        }


        public string ErrorColor
        {
            get { return (string)GetValue(ErrorColorProperty); }
            set { SetValue(ErrorColorProperty, value); }
        }

        public bool RadioEnable
        {
            get { return (bool)GetValue(RadioEnableProperty); }
            set { SetValue(RadioEnableProperty, value); }
        }
        #endregion
        #endregion

        public URadioMuTextBox()
        {
            // Unlike SetValue, SetCurrentValue keeps the value's source unchanged, so a binding
            // the parent attaches afterwards still takes over. Running it ahead of
            // InitializeComponent means the collection exists before the markup loads.
            SetCurrentValue(ListBoxItemSourceValProperty, new Reactive.Bindings.ReactiveCollection<SetApl_Module.WpfItemValue>());
            InitializeComponent();
        }
    }
}

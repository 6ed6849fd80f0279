/*
 * Code-behind for a user control that pairs two radio options with a text value and its unit. It
 * exposes a caption, the value, the unit, each option's label and checked flag, a group name, two
 * error texts (RadioError and PropError), two error colour strings, two enable flags and a maximum
 * length. All of them are dependency properties whose CLR wrappers only call GetValue and
 * SetValue, so the markup binds straight to the property system. The constructor adds nothing
 * beyond loading the markup, so every property starts at its registered default.
 */
using System.Windows;
using System.Windows.Controls;

namespace itpak.WPFUserControl
{
    /// <summary>
    /// URadioTextBox.xaml の相互作用ロジック
    /// </summary>
    public partial class URadioTextBox : UserControl
    {
        #region 依存関係プロパティ
        #region プロパティ値
        // Using a DependencyProperty as the backing store for PropName.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty PropNameProperty =
          DependencyProperty.Register("PropName", typeof(string), typeof(URadioTextBox),
          new PropertyMetadata("プロパティ名称"));
        #endregion
        #region プロパティ値
        // Using a DependencyProperty as the backing store for PropVal.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty PropValProperty =
          DependencyProperty.Register("PropVal", typeof(string), typeof(URadioTextBox),
          new PropertyMetadata("プロパティ名称"));
        #endregion
        #region プロパティ値の単位

        /// <summary>
        /// This defaults to an empty string, unlike PropName and PropVal, which start with
        /// placeholder text.
        /// </summary>
        public static readonly DependencyProperty PropValUnitProperty = DependencyProperty.Register("PropValUnit", typeof(string), typeof(URadioTextBox), new PropertyMetadata(""));


        #endregion
        #region 第一ラジオ値
        public static readonly DependencyProperty No1RbNameProperty =
          DependencyProperty.Register("No1RbName", typeof(string), typeof(URadioTextBox),
          new PropertyMetadata("ラジオプロパティ名称"));
        #endregion
        #region 第一ラジオ値
        public static readonly DependencyProperty No1RbCheckedProperty =
          DependencyProperty.Register("No1RbChecked", typeof(bool), typeof(URadioTextBox),
         new PropertyMetadata(false));

        #endregion

        #region 第二ラジオ値
        // Using a DependencyProperty as the backing store for No2RbName.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty No2RbNameProperty =
          DependencyProperty.Register("No2RbName", typeof(string), typeof(URadioTextBox),
          new PropertyMetadata("ラジオプロパティ名称"));
        #endregion

        #region 第2ラジオ値
        public static readonly DependencyProperty No2RbCheckedProperty =
          DependencyProperty.Register("No2RbChecked", typeof(bool), typeof(URadioTextBox),
         new PropertyMetadata(false));

        #endregion


        #region ラジオグループ値
        // Using a DependencyProperty as the backing store for RbGrpName.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty RbGrpNameProperty =
               DependencyProperty.Register("RbGrpName", typeof(string), typeof(URadioTextBox),
               new PropertyMetadata("ラジオグループ名称"));
        #endregion

        #region エラー情報プロパティ

        /// <summary>
        /// RadioError and PropError are two independent strings with the same default, so setting
        /// one never changes the other.
        /// </summary>
        public static readonly DependencyProperty RadioErrorProperty =
            DependencyProperty.Register("RadioError", typeof(string), typeof(URadioTextBox),
            new PropertyMetadata("エラー"));
        #endregion
        #region エラー情報プロパティ
        public static readonly DependencyProperty PropErrorProperty =
            DependencyProperty.Register("PropError", typeof(string), typeof(URadioTextBox),
            new PropertyMetadata("エラー"));
        #endregion


        #region エラー色
        /// <summary>
        /// This control's error colours default to "#000000", whereas URadio, URadioMuTextBox,
        /// UMuTextBlock and Ukousa default to "#FF0000". Code that relies on the default colour
        /// therefore behaves differently here.
        /// </summary>
        public static readonly DependencyProperty ErrorColorProperty = DependencyProperty.Register("ErrorColor", typeof(string), typeof(URadioTextBox), new PropertyMetadata("#000000"));

        /// <summary>
        /// The field name ends in "2" after "Property", but the registered name is "ErrorColor2",
        /// which is the name bindings use. The colour is a string, so its consumer has to convert
        /// it.
        /// </summary>
        public static readonly DependencyProperty ErrorColorProperty2 = DependencyProperty.Register("ErrorColor2", typeof(string), typeof(URadioTextBox), new PropertyMetadata("#000000"));
        #endregion

        #region 独自プロパティ使用可否
        /// <summary>
        /// The two enable flags default to false and are independent of each other, so a new
        /// instance reads false for each until a binding or caller sets it.
        /// </summary>
        public static readonly DependencyProperty PropEnableProperty =
          DependencyProperty.Register("PropEnable", typeof(bool), typeof(URadioTextBox),
         new PropertyMetadata(false));

        #endregion

        #region ラジオボタン使用可否
        public static readonly DependencyProperty RadioEnableProperty =
          DependencyProperty.Register("RadioEnable", typeof(bool), typeof(URadioTextBox),
         new PropertyMetadata(false));

        #endregion
        #region MAXLENGTH設定
        /// <summary>
        /// This is registered as int with a default of 15. The code-behind does not check the
        /// value, so zero or negative numbers are stored as given, and their effect depends on
        /// whatever reads MaxLength.
        /// </summary>
        public static readonly DependencyProperty MaxLengthProperty =
          DependencyProperty.Register("MaxLength", typeof(int), typeof(URadioTextBox),
         new PropertyMetadata(15));
        #endregion

        #region プロパティ
        public string PropName
        {
            get { return (string)GetValue(PropNameProperty); }
            set { SetValue(PropNameProperty, value); }
        }
        /// <summary>
        /// PropVal starts with the same default string as PropName, because both registrations use
        /// the same default.
        /// </summary>
        public string PropVal
        {
            get { return (string)GetValue(PropValProperty); }
            set { SetValue(PropValProperty, value); }
        }
        public string PropValUnit
        {
            get { return (string)GetValue(PropValUnitProperty); }
            set { SetValue(PropValUnitProperty, value); }
        }

        public string No1RbName
        {
            get { return (string)GetValue(No1RbNameProperty); }
            set { SetValue(No1RbNameProperty, value); }
        }



        /// <summary>
        /// This defaults to false, so a new instance reports neither option checked.
        /// </summary>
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

        /// <summary>
        /// This flag is independent of No1RbChecked, and nothing in this class clears one when the
        /// other becomes true.
        /// </summary>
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


        public string RadioError
        {
            get { return (string)GetValue(RadioErrorProperty); }
            set { SetValue(RadioErrorProperty, value); }
        }
        public string PropError
        {
            get { return (string)GetValue(PropErrorProperty); }
            set { SetValue(PropErrorProperty, value); }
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
        public bool PropEnable
        {
            get { return (bool)GetValue(PropEnableProperty); }
            set { SetValue(PropEnableProperty, value); }
        }

        public bool RadioEnable
        {
            get { return (bool)GetValue(RadioEnableProperty); }
            set { SetValue(RadioEnableProperty, value); }
        }
        public int MaxLength
        {
            // The cast never meets null, because an unset property returns the int default.
            // SetValue refuses a value of any other type, including long.
            get { return (int)GetValue(MaxLengthProperty); }
            set { SetValue(MaxLengthProperty, value); }
        }

        #endregion
        #endregion

        public URadioTextBox()
        {
            InitializeComponent();
        }
    }
}

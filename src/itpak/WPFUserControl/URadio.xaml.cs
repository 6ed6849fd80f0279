/*
 * Code-behind for a user control built around two radio options. It exposes a caption, a label and
 * a checked flag for each option, a group name, an error text, an error colour and an enable flag
 * as dependency properties. Nothing here reacts to changes: the markup binds to these values and
 * the property system stores them. Both checked flags default to false, so a new control reports
 * no option selected until a binding or caller sets one.
 */
using System.Windows;
using System.Windows.Controls;

namespace itpak.WPFUserControl
{
    /// <summary>
    /// URadio.xaml の相互作用ロジック
    /// </summary>
    public partial class URadio : UserControl
    {
        #region 依存関係プロパティ
        #region プロパティ値
        // Using a DependencyProperty as the backing store for PropName.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty PropNameProperty =
          DependencyProperty.Register("PropName", typeof(string), typeof(URadio),
          new PropertyMetadata("プロパティ名称"));
        #endregion
        #region 第一ラジオ値
        public static readonly DependencyProperty No1RbNameProperty =
          DependencyProperty.Register("No1RbName", typeof(string), typeof(URadio),
          new PropertyMetadata("ラジオプロパティ名称"));
        #endregion
        #region 第一ラジオ値
        /// <summary>
        /// This is registered as bool with a non-null default, so the getter's cast to bool always
        /// succeeds, and an unset value reads false.
        /// </summary>
        public static readonly DependencyProperty No1RbCheckedProperty =
          DependencyProperty.Register("No1RbChecked", typeof(bool), typeof(URadio),
         new PropertyMetadata(false));

        #endregion

        #region 第二ラジオ値
        // Using a DependencyProperty as the backing store for No2RbName.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty No2RbNameProperty =
          DependencyProperty.Register("No2RbName", typeof(string), typeof(URadio),
          new PropertyMetadata("ラジオプロパティ名称"));
        #endregion

        #region 第2ラジオ値
        /// <summary>
        /// This flag is stored independently of No1RbChecked. Nothing in this class clears one flag
        /// when the other is set.
        /// </summary>
        public static readonly DependencyProperty No2RbCheckedProperty =
          DependencyProperty.Register("No2RbChecked", typeof(bool), typeof(URadio),
         new PropertyMetadata(false));

        #endregion


        #region ラジオグループ値
        // Using a DependencyProperty as the backing store for RbGrpName.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty RbGrpNameProperty =
               DependencyProperty.Register("RbGrpName", typeof(string), typeof(URadio),
               new PropertyMetadata("ラジオグループ名称"));
        #endregion
      


        #region エラー情報プロパティ
        public static readonly DependencyProperty PropErrorProperty =
            DependencyProperty.Register("PropError", typeof(string), typeof(URadio),
            new PropertyMetadata("エラー"));
        #endregion


        #region エラー色
        /// <summary>
        /// The colour travels as a string rather than a Brush, so its consumer has to convert it.
        /// Registering it as string makes SetValue reject values of other types.
        /// </summary>
        public static readonly DependencyProperty ErrorColorProperty = DependencyProperty.Register("ErrorColor", typeof(string), typeof(URadio), new PropertyMetadata("#FF0000"));
        #endregion
        #region 独自プロパティ使用可否
        /// <summary>
        /// This defaults to false, so a new instance reports PropEnable as false until a binding or
        /// caller sets it.
        /// </summary>
        public static readonly DependencyProperty PropEnableProperty =
          DependencyProperty.Register("PropEnable", typeof(bool), typeof(URadio),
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


        /// <summary>
        /// Every instance starts with the same default group name string until a binding or caller
        /// sets a different one.
        /// </summary>
        public string RbGrpName
        {
            get { return (string)GetValue(RbGrpNameProperty); }
            set { SetValue(RbGrpNameProperty, value); }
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

        public bool PropEnable
        {
            get { return (bool)GetValue(PropEnableProperty); }
            set { SetValue(PropEnableProperty, value); }
        }
        #endregion
        #endregion
        public URadio()
        {
            // The constructor sets no values, so every property starts at the default registered
            // above.
            InitializeComponent();
        }
    }
}

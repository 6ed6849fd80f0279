/*
 * Declares the bindable properties of a read-only labelled value: a label, the value text, its
 * unit, its text colour, and an error text with its background colour. Each is a WPF dependency
 * property with a pass-through wrapper, and every value is held as a string, colours included. The
 * constructor only loads the markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace itpak.WPFUserControl
{
    /// <summary>
    /// UTextBlock.xaml の相互作用ロジック
    /// </summary>
    public partial class UTextBlock : UserControl
    {
        /// <summary>
        /// //カスタムプロパティ
        /// </summary>
        public static readonly DependencyProperty PropNameProperty = DependencyProperty.Register(
            "PropName", typeof(string), typeof(UTextBlock), new PropertyMetadata("プロパティ名称"));
        public string PropName
        {
            get { return (string)GetValue(PropNameProperty); }
            set { SetValue(PropNameProperty, value); }
        }

        /// <summary>
        /// プロパティ値
        /// </summary>
        public static readonly DependencyProperty PropValProperty = DependencyProperty.Register(
            "PropVal", typeof(string), typeof(UTextBlock), new PropertyMetadata("プロパティ値"));
        /// <summary>
        /// The value is a string, not a number, so any formatting of a numeric value happens before
        /// it is assigned here.
        /// </summary>
        public string PropVal
        {
            get { return (string)GetValue(PropValProperty); }
            set { SetValue(PropValProperty, value); }
        }
        /// <summary>
        /// The unit is a separate property from the value, so the two can be bound or changed on
        /// their own.
        /// </summary>
        public static readonly DependencyProperty PropValUnitProperty = DependencyProperty.Register(
           "PropValUnit", typeof(string), typeof(UTextBlock), new PropertyMetadata("プロパティ値 単位"));
        public string PropValUnit
        {
            get { return (string)GetValue(PropValUnitProperty); }
            set { SetValue(PropValUnitProperty, value); }
        }

        /// <summary>
        /// プロパティ値文字色
        /// </summary>
        public static readonly DependencyProperty ForeColorProperty = DependencyProperty.Register(
            "ForeColor", typeof(string), typeof(UTextBlock), new PropertyMetadata("#000000"));
        /// <summary>
        /// ForeColor defaults to "#000000". Like ErrorColor, it is kept as hex text rather than as
        /// a Brush.
        /// </summary>
        public string ForeColor
        {
            get { return (string)GetValue(ForeColorProperty); }
            set { SetValue(ForeColorProperty, value); }
        }

        /// <summary>
        /// カスタムプロパティエラー
        /// </summary>
        public static readonly DependencyProperty PropErrorProperty = DependencyProperty.Register(
            "PropError", typeof(string), typeof(UTextBlock), new PropertyMetadata("エラー"));
        public string PropError
        {
            get { return (string)GetValue(PropErrorProperty); }
            set { SetValue(PropErrorProperty, value); }
        }

        /// <summary>
        /// プロパティエラー背景色
        /// </summary>
        public static readonly DependencyProperty ErrorColorProperty = DependencyProperty.Register(
            "ErrorColor", typeof(string), typeof(UTextBlock), new PropertyMetadata("#FF0000"));
        /// <summary>
        /// ErrorColor defaults to "#FF0000", and it is independent of ForeColor.
        /// </summary>
        public string ErrorColor
        {
            get { return (string)GetValue(ErrorColorProperty); }
            set { SetValue(ErrorColorProperty, value); }
        }

        public UTextBlock()
        {
            // Only loads UTextBlock.xaml; no property is changed after registration.
            InitializeComponent();
        }
    }
}

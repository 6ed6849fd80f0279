/*
 * Declares a WPF user control that exposes a label, a list of WpfItemValue items, an error message
 * and an error text color as bindable dependency properties. It holds no logic of its own beyond
 * registering these and loading its markup. Values flow in from whatever the host binds.
 */
using System.Windows;
using Reactive.Bindings;
using itpak.SetApl_Module;

namespace itpak.WPFUserControl
{
    /// <summary>
    /// UDatetCombox.xaml の相互作用ロジック
    /// </summary>
    public partial class UDatetCombox : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// プロパティ名
        /// </summary>
        public static readonly DependencyProperty PropNameProperty =
            DependencyProperty.Register("PropName", typeof(string), typeof(UDatetCombox)
                , new PropertyMetadata("プロパティ名称"));
        public string PropName
        {
            get { return (string)GetValue(PropNameProperty); }
            set { SetValue(PropNameProperty, value); }
        }


        /// <summary>
        /// ListBoxの表示内容
        /// </summary>
        public static readonly DependencyProperty ListBoxItemSourceValProperty =
            DependencyProperty.Register("ListBoxItemSource", typeof(ReactiveCollection<WpfItemValue>), typeof(UDatetCombox)
                , new PropertyMetadata(new ReactiveCollection<WpfItemValue>()));
        /// <summary>
        /// The property is registered as ListBoxItemSource, which is the name bindings must use,
        /// not the field name. Its default collection is created once and shared by every
        /// UDatetCombox that never sets it.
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
            DependencyProperty.Register("PropError", typeof(string), typeof(UDatetCombox)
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
            DependencyProperty.Register("ErrorColor", typeof(string), typeof(UDatetCombox)
                , new PropertyMetadata("#FF0000"));
        /// <summary>
        /// The color is held as a string rather than a Brush, with #FF0000 (red in RGB hex) as the
        /// default; turning it into a brush is left to the consumer.
        /// </summary>
        public string ErrorColor
        {
            get { return (string)GetValue(ErrorColorProperty); }
            set { SetValue(ErrorColorProperty, value); }
        }

        public UDatetCombox()
        {
            // Builds the content declared in UDatetCombox.xaml; the control is empty until this
            // call.
            InitializeComponent();
        }
    }
}

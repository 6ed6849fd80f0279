/*
 * Declares a WPF user control with just two dependency properties, a label and a list of
 * WpfItemValue items, for a host to bind. The constructor loads the markup, and the class adds no
 * other logic.
 */
using System.Windows;
using Reactive.Bindings;
using itpak.SetApl_Module;

namespace itpak.WPFUserControl
{
    /// <summary>
    /// UMuTextMuCombox.xaml の相互作用ロジック
    /// </summary>
    public partial class UMuTextMuCombox : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// プロパティ名
        /// </summary>
        public static readonly DependencyProperty PropNameProperty =
            DependencyProperty.Register("PropName", typeof(string), typeof(UMuTextMuCombox)
                , new PropertyMetadata("プロパティ名称"));
        public string PropName
        {
            get { return (string)GetValue(PropNameProperty); }
            set { SetValue(PropNameProperty, value); }
        }

        /// <summary>
        /// リストボックスの表示内容
        /// </summary>
        public static readonly DependencyProperty ListBoxItemSourceValProperty =
            DependencyProperty.Register("ListBoxItemSource", typeof(ReactiveCollection<WpfItemValue>), typeof(UMuTextMuCombox)
                , new PropertyMetadata(new ReactiveCollection<WpfItemValue>()));
        /// <summary>
        /// The property is registered as ListBoxItemSource, the name bindings use, and its default
        /// collection is one instance shared by every UMuTextMuCombox that leaves it unset.
        /// </summary>
        public ReactiveCollection<WpfItemValue> ListBoxItemSource
        {
            get { return (ReactiveCollection<WpfItemValue>)GetValue(ListBoxItemSourceValProperty); }
            set { SetValue(ListBoxItemSourceValProperty, value); }
        }

        public UMuTextMuCombox()
        {
            InitializeComponent();
        }
    }
}

/*
 * Declares a WPF user control that exposes four bindable dependency properties: a label, a string
 * list for a combo box, the selected position in that list, and an error message. The class has no
 * logic beyond registering these and loading its markup in the constructor. All behavior therefore
 * comes from what a host binds to these properties.
 */
using System.Windows;
using Reactive.Bindings;

namespace itpak.WPFUserControl
{
    /// <summary>
    /// UComboBoxLong.xaml の相互作用ロジック
    /// </summary>
    public partial class UComboBoxLong : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// プロパティ名
        /// </summary>
        public static readonly DependencyProperty PropNameProperty =
            DependencyProperty.Register("PropName", typeof(string), typeof(UComboBoxLong)
                , new PropertyMetadata("プロパティ名称"));
        /// <summary>
        /// XAML bindings go straight to GetValue and SetValue and bypass this wrapper, so extra
        /// code placed in any wrapper of this class would not run for them.
        /// </summary>
        public string PropName
        {
            get { return (string)GetValue(PropNameProperty); }
            set { SetValue(PropNameProperty, value); }
        }


        /// <summary>
        /// ComboBoxの表示内容
        /// </summary>
        public static readonly DependencyProperty ComboxListProperty =
            DependencyProperty.Register("ComboxList", typeof(ReactiveCollection<string>), typeof(UComboBoxLong)
                , new PropertyMetadata(new ReactiveCollection<string>()));
        /// <summary>
        /// The default ReactiveCollection is created once at registration. It is shared by every
        /// UComboBoxLong that leaves ComboxList unset, so adding to it through one instance changes
        /// what the others hold.
        /// </summary>
        public ReactiveCollection<string> ComboxList
        {
            get { return (ReactiveCollection<string>)GetValue(ComboxListProperty); }
            set { SetValue(ComboxListProperty, value); }
        }

        /// <summary>
        /// ComboxListの選択された位置、null参照エラーにならないように0で初期化
        /// </summary>
        public static readonly DependencyProperty ComboxSelectedIndexProperty =
            DependencyProperty.Register("ComboxSelectedIndex", typeof(int), typeof(UComboBoxLong)
                , new PropertyMetadata(0));
        /// <summary>
        /// An int cannot be null, so the index always has a value. 0 names the first ComboxList
        /// entry, and with an empty list there is no entry at that position.
        /// </summary>
        public int ComboxSelectedIndex
        {
            get { return (int)GetValue(ComboxSelectedIndexProperty); }
            set { SetValue(ComboxSelectedIndexProperty, value); }
        }
        
        /// <summary>
        /// エラーメッセージ
        /// </summary>
        public static readonly DependencyProperty PropErrorProperty =
            DependencyProperty.Register("PropError", typeof(string), typeof(UComboBoxLong)
                , new PropertyMetadata("エラー"));
        public string PropError
        {
            get { return (string)GetValue(PropErrorProperty); }
            set { SetValue(PropErrorProperty, value); }
        }

        public UComboBoxLong()
        {
            // Loads the elements declared in UComboBoxLong.xaml; the control has no visual content
            // before this call.
            InitializeComponent();
        }
    }
}

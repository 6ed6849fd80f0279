/*
 * Code-behind for a user control that exposes two dependency properties, a display name string and
 * a reactive collection of item values, so that its markup and any parent view can bind to them.
 * The constructor only loads the markup, and all state lives in the WPF property system.
 */
using System.Windows;
using System.Windows.Controls;

namespace itpak.WPFUserControl
{
    /// <summary>
    /// UCalibeTextCombox.xaml の相互作用ロジック
    /// </summary>
    public partial class UCalibeTextCombox : UserControl
    {
        #region 依存関係プロパティ
        #region プロパティ値
        // Using a DependencyProperty as the backing store for PropName.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty PropNameProperty =
          DependencyProperty.Register("PropName", typeof(string), typeof(UCalibeTextCombox),
          new PropertyMetadata("プロパティ名称"));
        #endregion

        #region ListBox アイテムソース
        /// <summary>
        /// The CLR wrapper below is named after the registered name "ListBoxItemSource", not after
        /// this field, and bindings resolve by that registered name.
        /// </summary>
        public static readonly DependencyProperty ListBoxItemSourceValProperty = DependencyProperty.Register("ListBoxItemSource", typeof(Reactive.Bindings.ReactiveCollection<SetApl_Module.WpfItemValue>), typeof(UCalibeTextCombox), new PropertyMetadata(new Reactive.Bindings.ReactiveCollection<SetApl_Module.WpfItemValue>()));
        #endregion


        #endregion
        #region プロパティ
        public string PropName
        {
            get { return (string)GetValue(PropNameProperty); }
            set { SetValue(PropNameProperty, value); }
        }
        public Reactive.Bindings.ReactiveCollection<SetApl_Module.WpfItemValue> ListBoxItemSource
        {
            get { return (Reactive.Bindings.ReactiveCollection<SetApl_Module.WpfItemValue>)GetValue(ListBoxItemSourceValProperty); }
            set { SetValue(ListBoxItemSourceValProperty, value); }
        }
        #endregion
        public UCalibeTextCombox()
        {
            InitializeComponent();
        }
    }
}

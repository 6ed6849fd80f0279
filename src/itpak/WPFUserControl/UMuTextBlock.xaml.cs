/*
 * Code-behind for a user control that publishes four bindable values: a name, an item collection,
 * an error text and an error colour string. Each CLR property only forwards to GetValue and
 * SetValue, so the property system holds all state, and bindings, styles and defaults apply
 * through it. The constructor gives the instance its own collection before loading the markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace itpak.WPFUserControl
{
    /// <summary>
    /// UMuTextBlock.xaml の相互作用ロジック
    /// </summary>
    public partial class UMuTextBlock : UserControl
    {
        #region 依存関係プロパティ
        // Using a DependencyProperty as the backing store for PropName.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty PropNameProperty =
          DependencyProperty.Register("PropName", typeof(string), typeof(UMuTextBlock),
          new PropertyMetadata("プロパティ名称"));

        /// <summary>
        /// The default collection is created once, but each instance gives itself its own in the
        /// constructor. The registered name is "ListBoxItemSource".
        /// </summary>
        public static readonly DependencyProperty ListBoxItemSourceValProperty = DependencyProperty.Register("ListBoxItemSource", typeof(Reactive.Bindings.ReactiveCollection<SetApl_Module.WpfItemValue>), typeof(UMuTextBlock), new PropertyMetadata(new Reactive.Bindings.ReactiveCollection<SetApl_Module.WpfItemValue>()));



        #region エラー情報プロパティ
        public static readonly DependencyProperty PropErrorProperty =
            DependencyProperty.Register("PropError", typeof(string), typeof(UMuTextBlock),
            new PropertyMetadata("エラー"));
        #endregion

        #region エラー色
        /// <summary>
        /// The colour is kept as a plain string, so whatever consumes it has to turn it into a
        /// brush. Because the type is registered as string, SetValue rejects a value of any other
        /// type.
        /// </summary>
        public static readonly DependencyProperty ErrorColorProperty = DependencyProperty.Register("ErrorColor", typeof(string), typeof(UMuTextBlock), new PropertyMetadata("#FF0000"));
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
        #endregion
        public UMuTextBlock()
        {
            // SetCurrentValue changes the effective value without making it a local value, so a
            // binding or value the parent applies later still replaces it. Doing this before
            // InitializeComponent puts the collection in place before the markup is loaded.
            SetCurrentValue(ListBoxItemSourceValProperty, new Reactive.Bindings.ReactiveCollection<SetApl_Module.WpfItemValue>());
            InitializeComponent();
        }
    }
}

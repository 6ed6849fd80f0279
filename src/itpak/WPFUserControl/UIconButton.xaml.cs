/*
 * Declares the bindable properties of an image button: an image path, a command that takes a
 * string, and a string parameter. All are WPF dependency properties with pass-through wrappers,
 * and the constructor only loads the markup.
 */
using Reactive.Bindings;
using System.Windows;
using System.Windows.Controls;

namespace itpak.WPFUserControl
{
    /// <summary>
    /// UIconButton.xaml の相互作用ロジック
    /// </summary>
    public partial class UIconButton : UserControl
    {
        /// <summary>
        /// ボタン画像
        /// </summary>
        public static readonly DependencyProperty ButtonImgProperty = DependencyProperty.Register(
            "ButtonImg", typeof(string), typeof(UIconButton), new PropertyMetadata("/Resources/AlarmError.png"));
        /// <summary>
        /// The image is given as a path string, with "/Resources/AlarmError.png" as the default.
        /// </summary>
        public string ButtonImg
        {
            get { return (string)GetValue(ButtonImgProperty); }
            set { SetValue(ButtonImgProperty, value); }
        }
        /// <summary>
        /// ボタンコマンド
        /// </summary>
        public static readonly DependencyProperty ButtonCmdExtProperty = DependencyProperty.Register(
            "ButtonCommandExt", typeof(ReactiveCommand<string>), typeof(UIconButton), new PropertyMetadata(new ReactiveCommand<string>()));
        /// <summary>
        /// The property is registered as "ButtonCommandExt". Its default
        /// ReactiveCommand&lt;string&gt; is created once, so all instances that leave it unset
        /// share that command.
        /// </summary>
        public ReactiveCommand<string> ButtonCommandExt
        {
            get => (ReactiveCommand<string>)GetValue(ButtonCmdExtProperty);
            set => SetValue(ButtonCmdExtProperty, value);
        }
        /// <summary>
        /// バインド値
        /// </summary>
        public static readonly DependencyProperty ButtonParamProperty = DependencyProperty.Register(
            "ButtonParam", typeof(string), typeof(UIconButton), new PropertyMetadata(string.Empty));
        /// <summary>
        /// The property defaults to string.Empty, and its type matches the string argument taken by
        /// ButtonCommandExt.
        /// </summary>
        public string ButtonParam
        {
            get { return (string)GetValue(ButtonParamProperty); }
            set { SetValue(ButtonParamProperty, value); }
        }

        public UIconButton()
        {
            InitializeComponent();
        }
    }
}

/*
 * Declares a WPF user control for a button that shows an icon and text. It exposes the image path,
 * icon height, colors, caption, a string-argument ReactiveCommand with its parameter, text margin,
 * alignment and opacity as dependency properties. The static registrations run once per type, and
 * the wrappers forward to GetValue and SetValue. The constructor loads the markup, and the class
 * never reads any of these values itself.
 */
using System.Windows;
using Reactive.Bindings;

namespace itpak.WPFUserControl
{
    /// <summary>
    /// UIconTextButton.xaml の相互作用ロジック
    /// </summary>
    public partial class UIconTextButton : System.Windows.Controls.UserControl
    {
        
        /// <summary>
        /// ボタン画像のファイルパス
        /// </summary>
        public static readonly DependencyProperty ButtonImgProperty =
            DependencyProperty.Register("ButtonImg", typeof(string), typeof(UIconTextButton)
                , new PropertyMetadata("/Resources/AlarmError.png"));
        /// <summary>
        /// The default is a path starting with a slash, which WPF resolves against the application
        /// root rather than the current folder.
        /// </summary>
        public string ButtonImg
        {
            get { return (string)GetValue(ButtonImgProperty); }
            set { SetValue(ButtonImgProperty, value); }
        }


        /// <summary>
        /// アイコンの高さ
        /// </summary>
        public static readonly DependencyProperty ImgHeightProperty =
            DependencyProperty.Register("ImgHeight", typeof(double), typeof(UIconTextButton)
                , new PropertyMetadata(double.NaN));
        /// <summary>
        /// double.NaN is WPF's automatic-size value. Leaving this unset gives no fixed height
        /// wherever it is applied as a Height.
        /// </summary>
        public double ImgHeight
        {
            get { return (double)GetValue(ImgHeightProperty); }
            set { SetValue(ImgHeightProperty, value); }
        }

        /// <summary>
        /// ボタンの背景色
        /// </summary>
        public static readonly DependencyProperty BtnBackColorProperty =
            DependencyProperty.Register("BtnBackColor", typeof(string), typeof(UIconTextButton)
                , new PropertyMetadata("#EFEFF3"));
        /// <summary>
        /// Colors are plain hex strings, not Brush objects, so any conversion happens where they
        /// are consumed; the same applies to BtnBorderColor.
        /// </summary>
        public string BtnBackColor
        {
            get { return (string)GetValue(BtnBackColorProperty); }
            set { SetValue(BtnBackColorProperty, value); }
        }

        /// <summary>
        /// ボタンの外枠色
        /// </summary>
        public static readonly DependencyProperty BtnBorderColorProperty =
            DependencyProperty.Register("BtnBorderColor", typeof(string), typeof(UIconTextButton)
                , new PropertyMetadata("#C8C9CA"));
        public string BtnBorderColor
        {
            get { return (string)GetValue(BtnBorderColorProperty); }
            set { SetValue(BtnBorderColorProperty, value); }
        }

        /// <summary>
        /// ボタン上に表示するテキスト
        /// </summary>
        public static readonly DependencyProperty ButtonNameProperty =
            DependencyProperty.Register("ButtonName", typeof(string), typeof(UIconTextButton)
                , new PropertyMetadata("ボタン名称"));
        public string ButtonName
        {
            get { return (string)GetValue(ButtonNameProperty); }
            set { SetValue(ButtonNameProperty, value); }
        }

        /// <summary>
        /// ボタンの機能
        /// </summary>
        public static readonly DependencyProperty ButtonCmdExtProperty =
            DependencyProperty.Register("ButtonCommandExt", typeof(ReactiveCommand<string>), typeof(UIconTextButton)
                , new PropertyMetadata(new ReactiveCommand<string>()));
        /// <summary>
        /// The command is a generic ReactiveCommand&lt;string&gt;, so executing it carries a string
        /// argument. Its default is one instance created at registration and shared by every button
        /// left unbound.
        /// </summary>
        public ReactiveCommand<string> ButtonCommandExt
        {
            get { return (ReactiveCommand<string>)GetValue(ButtonCmdExtProperty); }
            set { SetValue(ButtonCmdExtProperty, value); }
        }

        /// <summary>
        /// ButtonCommandExt　コマンドの引数　ListBoxで選択した項目を渡すときは、引数で渡す
        /// </summary>
        public static readonly DependencyProperty ButtonParamProperty =
            DependencyProperty.Register("ButtonParam", typeof(string), typeof(UIconTextButton)
                , new PropertyMetadata(string.Empty));
        /// <summary>
        /// The property's string type matches ButtonCommandExt's generic parameter, so the value
        /// can be passed as the execute argument without conversion.
        /// </summary>
        public string ButtonParam
        {
            get { return (string)GetValue(ButtonParamProperty); }
            set { SetValue(ButtonParamProperty, value); }
        }

        /// <summary>
        /// 文字列の外間隔
        /// </summary>
        public static readonly DependencyProperty TxtMargeProperty =
            DependencyProperty.Register("TxtMarge", typeof(Thickness), typeof(UIconTextButton)
                , new PropertyMetadata(new Thickness(15, 5, 0, 5)));
        /// <summary>
        /// Thickness(15, 5, 0, 5) means left 15, top 5, right 0, bottom 5. Thickness is a struct,
        /// so each instance gets its own copy of this default, unlike the shared command default
        /// above.
        /// </summary>
        public Thickness TxtMarge
        {
            get { return (Thickness)GetValue(TxtMargeProperty); }
            set { SetValue(TxtMargeProperty, value); }
        }

        /// <summary>
        /// ボタンの水平方向の配置
        /// </summary>
        public static readonly DependencyProperty BtnHAlignmentProperty =
            DependencyProperty.Register("BtnHAlignment", typeof(HorizontalAlignment), typeof(UIconTextButton)
                , new PropertyMetadata(HorizontalAlignment.Left));
        /// <summary>
        /// HorizontalAlignment is an enum value type, and the default Left needs no per-instance
        /// object.
        /// </summary>
        public HorizontalAlignment BtnHAlignment
        {
            get { return (HorizontalAlignment)GetValue(BtnHAlignmentProperty); }
            set { SetValue(BtnHAlignmentProperty, value); }
        }
        
        /// <summary>
        /// ボタンのOpacity
        /// </summary>
        public static readonly DependencyProperty BtnOpacityProperty =
            DependencyProperty.Register("BtnOpacity", typeof(double), typeof(UIconTextButton)
                , new PropertyMetadata(0.2));
        /// <summary>
        /// WPF opacity runs from 0 (fully transparent) to 1 (opaque), so the default 0.2 is mostly
        /// see-through where it is applied. No validation callback is registered, so values outside
        /// that range are stored as given.
        /// </summary>
        public double BtnOpacity
        {
            get { return (double)GetValue(BtnOpacityProperty); }
            set { SetValue(BtnOpacityProperty, value); }
        }

        public UIconTextButton()
        {
            // Builds the elements declared in UIconTextButton.xaml; until this runs, the control
            // has no visual content.
            InitializeComponent();
        }
    }
}

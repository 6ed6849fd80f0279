/*
 * Declares a WPF user control that pairs a combo box with a button. Its dependency properties
 * carry a label, the button caption and its ReactiveCommand, the combo box's string list and
 * selected position, an error message, and button font settings. The static fields register each
 * property once for the type. The CLR wrappers only forward to GetValue and SetValue, and the
 * constructor loads the markup.
 */
using System.Windows;
using Reactive.Bindings;

namespace itpak.WPFUserControl
{
    /// <summary>
    /// UComboxButton.xaml の相互作用ロジック
    /// </summary>
    public partial class UComboxButton : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// This is the label text property. Like the other string registrations here, its default
        /// is a placeholder used until a host sets or binds a value.
        /// </summary>
        public static readonly DependencyProperty PropNameProperty =
            DependencyProperty.Register("PropName", typeof(string), typeof(UComboxButton)
                , new PropertyMetadata("プロパティ名称"));
        public string PropName
        {
            get { return (string)GetValue(PropNameProperty); }
            set { SetValue(PropNameProperty, value); }
        }

        /// <summary>
        /// ボタン名
        /// </summary>
        public static readonly DependencyProperty ButtonNameProperty =
            DependencyProperty.Register("ButtonName", typeof(string), typeof(UComboxButton)
                , new PropertyMetadata("ボタン名称"));
        public string ButtonName
        {
            get { return (string)GetValue(ButtonNameProperty); }
            set { SetValue(ButtonNameProperty, value); }
        }

        /// <summary>
        /// ボタンの機能
        /// </summary>
        public static readonly DependencyProperty ButtonCmdProperty =
            DependencyProperty.Register("ButtonCommand", typeof(ReactiveCommand), typeof(UComboxButton)
                , new PropertyMetadata(new ReactiveCommand()));
        /// <summary>
        /// The field is ButtonCmdProperty, but the registered name is ButtonCommand, which matches
        /// this wrapper, and bindings resolve the registered name. The default command is one
        /// instance shared by every UComboxButton left unbound.
        /// </summary>
        public ReactiveCommand ButtonCommand
        {
            get { return (ReactiveCommand)GetValue(ButtonCmdProperty); }
            set { SetValue(ButtonCmdProperty, value); }
        }

        /// <summary>
        /// ComboBoxの表示内容
        /// </summary>
        public static readonly DependencyProperty ComboxListProperty =
            DependencyProperty.Register("ComboxList", typeof(ReactiveCollection<string>), typeof(UComboxButton)
                , new PropertyMetadata(new ReactiveCollection<string>()));
        /// <summary>
        /// The default ReactiveCollection is created once at registration and shared by all
        /// instances that never set ComboxList.
        /// </summary>
        public ReactiveCollection<string> ComboxList
        {
            get { return (ReactiveCollection<string>)GetValue(ComboxListProperty); }
            set { SetValue(ComboxListProperty, value); }
        }

        /// <summary>
        /// ComboxListの選択された位置、null参照エラーにならないように0で初期化
        /// </summary>
        public static readonly DependencyProperty ComboxSelectedIndexdProperty =
            DependencyProperty.Register("ComboxSelectedIndex", typeof(int), typeof(UComboxButton)
                , new PropertyMetadata(0));
        /// <summary>
        /// The field name ComboxSelectedIndexdProperty differs from the registered
        /// ComboxSelectedIndex. Only the registered string has to match this wrapper for bindings
        /// to reach it. The int default of 0 refers to the first list entry.
        /// </summary>
        public int ComboxSelectedIndex
        {
            get { return (int)GetValue(ComboxSelectedIndexdProperty); }
            set { SetValue(ComboxSelectedIndexdProperty, value); }
        }

        /// <summary>
        /// エラーメッセージ
        /// </summary>
        public static readonly DependencyProperty PropErrorProperty =
            DependencyProperty.Register("PropError", typeof(string), typeof(UComboxButton)
                , new PropertyMetadata("エラー"));
        public string PropError
        {
            get { return (string)GetValue(PropErrorProperty); }
            set { SetValue(PropErrorProperty, value); }
        }

        /// <summary>
        /// ボタンのフォントフォミリー
        /// </summary>
        public static readonly DependencyProperty BtnFntFamilyProperty =
            DependencyProperty.Register("BtnFntFamily", typeof(string), typeof(UComboxButton)
                , new PropertyMetadata("Segoe UI"));
        public string BtnFntFamily
        {
            get { return (string)GetValue(BtnFntFamilyProperty); }
            set { SetValue(BtnFntFamilyProperty, value); }
        }


        /// <summary>
        /// ボタンのフォントサイズ
        /// </summary>
        public static readonly DependencyProperty BtnFntSizeProperty =
            DependencyProperty.Register("BtnFntSize", typeof(string), typeof(UComboxButton)
                , new PropertyMetadata("13"));
        /// <summary>
        /// Font size is a string with the default "13". The getter's cast holds because the
        /// registered type is string, and passing a number to SetValue for this property is
        /// rejected by WPF's type check.
        /// </summary>
        public string BtnFntSize
        {
            get { return (string)GetValue(BtnFntSizeProperty); }
            set { SetValue(BtnFntSizeProperty, value); }
        }

        public UComboxButton()
        {
            // Loads the elements declared in UComboxButton.xaml; before this, the control has no
            // visual content.
            InitializeComponent();
        }
    }
}

/*
 * Holds the text, unit, combo and error state shown for one setting row in WPF and reports changes
 * through INotifyPropertyChanged. Only PropError, PropError2, IsChecked, ErrorColor and
 * ErrorColor2 raise PropertyChanged; the rest are plain auto-properties that send no notification
 * when assigned. The error texts and IsChecked notify only on a real change, while the two colours
 * notify on every assignment.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;

namespace itpak.SetApl_Module
{
    /// <summary>
    /// wpfのアイテムバリュー
    /// </summary>
    public class WpfItemValue : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields of the notifying properties; the plain properties need none.
        /// </summary>
        private string m_propError;
        private string m_propError2;
        private string m_errorColor;
        private string m_errorColor2;
        private bool m_isChecked;

        /// <summary>コンボボックスアイテム</summary>
        public List<string> ComboxList { get; set; } = new List<string>();
        /// <summary>コンボボックスアイテム２</summary>
        public List<string> ComboxList2 { get; set; } = new List<string>();
        /// <summary>コンボボックスアイテム３</summary>
        public List<string> ComboxList3 { get; set; } = new List<string>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public WpfItemValue()
        {
            // A new row starts with unit input disabled, both error labels red and the group box
            // visible.
            this.PropEnable = false;

            // Assigning through the property raises PropertyChanged, which does nothing here
            // because no handler can be attached yet.
            this.ErrorColor = "#FF0000";
            this.ErrorColor2 = "#FF0000";

            this.IsVisible = Visibility.Visible;
        }

        /// <summary>
        /// 設定名
        /// </summary>
        public string PropName { get; set; }
        /// <summary>
        /// 区切り文字
        /// </summary>
        public string PropSep { get; set; }
        /// <summary>
        /// 区切り文字２
        /// </summary>
        public string PropSep2 { get; set; }
        /// <summary>
        /// 設定値
        /// </summary>
        public string PropVal { get; set; }
        /// <summary>
        /// 単位入力可能
        /// </summary>
        public bool PropEnable { get; set; }
        /// <summary>
        /// 単位
        /// </summary>
        public string PropValUnit { get; set; }
        /// <summary>
        /// 設定値コメント
        /// </summary>
        public string PropValComment { get; set; }

        /// <summary>
        /// 設定値２
        /// </summary>
        public string PropVal2 { get; set; }
        /// <summary>
        /// 単位入力可能
        /// </summary>
        public bool PropEnable2 { get; set; }
        /// <summary>
        /// 単位
        /// </summary>
        public string PropValUnit2 { get; set; }
        /// <summary>
        /// コンボボックス1選択位置
        /// </summary>
        public int ComboxSelected { get; set; }
        /// <summary>
        /// コンボボックス2選択位置
        /// </summary>
        public int ComboxSelected2 { get; set; }
        /// <summary>
        /// コンボボックス3選択位置
        /// </summary>
        public int ComboxSelected3 { get; set; }

        /// <summary>
        /// グループBOXのVisibility状態
        /// </summary>
        public Visibility IsVisible { get; set; }

        /// <summary>
        /// エラーメッセージ
        /// </summary>
        public string PropError
        {
            get
            {
                return this.m_propError;
            }
            set
            {
                // String == compares content, so assigning equal text raises no event, and
                // assigning null over null counts as no change either.
                if (value == this.m_propError)
                {
                    return;
                }
                this.m_propError = value;
                this.RaisePropertyChanged("PropError");
            }
        }

        /// <summary>
        /// エラーメッセージ２
        /// </summary>
        public string PropError2
        {
            get
            {
                return this.m_propError2;
            }
            set
            {
                if (value == this.m_propError2)
                {
                    return;
                }
                this.m_propError2 = value;
                this.RaisePropertyChanged("PropError2");
            }
        }

        /// <summary>
        /// ErrorLbelの色
        /// </summary>
        public string ErrorColor
        {
            get
            {
                return this.m_errorColor;
            }
            set
            {
                // There is no equality test, so every assignment notifies, even with the same
                // colour.
                this.m_errorColor = value;
                this.RaisePropertyChanged("ErrorColor");
            }
        }

        /// <summary>
        /// ErrorLbelの色２
        /// </summary>
        public string ErrorColor2
        {
            get
            {
                return this.m_errorColor2;
            }
            set
            {
                this.m_errorColor2 = value;
                this.RaisePropertyChanged("ErrorColor2");
            }
        }

        /// <summary>
        /// チェック済み
        /// </summary>
        public bool IsChecked
        {
            get
            {
                return this.m_isChecked;
            }
            set
            {
                // An unchanged value raises no event.
                if (value == this.m_isChecked)
                {
                    return;
                }
                this.m_isChecked = value;
                this.RaisePropertyChanged("IsChecked");
            }
        }

        /// <summary>
        /// プロパティイベント用のPropertyChangedEventHandler型のイベント
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// PropertyChangedイベントを発生する
        /// </summary>
        /// <param name="propertyName">プロパティ名</param>
        private void RaisePropertyChanged(string propertyName)
        {
            // Skips raising when no handler is attached.
            if (this.PropertyChanged != null)
            {
                // The property name is passed as a string, so it must match the property exactly
                // for bindings to update.
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

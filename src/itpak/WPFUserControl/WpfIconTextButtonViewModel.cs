/*
 * Holds every bindable setting of the icon-and-text button: enabled state, label, image path,
 * background color, icon height and alignment, opacity, margins, focus flag and font size. Each
 * property setter stores the value and raises PropertyChanged unconditionally, so assigning an
 * equal value still notifies bindings. The key name is a plain field and raises no notification.
 * OnPropertyChanged is protected so derived view models can raise it for their own properties.
 */
using System.ComponentModel;

namespace itpak.WPFUserControl
{
    public class WpfIconTextButtonViewModel : INotifyPropertyChanged
    {
        private bool m_isEnable;
        private string m_buttonName;
        private string m_buttonImg;
        private string m_btnBackColor;
        private double m_imgHeight;
        /// <summary>
        /// Alignment is kept as text such as "Center" or "Left", as the control sets it.
        /// </summary>
        private string m_btnHAlignment;
        private double m_btnOpacity;
        private System.Windows.Thickness m_btnMarge;            //ボタンのマージン・文字ボタンのスペース
        private System.Windows.Thickness m_txtMarge;            //文字ボタンのパディング
        /// <summary>
        /// Toggled by WpfIconTextButton.SetFocus, which relies on each assignment here raising a
        /// notification.
        /// </summary>
        private bool m_isButtonFocused;
        /// <summary>
        /// Held as a double, although the control's setter takes an int.
        /// </summary>
        private double m_buttonFntSize;                         //文字ボタンのフォントサイズを調整する用

        public bool IsEnable
        {
            get { return m_isEnable; }
            set { m_isEnable = value; OnPropertyChanged("IsEnable"); }
        }
        public string ButtonName
        {
            get { return m_buttonName; }
            set { m_buttonName = value; OnPropertyChanged("ButtonName"); }
        }
        public string ButtonImg
        {
            get { return m_buttonImg; }
            set { m_buttonImg = value; OnPropertyChanged("ButtonImg"); }
        }
        public string BtnBackColor
        {
            get { return m_btnBackColor; }
            set { m_btnBackColor = value; OnPropertyChanged("BtnBackColor"); }
        }
        public double ImgHeight
        {
            get { return m_imgHeight; }
            set { m_imgHeight = value; OnPropertyChanged("ImgHeight"); }
        }
        public string BtnHAlignment
        {
            get { return m_btnHAlignment; }
            set { m_btnHAlignment = value; OnPropertyChanged("BtnHAlignment"); }
        }
        public double BtnOpacity
        {
            get { return m_btnOpacity; }
            set { m_btnOpacity = value; OnPropertyChanged("BtnOpacity"); }
        }
        public System.Windows.Thickness BtnMarge
        {
            get { return m_btnMarge; }
            set { m_btnMarge = value; OnPropertyChanged("BtnMarge"); }
        }
        public System.Windows.Thickness TxtMarge
        {
            get { return m_txtMarge; }
            set { m_txtMarge = value; OnPropertyChanged("TxtMarge"); }
        }
        public bool IsButtonFocused
        {
            get { return m_isButtonFocused; }
            set { m_isButtonFocused = value; OnPropertyChanged("IsButtonFocused"); }
        }
        public double ButtonFntSize
        {
            get { return m_buttonFntSize; }
            set { m_buttonFntSize = value; OnPropertyChanged("ButtonFntSize"); }
        }

        /// <summary>
        /// Plain field with no change notification; the control reads and writes it directly
        /// through SetKeyName and GetKeyName.
        /// </summary>
        public string KeyName;  //透過等で使う文献ID

        #region INotifyPropertyChanged メンバ

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            // Nothing is raised when no handler is attached, for example before the view model
            // becomes a DataContext.
            if (PropertyChanged != null)
            {
                PropertyChanged(this,
                                new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}

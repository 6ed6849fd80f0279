/*
 * Holds the enabled state, label, background and text colors, and base height for the OK/Cancel
 * button, and serves as the base of the curve button's view model. Every property setter raises
 * PropertyChanged even for an unchanged value. OnPropertyChanged is protected so derived view
 * models can notify their own properties.
 */
using System.ComponentModel;

namespace itpak.WPFUserControl
{
    public class WpfOkCancelButtonViewModel : INotifyPropertyChanged
    {
        private bool m_isEnable;
        private string m_buttonName;
        private string m_btnBackColor;
        private string m_btnForeColor;
        private double m_btnHeightBase;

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
        public string BtnBackColor
        {
            get { return m_btnBackColor; }
            set { m_btnBackColor = value; OnPropertyChanged("BtnBackColor"); }
        }
        public string BtnForeColor
        {
            get { return m_btnForeColor; }
            set { m_btnForeColor = value; OnPropertyChanged("BtnForeColor"); }
        }
        //Base版の高さ
        public double BtnHeightBase
        {
            get { return m_btnHeightBase; }
            set { m_btnHeightBase = value; OnPropertyChanged("BtnHeightBase"); }
        }

        /// <summary>
        /// Plain field without notification; both the OK/Cancel and curve buttons read and write it
        /// directly.
        /// </summary>
        public string KeyName;  //透過等で使う文献ID

        #region INotifyPropertyChanged メンバ

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            // Nothing is raised when no handlers are attached.
            if (PropertyChanged != null)
            {
                PropertyChanged(this,
                                new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}

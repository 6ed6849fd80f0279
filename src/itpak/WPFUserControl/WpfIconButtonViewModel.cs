/*
 * Holds the enabled state, image path and background color for the icon button, raising
 * PropertyChanged on each assignment even when the value is unchanged.
 */
using System.ComponentModel;

namespace itpak.WPFUserControl
{
    public class WpfIconButtonViewModel : INotifyPropertyChanged
    {
        private bool m_isEnable;
        private string m_buttonImg;
        private string m_btnBackColor;

        public bool IsEnable
        {
            get { return m_isEnable; }
            set { m_isEnable = value; OnPropertyChanged("IsEnable"); }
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

        #region INotifyPropertyChanged メンバ

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Private, so a derived class cannot raise notifications through it; the null check skips
        /// raising when no binding has subscribed.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}

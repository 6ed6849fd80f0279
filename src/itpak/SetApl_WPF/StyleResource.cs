/*
 * Shares one StyleResourceBase through the static StyleResource.Style, so bindings can read a
 * common font family and size. Each setter stores the value and then raises PropertyChanged with
 * that property's name, which lets bound views pick up the change.
 */
using System.ComponentModel;

namespace itpak.SetApl_WPF
{
    /// <summary>
    /// Style変更通知クラス
    /// </summary>
    public class StyleResource
    {
        /// <summary>
        /// Created once when the type is first used; every reader of Style gets this same instance.
        /// </summary>
        private static readonly StyleResourceBase m_styleBase = new StyleResourceBase();

        public static StyleResourceBase Style
        {
            get
            {
                return m_styleBase;
            }
        }
    }

    public class StyleResourceBase : INotifyPropertyChanged
    {
        public string ViewFontFamily
        {
            get
            {
                return m_vFontFamily;
            }
            set
            {
                // The notification is raised even when the new value equals the old one.
                m_vFontFamily = value;
                ChangeProp("ViewFontFamily");
            }
        }

        public string ViewFontSize
        {
            get
            {
                return m_vFontSize;
            }
            set
            {
                m_vFontSize = value;
                ChangeProp("ViewFontSize");
            }
        }

        public void ChangeProp(string propName)
        {
            this.OnPropertyChanged(propName);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            // Invoking through ?. skips the call when no handler is attached.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Both values start as empty strings, not null.
        /// </summary>
        private string m_vFontFamily = string.Empty;
        private string m_vFontSize = string.Empty;
    }
}

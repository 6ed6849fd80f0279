/*
 * Adds a second notifying label, ButtonName2, on top of the icon-and-text button view model,
 * reusing its protected OnPropertyChanged so bindings refresh when the label changes.
 */
namespace itpak.WPFUserControl
{
    ///<summary>
    /// WPF FrmGuidance Button Class
    /// </summary>
    public class WpfFrmGuidanceBtnViewModel : WpfIconTextButtonViewModel
    {
        private string m_buttonName2;
        public string ButtonName2
        {
            get { return m_buttonName2; }
            set
            {
                m_buttonName2 = value;
                OnPropertyChanged("ButtonName2");
            }
        }

        public WpfFrmGuidanceBtnViewModel()
        {

        }
    }
}

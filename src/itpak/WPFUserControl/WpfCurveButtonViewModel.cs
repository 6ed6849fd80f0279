/*
 * Extends the OK/Cancel button view model with an opacity and a height, each raising
 * PropertyChanged through the base class's protected helper so bindings refresh on every
 * assignment.
 */
namespace itpak.WPFUserControl
{
    public class WpfCurveButtonViewModel : WpfOkCancelButtonViewModel
    {
        private double m_btnOpacity;
        private double m_btnHeight;

        public double BtnOpacity
        {
            get { return m_btnOpacity; }
            set { m_btnOpacity = value; OnPropertyChanged("BtnOpacity"); }
        }

        public double BtnHeight
        {
            get { return m_btnHeight; }
            set { m_btnHeight = value; OnPropertyChanged("BtnHeight"); }
        }
    }
}

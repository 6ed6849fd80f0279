/*
 * Implements change notification with no properties; its private helper invokes PropertyChanged
 * only when a handler is attached.
 */
using System.ComponentModel;

namespace itpak.WPFUserControl
{
    public class WpfMivorioLogoViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}

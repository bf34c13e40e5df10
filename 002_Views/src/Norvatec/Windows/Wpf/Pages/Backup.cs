/*
 * Raises PropertyChanged with the given property name so bound views refresh; it does nothing
 * while no handler is subscribed.
 */
using System.ComponentModel;

namespace Norvatec.Windows.Wpf.Pages
{
    public class Backup : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler? PropertyChanged;

        public void OnPropertyChanged(string prop)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
            }
        }
    }
}

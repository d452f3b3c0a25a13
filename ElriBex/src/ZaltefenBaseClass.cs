/*
 * Gives derived types INotifyPropertyChanged support. Subclasses call NotifyPropertyChanged with a
 * property name to raise PropertyChanged.
 */
using System.ComponentModel;

namespace ElriBex
{
    public class ZaltefenBaseClass : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public ZaltefenBaseClass()
        {
        }

        protected void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}

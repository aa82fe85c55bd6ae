using System.Collections.Generic;
using System.ComponentModel;

namespace BelvaTra.UILibrary.Helper
{
    /// <summary>
    /// Base of the view models: Set stores a new value and raises PropertyChanged for it.
    /// </summary>
    public class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected bool Set<T>(string propertyName, ref T field, T value)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            return true;
        }
    }
}

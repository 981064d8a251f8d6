using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace pelledor.mobile.ViewModels
{
    /// <summary>
    /// Base of every view model: raises PropertyChanged when a property set through SetValue
    /// actually changes.
    /// </summary>
    public class BaseViewModel : INotifyPropertyChanged
    {
        private string _title;

        public event PropertyChangedEventHandler PropertyChanged;

        public virtual string Title
        {
            get => _title;
            set => SetValue(ref _title, value);
        }

        /// <summary>
        /// Assigning an equal value leaves the field as it is and raises nothing.
        /// </summary>
        protected void SetValue<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return;
            }

            field = value;
            OnPropertyChanged(propertyName);
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}

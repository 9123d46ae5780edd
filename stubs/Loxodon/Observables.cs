// Stand-in for Loxodon Framework (Loxodon.Framework.Observables / .ViewModels): observable objects and the view model base.
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Loxodon.Framework.Observables
{
    public abstract class ObservableObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void RaisePropertyChanged(string propertyName = null)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>Assigns and raises PropertyChanged only when the value differs.</summary>
        protected virtual bool Set<T>(ref T field, T newValue, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, newValue)) return false;
            field = newValue;
            RaisePropertyChanged(propertyName);
            return true;
        }
    }
}

namespace Loxodon.Framework.ViewModels
{
    public abstract class ViewModelBase : Loxodon.Framework.Observables.ObservableObject, System.IDisposable
    {
        public virtual void Dispose() { }
    }
}

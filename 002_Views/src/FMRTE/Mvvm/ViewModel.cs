using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Fmrte.Mvvm.ViewModels;

/// <summary>
/// The base of the editor's view models: a property set through RaiseAndSetIfChanged tells its
/// bindings when its value changes.
/// </summary>
public abstract class ViewModel : INotifyPropertyChanged
{
    public event PropertyChangedEventHandler PropertyChanged;

    protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    protected T RaiseAndSetIfChanged<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
    {
        if (!EqualityComparer<T>.Default.Equals(field, value))
        {
            field = value;
            RaisePropertyChanged(propertyName);
        }
        return value;
    }
}

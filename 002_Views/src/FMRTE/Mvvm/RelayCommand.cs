using System;
using System.Windows.Input;

namespace Fmrte.Mvvm;

/// <summary>
/// A command that runs one action, with or without its parameter; it can run while its flag is
/// set.
/// </summary>
internal sealed class RelayCommand : ICommand
{
    private readonly Action<object> execute;
    private readonly bool canExecute;

    public RelayCommand(Action execute, bool canExecute)
        : this(parameter => execute(), canExecute)
    {
    }

    public RelayCommand(Action<object> execute, bool canExecute)
    {
        this.execute = execute;
        this.canExecute = canExecute;
    }

    public event EventHandler CanExecuteChanged
    {
        add { CommandManager.RequerySuggested += value; }
        remove { CommandManager.RequerySuggested -= value; }
    }

    public bool CanExecute(object parameter) => canExecute;

    public void Execute(object parameter) => execute(parameter);
}

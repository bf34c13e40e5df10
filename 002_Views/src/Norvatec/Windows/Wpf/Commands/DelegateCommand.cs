using System;
using System.Windows.Input;

namespace Norvatec.Windows.Wpf.Commands;

/// <summary>
/// A command that runs one action and can always run.
/// </summary>
public sealed class DelegateCommand : ICommand
{
    private readonly Action execute;

    public DelegateCommand(Action execute)
    {
        this.execute = execute;
    }

    public event EventHandler CanExecuteChanged
    {
        add { CommandManager.RequerySuggested += value; }
        remove { CommandManager.RequerySuggested -= value; }
    }

    public bool CanExecute(object parameter) => true;

    public void Execute(object parameter) => execute();
}

/*
 * An ICommand that runs either a parameterised or a parameterless action, with executability fixed
 * at construction.
 */
using System;
using System.Windows.Input;

namespace Norvatec.Windows.Wpf.Pages
{
    public class CommandHandler : ICommand
    {
        private Action<object>? _action;
        private Action? _action2;
        private bool _canExecute;

        public CommandHandler(Action<object> action, bool canExecute)
        {
            _action = action;
            _canExecute = canExecute;
        }

        public CommandHandler(Action action, bool canExecute)
        {
            _action2 = action;
            _canExecute = canExecute;
        }

        public bool CanExecute(object? parameter)
        {
            return _canExecute;
        }
        /// <summary>
        /// Nothing in this class raises it, so bound controls keep the construction-time CanExecute
        /// value.
        /// </summary>
        public event EventHandler? CanExecuteChanged;

        public void Execute(object? parameter)
        {
            // A null parameter is passed to the action as null.
            if (_action is not null)
                _action(parameter!);

            if (_action2 is not null)
                _action2();
        }
    }
}

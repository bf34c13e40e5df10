#nullable enable

using System;
using System.Windows.Input;

namespace Norvatec.Windows.Wpf.Pages
{
    // We will eventually remove this as we will be using our own mechanism, but this is provided for ease of migration
    // We also add a flag so we can just ignore it in code and leave it in for compatibility
    [Obsolete("Remove this Command Handler and use the one from our MVVM framework")]
    public class DeprecatedCommandHandler : ICommand
    {
        private bool _canExecute;
        private Action<object?>? execute;
        private Action? noArgAction;

        /// <summary>
        /// Each constructor fills exactly one of the two callbacks, so Execute runs only the one
        /// supplied and ignores the other.
        /// </summary>
        public DeprecatedCommandHandler(Action<object?> action, bool canExecute)
        {
            execute = action;
            _canExecute = canExecute;
        }

        public DeprecatedCommandHandler(Action action, bool canExecute)
        {
            noArgAction = action;
            _canExecute = canExecute;
        }


        /// <summary>
        /// The result is fixed at construction and ignores the parameter; CanExecuteChanged is
        /// never raised here, so bound controls never re-query it.
        /// </summary>
        public bool CanExecute(object? parameter)
        {
            return _canExecute;
        }

        public event EventHandler? CanExecuteChanged;

        /// <summary>
        /// The parameter only reaches the Action&lt;object?&gt; callback; the no-argument callback
        /// drops it.
        /// </summary>
        public void Execute(object? parameter)
        {
            if (execute != null)
                execute?.Invoke(parameter);

            if (noArgAction != null)
                noArgAction();
        }
    }
}

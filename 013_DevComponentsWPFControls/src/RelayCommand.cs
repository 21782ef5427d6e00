using System;
using System.Windows.Input;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Command that relays its Execute and CanExecute to the delegates it is given.
    /// </summary>
    public class RelayCommand : ICommand
    {
        private readonly Action<object> _Execute;
        private readonly Predicate<object> _CanExecute;
        private readonly object _Parameter;

        /// <summary>
        /// The parameter, when not null, is used whenever the command source passes none.
        /// </summary>
        public RelayCommand(Action<object> execute, Predicate<object> canExecute = null, object parameter = null)
        {
            _Execute = execute;
            _CanExecute = canExecute;
            _Parameter = parameter;
        }

        /// <summary>
        /// Availability is re-queried whenever WPF raises RequerySuggested.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return _CanExecute == null || _CanExecute(parameter ?? _Parameter);
        }

        public void Execute(object parameter)
        {
            _Execute(parameter ?? _Parameter);
        }
    }
}

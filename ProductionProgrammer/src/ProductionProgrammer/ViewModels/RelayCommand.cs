using System;
using System.Windows.Input;

namespace ProductionProgrammer.ViewModels
{
    /// <summary>
    /// A command that runs an action, enabled while the optional condition holds. The views ask
    /// again whenever CommandManager.InvalidateRequerySuggested is called.
    /// </summary>
    public class RelayCommand : ICommand
    {
        private readonly Action _execute;
        private readonly Func<bool> _canExecute;

        public RelayCommand(Action execute, Func<bool> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter) => _canExecute == null || _canExecute();

        public void Execute(object parameter) => _execute();
    }

    /// <summary>
    /// A command that hands its parameter on to the action, e.g. the item a drop-down button holds.
    /// </summary>
    public class RelayCommand<T> : ICommand
    {
        private readonly Action<T> _execute;

        public RelayCommand(Action<T> execute)
        {
            _execute = execute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter) => true;

        public void Execute(object parameter) => _execute((T)parameter);
    }

    /// <summary>
    /// A command that hands its parameter on as it is, e.g. the path of a script file.
    /// </summary>
    public class RelayStringCommand : RelayCommand<object>
    {
        public RelayStringCommand(Action<object> execute) : base(execute) { }
    }
}

/*
 * Adapts a delegate to ICommand: Execute hands its parameter straight to the action, CanExecute
 * always returns true, and CanExecuteChanged is never raised here.
 */
using System;
using System.Windows.Input;

namespace CopyRecordSettingsAreaNew
{
    public class DelegateCommand : ICommand
    {
        private Action<object> executeAction;
        public DelegateCommand(Action<object> executeAction)
        {
            this.executeAction = executeAction;
        }
        public bool CanExecute(object parameter)
        {
            return true;
        }
        public void Execute(object parameter)
        {
            this.executeAction(parameter);
        }

        public event EventHandler CanExecuteChanged;
    }
}

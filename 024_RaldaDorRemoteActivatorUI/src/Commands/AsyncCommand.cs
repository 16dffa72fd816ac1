/*
 * Exposes a task-returning delegate to WPF as a command. Each Execute starts a new task and wraps
 * it in NotifyTaskCompletion, then publishes it through Execution so bindings can follow the run's
 * state. CanExecute stays false until that task completes. The command manager is asked to requery
 * before and after the await, so buttons grey out and re-enable on their own.
 */
namespace RaldaDor.RemoteActivatorUI.Commands
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;
    using System.Windows.Input;

    /// <summary>
    /// Runs an asynchronous command; it can execute again only when the last run has completed.
    /// </summary>
    public class AsyncCommand<TResult> : ICommand, INotifyPropertyChanged
    {
        private readonly Func<Task<TResult>> _command;
        private NotifyTaskCompletion<TResult> _execution;

        public AsyncCommand(Func<Task<TResult>> command)
        {
            _command = command;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Subscribers are handed to CommandManager.RequerySuggested, so they hear about changes
        /// through the InvalidateRequerySuggested calls in Execute.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public NotifyTaskCompletion<TResult> Execution
        {
            get { return _execution; }
            private set
            {
                _execution = value;
                OnPropertyChanged();
            }
        }

        public bool CanExecute(object parameter)
        {
            // A null Execution means the command has never run.
            return Execution == null || Execution.IsCompleted;
        }

        /// <summary>
        /// The parameter is ignored; every call runs the same delegate.
        /// </summary>
        public async void Execute(object parameter)
        {
            Execution = new NotifyTaskCompletion<TResult>(_command());
            // Runs after Execution is replaced, so the requery sees the new, unfinished task and
            // disables the command.
            CommandManager.InvalidateRequerySuggested();
            await Execution.TaskCompletion;
            // TaskCompletion finishes only after the task has completed, so this requery enables
            // the command again.
            CommandManager.InvalidateRequerySuggested();
        }

        /// <summary>
        /// Replaces a faulted run by a completed one, so IsFaulted turns false.
        /// </summary>
        public void ResetError()
        {
            if (Execution != null && Execution.IsFaulted)
            {
                Execution = new NotifyTaskCompletion<TResult>(Task.FromResult(default(TResult)));
            }
        }

        /// <summary>
        /// CallerMemberName fills in "Execution" when this is called from that setter.
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}

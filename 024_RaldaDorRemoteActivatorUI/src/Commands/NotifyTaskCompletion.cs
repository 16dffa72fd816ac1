/*
 * Wraps a task so WPF bindings can read its state (completion, fault, result) as properties. For a
 * task still running, TaskCompletion is a watcher task. That watcher waits for the task without
 * passing its exception on, then raises PropertyChanged for whichever properties changed.
 * AsyncCommand awaits TaskCompletion to learn when a run has ended.
 */
namespace RaldaDor.RemoteActivatorUI.Commands
{
    using System.ComponentModel;
    using System.Threading.Tasks;

    /// <summary>
    /// Watches a task and raises PropertyChanged for its state when it completes.
    /// </summary>
    public class NotifyTaskCompletion<TResult> : INotifyPropertyChanged
    {
        public NotifyTaskCompletion(Task<TResult> task)
        {
            Task = task;
            // An already completed task needs no watcher: its properties are final from the first
            // read, so no notifications are raised.
            TaskCompletion = task.IsCompleted ? task : WatchTaskAsync(task);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public Task<TResult> Task { get; }
        public Task TaskCompletion { get; }
        /// <summary>
        /// Returns default for a faulted or cancelled task, so reading Result never throws that
        /// task's exception.
        /// </summary>
        public TResult Result => Task.Status == TaskStatus.RanToCompletion ? Task.Result : default(TResult);
        public bool IsCompleted => Task.IsCompleted;
        public bool IsSuccessfullyCompleted => Task.Status == TaskStatus.RanToCompletion;
        public bool IsFaulted => Task.IsFaulted;

        private async Task WatchTaskAsync(Task task)
        {
            // The empty catch keeps TaskCompletion from faulting; callers learn of the failure
            // through IsFaulted instead.
            try
            {
                await task;
            }
            catch
            {
            }
            // The handler is read after the await, so only listeners present at completion are
            // told; with none, nothing is raised.
            var handler = PropertyChanged;
            if (handler == null)
            {
                return;
            }
            handler(this, new PropertyChangedEventArgs(nameof(IsCompleted)));
            // A cancelled task raises only IsCompleted.
            if (task.IsFaulted)
            {
                handler(this, new PropertyChangedEventArgs(nameof(IsFaulted)));
            }
            else if (!task.IsCanceled)
            {
                handler(this, new PropertyChangedEventArgs(nameof(IsSuccessfullyCompleted)));
                handler(this, new PropertyChangedEventArgs(nameof(Result)));
            }
        }
    }
}

using System;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using Welletec.Polynom.Wrapper.FullMdm.Enums;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// Running the operation: Start runs Execute on a worker thread; Wait blocks until it ends.
    /// An exception of Execute is kept and reported by the state, and RethrowException throws it
    /// again on the caller's thread.
    /// </summary>
    public abstract partial class AsyncOperation<T>
    {
        private Task _task;
        private Exception _exception;

        /// <summary>
        /// Raised once Execute has ended, whether it succeeded, failed or was aborted.
        /// </summary>
        public event EventHandler Finish;

        /// <summary>
        /// Exception when Execute threw, Failed when the operation was aborted, otherwise the
        /// default value.
        /// </summary>
        public AsyncOperationState OperationState { get; private set; }

        public bool IsRunning => _task != null && !_task.IsCompleted;

        public bool IsDone => _task != null && _task.IsCompleted;

        public void Start()
        {
            if (_task != null)
                throw new InvalidOperationException();

            _task = Task.Run(Run);
        }

        public void Wait()
        {
            _task?.Wait();
        }

        public void RethrowException()
        {
            if (_exception != null)
                ExceptionDispatchInfo.Capture(_exception).Throw();
        }

        private void Run()
        {
            try
            {
                Execute();
                if (Aborted)
                    OperationState = AsyncOperationState.Failed;
            }
            catch (Exception exception)
            {
                _exception = exception;
                OperationState = AsyncOperationState.Exception;
            }
            finally
            {
                Finish?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}

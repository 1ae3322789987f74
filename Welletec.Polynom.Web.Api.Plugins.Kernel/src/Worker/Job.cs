/*
 * Base class for background jobs. `Run` wraps the subclass's `JobAction` with a busy flag and
 * progress reports sent through `Progress<ProgressInfo>`. Handlers run on the
 * `SynchronizationContext` captured when the job was constructed. A run reports Begin first. It
 * then reports Complete at 100 on success, Cancel when the run token was cancelled, or Exception
 * with the message for any other error. Subclasses implement `JobAction` and `Dispose`. They may
 * call `OnReportInProcess` and `CheckCancel` during the action.
 */
namespace Welletec.Polynom.Web.Api.Plugins.Kernel.Worker
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using Welletec.Polynom.Web.Api.Plugins.Contracts.BackgroundTask;
    using Contracts.Interfaces;

    public abstract class Job : Progress<ProgressInfo>, IJob
    {
        /// <summary>
        /// Holds 0 or 1 so it can be read and written with `Interlocked`.
        /// </summary>
        private int _isBusy;

        private readonly object _locker = new();

        protected Job() { }

        /// <summary>
        /// The cleanup runs before the throw. The exception then reaches `Run`'s cancellation
        /// catch, and the run ends as Aborted.
        /// </summary>
        protected void CheckCancel(CancellationToken token, Action cleanAction)
        {
            if (token.IsCancellationRequested)
            {
                cleanAction?.Invoke();
                token.ThrowIfCancellationRequested();
            }
        }

        protected abstract void JobAction(CancellationToken token);

        /// <summary>
        /// `CompareExchange` with 0 and 0 never changes the value; it only reads it atomically.
        /// </summary>
        public bool IsBusy => Interlocked.CompareExchange(ref _isBusy, 0, 0) == 1;

        protected void SetBusy(bool value) { Interlocked.Exchange(ref _isBusy, value ? 1 : 0); }

        /// <summary>
        /// Throws if the job is already busy; otherwise returns Success, Aborted or Failure and never
        /// rethrows job exceptions.
        /// </summary>
        public JobState Run(CancellationToken token)
        {

            if (IsBusy)
            {
                throw new InvalidOperationException("Job is already running");
            }

            try
            {
                // Set inside the try so the finally block clears the flag on every exit path.
                SetBusy(true);

                OnReportBegin();

                JobAction(token);

                OnReportComplete();

                return JobState.Success;
            }
            catch (OperationCanceledException) when (token.IsCancellationRequested)
            {
                OnReportCancel();

                return JobState.Aborted;
            }
            catch (Exception ex)
            {
                OnReportException(ex.Message);

                return JobState.Failure;
            }
            finally
            {
                SetBusy(false);
            }
        }

        public Task<JobState> RunAsync(CancellationToken token)
        {
            // Passing the token to `Task.Run` means a token cancelled before start yields a
            // cancelled task that never calls `Run`. Awaiting it throws instead of returning
            // Aborted.
            return Task.Run(() => Run(token), token);
        }

        #region Progress Report

        private void OnReportBegin()
        {
            lock (_locker)
            {
                var report = new ProgressInfo
                {
                    Progress = 0,
                    Step = ProgressStep.Begin
                };

                OnReport(report);
            }
        }

        /// <summary>
        /// The value is reported as given, with no clamping to 0–100.
        /// </summary>
        protected void OnReportInProcess(int progress)
        {
            lock (_locker)
            {
                var report = new ProgressInfo
                {
                    Progress = progress,
                    Step = ProgressStep.InProcess
                };

                OnReport(report);
            }
        }

        private void OnReportComplete()
        {
            lock (_locker)
            {
                var report = new ProgressInfo
                {
                    Progress = 100,
                    Step = ProgressStep.Complete
                };

                OnReport(report);
            }
        }

        /// <summary>
        /// Progress is left at its default, so the last percentage is not carried into the Cancel
        /// report.
        /// </summary>
        private void OnReportCancel()
        {
            lock (_locker)
            {
                var report = new ProgressInfo
                {
                    Step = ProgressStep.Cancel,
                };

                OnReport(report);
            }
        }

        private void OnReportException(string message)
        {
            lock (_locker)
            {
                var report = new ProgressInfo
                {
                    Step = ProgressStep.Exception,
                    Message = message
                };

                OnReport(report);
            }
        }

        #endregion

        public string BackgroundTaskName { get; set; }

        public BackgroundTaskStatus BackgroundTaskStatus { get; set; }

        /// <summary>
        /// Forwards the interface event to `Progress&lt;T&gt;.ProgressChanged`, so `IJob`
        /// subscribers get the same reports.
        /// </summary>
        event EventHandler<ProgressInfo> IJob.ProgressChanged
        {
            add { ProgressChanged += value; }
            remove { ProgressChanged -= value; }
        }

        /// <summary>
        /// `BackgroundTask.Dispose` calls this after disposing its own cancellation source.
        /// </summary>
        public abstract void Dispose();
    }
}

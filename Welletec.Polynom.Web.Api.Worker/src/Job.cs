/*
 * Base class for background work. Run rejects a second start while the busy flag is set, marks the
 * job busy and reports Begin at 0. It then runs the subclass's JobAction and reports Done at 100.
 * A cancellation on the given token becomes Cancel and any other exception becomes Error. The busy
 * flag is cleared on every exit. Reports go through Progress<ProgressInfo>.OnReport, which raises
 * ProgressChanged, and subclasses can add reports with OnReportInProcess and stop early with
 * CheckCancel.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Api.Data.BackgroundTask;

namespace Welletec.Polynom.Web.Api.Worker;

public abstract class Job : Progress<ProgressInfo>, IJob
{
    /// <summary>
    /// 1 while Run is executing and 0 otherwise; it is an int so Interlocked can read and write it
    /// atomically.
    /// </summary>
    private int _isBusy;

    /// <summary>
    /// Действие
    /// </summary>
    protected abstract void JobAction(CancellationToken token);

    public abstract void Dispose();

    /// <summary>
    /// Every OnReport call is made under this lock, so begin, in-progress and final reports are not
    /// issued at the same time.
    /// </summary>
    private readonly object _locker = new();

    protected Job()
    {
    }

    /// <summary>
    /// When the token is cancelled, runs the optional cleanup and then throws
    /// OperationCanceledException, which Run turns into JobState.Cancel.
    /// </summary>
    protected void CheckCancel(CancellationToken token, Action cleanAction)
    {
        if (!token.IsCancellationRequested)
        {
            return;
        }

        cleanAction?.Invoke();
        token.ThrowIfCancellationRequested();
    }

    /// <summary>
    /// CompareExchange with 0 and 0 never changes the field; it only reads it atomically.
    /// </summary>
    public bool IsBusy => Interlocked.CompareExchange(ref _isBusy, 0, 0) == 1;

    protected void SetBusy(bool value)
    {
        Interlocked.Exchange(ref _isBusy, value ? 1 : 0);
    }

    /// <summary>
    /// Запустить работу
    /// </summary>
    public JobState Run(CancellationToken token)
    {
        if (IsBusy)
        {
            throw new InvalidOperationException("Job is already running");
        }

        try
        {
            SetBusy(true);
            OnReportBegin();
            JobAction(token);
            OnReportComplete();
            return JobState.Done;
        }
        catch (OperationCanceledException) when (token.IsCancellationRequested)
        {
            // Reached only when Run's own token is cancelled; an OperationCanceledException tied
            // to any other token goes to the general catch and is reported as Error.
            OnReportCancel();
            return JobState.Cancel;
        }
        catch (Exception e)
        {
            // The exception is not rethrown; only its message is reported, and the caller sees
            // JobState.Error.
            OnReportException(e.Message);
            return JobState.Error;
        }
        finally
        {
            // Cleared on every exit, so Wait can return and Run can be called again.
            SetBusy(false);
        }
    }

    /// <summary>
    /// Запустить работу асинхронно
    /// </summary>
    public Task<JobState> RunAsync(CancellationToken token)
    {
        // Because the token is also passed to Task.Run, if it is cancelled before the task starts,
        // the returned task is cancelled instead of yielding JobState.Cancel.
        return Task.Run(() => Run(token), token);
    }

    private void OnReportBegin()
    {
        // ReSharper disable once InconsistentlySynchronizedField
        lock (_locker)
        {
            var progressInfo = new ProgressInfo
            {
                Progress = 0,
                Step = ProgressStep.Begin
            };
            // Progress<T> invokes the handlers on the synchronization context captured when the
            // job was constructed, or on the thread pool if there was none.
            OnReport(progressInfo);
        }
    }

    /// <summary>
    /// The value is passed through unchecked; subclasses are responsible for keeping it between 0
    /// and 100.
    /// </summary>
    protected void OnReportInProcess(int progress)
    {
        // ReSharper disable once InconsistentlySynchronizedField
        lock (_locker)
        {
            var progressInfo = new ProgressInfo
            {
                Progress = progress,
                Step = ProgressStep.ProcessInProgress
            };
            OnReport(progressInfo);
        }
    }

    private void OnReportComplete()
    {
        // ReSharper disable once InconsistentlySynchronizedField
        lock (_locker)
        {
            var progressInfo = new ProgressInfo
            {
                Progress = 100,
                Step = ProgressStep.Done
            };
            OnReport(progressInfo);
        }
    }

    private void OnReportCancel()
    {
        // ReSharper disable once InconsistentlySynchronizedField
        lock (_locker)
        {
            // Progress is left at its default for the Cancel and Error reports.
            var progressInfo = new ProgressInfo
            {
                Step = ProgressStep.Cancel
            };
            OnReport(progressInfo);
        }
    }

    private void OnReportException(string message)
    {
        // ReSharper disable once InconsistentlySynchronizedField
        lock (_locker)
        {
            var progressInfo = new ProgressInfo
            {
                Step = ProgressStep.Error,
                Message = message
            };
            OnReport(progressInfo);
        }
    }

    /// <summary>
    /// Название задачи на сервере
    /// </summary>
    public string BackgroundTaskName { get; set; }

    /// <summary>
    /// Статус задачи на сервере
    /// </summary>
    public BackgroundTaskStatus BackgroundTaskStatus { get; set; }

    /// <summary>
    /// Explicit implementation that forwards to Progress&lt;T&gt;'s own ProgressChanged event, so
    /// IJob subscribers receive the same reports.
    /// </summary>
    event EventHandler<ProgressInfo> IJob.ProgressChanged
    {
        add => ProgressChanged += value;
        remove => ProgressChanged -= value;
    }
}

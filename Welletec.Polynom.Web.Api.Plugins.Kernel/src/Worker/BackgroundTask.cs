/*
 * Wraps an `IJob` as a background task with its own random Guid. Name, status and busy state are
 * read live from the job. One cancellation source feeds both `Start` and `StartAsync`, and
 * `Cancel` triggers it.
 */
namespace Welletec.Polynom.Web.Api.Plugins.Kernel.Worker;

using System;
using System.Threading;
using System.Threading.Tasks;
using Contracts.BackgroundTask;
using Contracts.Interfaces;

public class BackgroundTask : IBackgroundTask
{
    #region fields

    private readonly IJob _job;
    /// <summary>
    /// One source lives as long as the task. After `Cancel`, every later `Start` gets an
    /// already-cancelled token.
    /// </summary>
    private readonly CancellationTokenSource _cancellationTokenSource = new();

    #endregion

    #region constructors

    public BackgroundTask(IJob job)
    {
        _job = job ?? throw new ArgumentNullException(nameof(job));
        Id = Guid.NewGuid();
    }

    #endregion

    #region IBackgroundTask

    public Guid Id { get; }

    public string GetName() { return _job.BackgroundTaskName; }

    public BackgroundTaskStatus GetStatus() { return _job.BackgroundTaskStatus; }

    public bool IsBusy => _job is { IsBusy: true };

    public JobState Start() { return _job.Run(_cancellationTokenSource.Token); }

    public async Task<JobState> StartAsync() { return await _job.RunAsync(_cancellationTokenSource.Token); }

    public void Cancel() { _cancellationTokenSource.Cancel(); }

    /// <summary>
    /// Polls every 150 ms on the calling thread. It returns at once if the job is not busy,
    /// including when it has not started yet.
    /// </summary>
    public void Wait(CancellationToken cancellationToken = default)
    {
        while (!cancellationToken.IsCancellationRequested && _job.IsBusy)
        {
            Thread.Sleep(150);
        }
    }

    #endregion

    #region IDisposable

    /// <summary>
    /// Disposing the task also disposes the job, so the task owns it.
    /// </summary>
    public void Dispose()
    {
        _cancellationTokenSource?.Dispose();
        _job?.Dispose();
    }

    #endregion
}

/*
 * Runs one job under a cancellation source that this wrapper owns. The job supplies the name,
 * status and busy flag. Start and StartAsync pass the source's token to the job, and Cancel
 * signals it. Wait polls the job's busy flag until the job is idle. Dispose releases both the
 * source and the job.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Api.Data.BackgroundTask;

namespace Welletec.Polynom.Web.Api.Worker;

/// <summary>
/// Задача
/// </summary>
public class BackgroundTask : IBackgroundTask
{
    private readonly IJob _job;
    /// <summary>
    /// Every Start call gets a token from this one source, so after Cancel any later start receives
    /// a token that is already cancelled.
    /// </summary>
    private readonly CancellationTokenSource _cancellationTokenSource = new();

    public BackgroundTask(IJob job)
    {
        _job = job ?? throw new ArgumentNullException(nameof(job));
        Id = Guid.NewGuid();
    }

    /// <inheritdoc />
    public string GetName() => _job.BackgroundTaskName;

    /// <inheritdoc />
    public BackgroundTaskStatus GetStatus() => _job.BackgroundTaskStatus;

    /// <inheritdoc />
    public bool IsBusy => _job is {IsBusy: true};

    /// <inheritdoc />
    public JobState Start()
    {
        return _job.Run(_cancellationTokenSource.Token);
    }
    
    /// <inheritdoc />
    public async Task<JobState> StartAsync()
    {
        return await _job.RunAsync(_cancellationTokenSource.Token);
    }

    /// <inheritdoc />
    public void Cancel()
    {
        _cancellationTokenSource.Cancel();
    }

    /// <inheritdoc />
    public void Wait(CancellationToken cancellationToken = default)
    {
        // Returns quietly, without throwing, when the caller's token is cancelled; with the
        // default token it loops until the job reports idle.
        while (!cancellationToken.IsCancellationRequested)
        {
            if (_job.IsBusy)
            {
                // The job is checked every 150 ms, so Wait may return up to that long after the
                // job finishes.
                Thread.Sleep(150);
            }
            else
            {
                return;
            }
        }
    }

    public void Dispose()
    {
        _cancellationTokenSource?.Dispose();
        _job?.Dispose();
    }

    /// <inheritdoc />
    public Guid Id { get; }
}

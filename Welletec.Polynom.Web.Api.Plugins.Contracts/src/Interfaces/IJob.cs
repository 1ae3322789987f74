/*
 * Contract for a disposable job that runs synchronously or asynchronously under a cancellation
 * token. It reports progress through IProgress and through an event, and exposes a background task
 * name and status.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Welletec.Polynom.Web.Api.Plugins.Contracts.BackgroundTask;

namespace Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces
{
    public interface IJob : IProgress<ProgressInfo>, IDisposable
    {
        bool IsBusy { get; }

        event EventHandler<ProgressInfo>? ProgressChanged;

        JobState Run( CancellationToken token );

        Task<JobState> RunAsync( CancellationToken token );

        string? BackgroundTaskName { get; }

        BackgroundTaskStatus BackgroundTaskStatus { get; }
    }
}

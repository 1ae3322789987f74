/*
 * Loads a session's full-text index on a worker thread and reports its percentage as job progress.
 * It starts the load operation, then polls every 500 ms until the operation finishes or the job is
 * cancelled. It reports only increases, and reports 100 at the end. On cancellation the pending
 * load is aborted.
 */
using System;
using System.Threading;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Worker;
using Welletec.Polynom.Web.Log;

namespace Welletec.Polynom.Web.Api.Data.Sources.Search;

public class PrepareSearchJob : Job
{
    private readonly ISession _session;
    private readonly ManualResetEventSlim _completionEvent = new(false);
    public PrepareSearchJob(ISession session)
    {
        _session = session ?? throw new ArgumentNullException(nameof(session));
    }

    protected override void JobAction(CancellationToken token)
    {
        // An index that is already loaded is reported as complete at once.
        if (_session.FullTextIndex.CheckIsLoaded())
        {
            OnReportInProcess(100);
            return;
        }
        var operation = _session.LoadFullTextIndexAsync();
        // The Finish handler is attached before Start, so a very fast finish still sets the event.
        operation.Finish += (sender, args) => _completionEvent.Set();
        Logger.LogInformation("Starting prepare search job");
        operation.Start();
        var value = 0;
        try
        {
            // Wait(0) checks without blocking, and the loop exits on either the Finish event or
            // IsDone.
            while (!_completionEvent.Wait(0) && !operation.IsDone)
            {
                token.ThrowIfCancellationRequested();
                if (value < operation.Percent)
                {
                    value = operation.Percent;
                    OnReportInProcess(value);
                }
                Thread.Sleep(500);
            }

            // Covers a cancel that lands just as the loop ends, so a cancelled job never reports
            // 100.
            token.ThrowIfCancellationRequested();
        }
        finally
        {
            // Aborts only a load that is still running, and this also runs when the loop throws.
            if (token.IsCancellationRequested && !operation.IsDone)
            {
                operation.Abort();
                Logger.LogInformation("Prepare search job cancelled");
            }
        }
        OnReportInProcess(100);
        Logger.LogInformation("Finish prepare search job");
    }

    public override void Dispose()
    {
        _completionEvent?.Dispose();
    }
}

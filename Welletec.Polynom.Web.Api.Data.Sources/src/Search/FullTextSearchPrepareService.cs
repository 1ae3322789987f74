/*
 * Starts and tracks the background loading of a session's full-text index, one worker per session
 * id. StartPrepareAsync creates a PrepareSearchJob, registers the started worker and hooks session
 * Closed and Faulted so both dictionaries are cleared for that id. The job's progress events
 * update the per-session status and a shared progress counter, and each event pushes a progress
 * message to the events hub. GetStatus combines the index's own loaded flag, the stored status and
 * whether the worker is busy.
 */
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Core;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Log;
using Microsoft.Extensions.Logging;
using Welletec.Polynom.Web.Api.Data.Reflection;

namespace Welletec.Polynom.Web.Api.Data.Sources.Search;

public class FullTextSearchPrepareService
{
    private readonly ILogger<FullTextSearchPrepareService> _logger;

    private readonly IWorkerService _workerService;
    private readonly IPolynomApiEventsHub _polynomApiEventsHub;

    /// <summary>
    /// Workers and statuses are keyed by session id and are removed together by
    /// ClearSessionInformation.
    /// </summary>
    private readonly ConcurrentDictionary<Guid, IWorker> _workers = new();
    private readonly ConcurrentDictionary<Guid, SearchStatusEnum> _statuses = new();
    /// <summary>
    /// A single counter for the whole service, not one per session, that is raised but never
    /// lowered here.
    /// </summary>
    private ConcurrentProgress _progress = new();

    public FullTextSearchPrepareService(ILogger<FullTextSearchPrepareService> logger,
                                        IWorkerService workerService,
                                        IPolynomApiEventsHub polynomApiEventsHub)
    {
        _logger = logger;
        _workerService = workerService;
        _polynomApiEventsHub = polynomApiEventsHub;
    }

    /// <summary>
    /// True when a preparation for this session is already running or done, which makes
    /// StartPrepareAsync skip starting a new job.
    /// </summary>
    private bool GetStatusBySession(ISession session)
    {
        if (_statuses.TryGetValue(session.Id, out var status))
        {
            if (status == SearchStatusEnum.Prepared || status == SearchStatusEnum.InPrepare)
            {
                return true;
            }
        }
        return false;
    }

    private void ClearSessionInformation(Guid sessionId)
    {
        _workers.TryRemove(sessionId, out _);
        _statuses.TryRemove(sessionId, out _);
    }

    /// <summary>
    /// A loaded index wins over anything stored. A stored InPrepare whose worker is no longer busy
    /// falls through to NotStarted.
    /// </summary>
    public SearchStatusEnum GetStatus(ISession session)
    {
        if (session.FullTextIndex.CheckIsLoaded())
            return SearchStatusEnum.Prepared;

        if (_statuses.TryGetValue(session.Id, out var status))
        {
            if (status == SearchStatusEnum.Prepared)
            {
                return SearchStatusEnum.Prepared;
            }
        }

        if (_workers.TryGetValue(session.Id, out var worker))
        {
            if (worker.IsBusy)
            {
                return SearchStatusEnum.InPrepare;
            }
        }

        return SearchStatusEnum.NotStarted;
    }

    private IJob CreateJobPrepare(ISession session)
    {
        var job = new PrepareSearchJob(session);
        // Status is set before the job runs, so a second start request made at once sees InPrepare
        // and does not start another job.
        _statuses[session.Id] = SearchStatusEnum.InPrepare;
        job.ProgressChanged += async (_, info) =>
        {
            try
            {
                // A Complete step marks the session Prepared and a Cancel step resets it to
                // NotStarted. Any other step keeps the stored status.
                _statuses[session.Id] = info.Step is ProgressStep.Complete
                    ? SearchStatusEnum.Prepared
                    : info.Step is ProgressStep.Cancel
                        ? SearchStatusEnum.NotStarted
                        : _statuses.GetValueOrDefault(session.Id);
                int value = _progress.Value;
                // Progress only moves up: with 40 stored, a report of 55 stores 55, while a later
                // report of 30 leaves 40.
                if (value < info.Progress)
                {
                    _progress.SetValue(info.Progress);
                }
                // Passes on the value read before this event's update.
                await SendSearchPrepareProgress(value);
            }
            catch (Exception ex)
            {
                // Exceptions are logged here because an async event handler has no caller to catch
                // them.
                _logger.LogError(ex, "{Message}", ex.Message);
            }
        };
        return job;
    }

    private async Task SendSearchPrepareProgress(int value)
    {
        await _polynomApiEventsHub.SearchPrepareProgress(new ProgressData { Progress = value });
        Logger.LogInformation($"Search prepare progress for {value}");
    }

    /// <summary>
    /// Does nothing unless the API exposes a current session.
    /// </summary>
    public async Task StartPrepareAsync(IPolynomApi api)
    {
        if (api is IPolynomApiSessionProvider apiSessionProvider && apiSessionProvider.HasSession)
        {
            var session = apiSessionProvider.Session;
            if (session is null)
                return;

            if (GetStatusBySession(session))
            {
                // Repeats the last known progress so a caller that asks again still gets an
                // update.
                await SendSearchPrepareProgress(_progress.Value);
                return;
            }

            // If a worker is still registered but the status is NotStarted, for example after a
            // cancel, no new job starts until the session closes or faults.
            if (!_workers.ContainsKey(session.Id))
            {
                var job = CreateJobPrepare(session);
                _workers.TryAdd(session.Id, _workerService.StartJob(job));
                var sessionId = session.Id;
                // The id is copied first so the handlers clear the right entries without holding
                // the session reference.
                session.Closed += (_, _) => ClearSessionInformation(sessionId);
                session.Faulted += (_, _) => ClearSessionInformation(sessionId);
                session.Closed += (_, _) => ClearSessionInformation(sessionId);
            }
        }
    }
}

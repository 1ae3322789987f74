/*
 * Tracks full-text index preparation per session, using three concurrent maps keyed by session Id:
 * the worker, the status and the last reported progress. StartPrepareAsync starts at most one
 * PrepareSearchJob per session through the worker service and forwards its progress to the events
 * hub. When the session is closed, faults or is deleted, all three entries are cleared, so a later
 * call can start a new job. GetStatus combines the stored status, the index's own loaded check and
 * whether the worker is busy.
 */
using System.Collections.Concurrent;
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Plugins.Core;
using Microsoft.Extensions.Logging;
using Welletec.Polynom.Web.Api.Infrastructure;
using Welletec.Polynom.Web.Api.Core.Interfaces;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Search;

public class FullTextSearchPrepareService
{
	private readonly ILogger<FullTextSearchPrepareService> _logger;
	private readonly IWorkerService _workerService;
	private readonly IPolynomApiEventsHub _polynomApiEventsHub;
	private readonly ConcurrentDictionary<Guid, IWorker> _workers = new();
	private readonly ConcurrentDictionary<Guid, SearchStatusEnum> _statuses = new();
	private ConcurrentDictionary<Guid, int> _progresses = new();

	public FullTextSearchPrepareService(ILogger<FullTextSearchPrepareService> logger, IWorkerService workerService, IPolynomApiEventsHub polynomApiEventsHub)
	{
		_logger = logger;
		_workerService = workerService;
		_polynomApiEventsHub = polynomApiEventsHub;
	}

	private IJob CreateJobPrepare(ISession session)
	{
		var job = new PrepareSearchJob(session);
		// The status is set to IsLoading before the job starts, so a repeated StartPrepareAsync
		// call sees IsReady as true and only reports progress.
		_statuses[session.Id] = SearchStatusEnum.IsLoading;

		job.ProgressChanged += (_, info) =>
		{
			// Only Complete and Failed change the status; every other step keeps the current
			// value.
			_statuses[session.Id] = info.Step switch
			{
				ProgressStep.Complete => SearchStatusEnum.IsReady,
				ProgressStep.Failed => SearchStatusEnum.NotReady,
				_ => _statuses[session.Id]
			};

			// Keeps only the latest progress value for the session.
			if (_progresses.ContainsKey(session.Id))
			{
				_progresses.TryUpdate(session.Id, info.Progress, _progresses[session.Id]);
			}
			else
			{
				_progresses.TryAdd(session.Id, info.Progress);
			}
		};

		return job;
	}

	private bool IsReady(ISession session)
	{
		// Returns true while loading as well as when ready, so the caller skips starting a new job
		// in both cases.
		if (_statuses.TryGetValue(session.Id, out var status))
		{
			if (status is SearchStatusEnum.IsReady or SearchStatusEnum.IsLoading)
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
		_progresses.TryRemove(sessionId, out _);
	}

	public SearchStatusEnum GetStatus(ISession session)
	{
		// A session that never started preparation or was already cleared has no stored status.
		if ((_statuses.TryGetValue(session.Id, out var status) && status == SearchStatusEnum.IsReady) || session.FullTextIndex.CheckIsLoaded())
		{
			return SearchStatusEnum.IsReady;
		}

		// Without a stored ready status or a loaded index, a busy worker means preparation is
		// still running.
		if (_workers.TryGetValue(session.Id, out var worker) && worker.IsBusy)
		{
			return SearchStatusEnum.IsLoading;
		}

		return SearchStatusEnum.NotReady;
	}

	public async Task StartPrepareAsync(IPolynomApi api)
	{
		// Does nothing unless the API exposes a session.
		if (api is IPolynomApiSessionProvider { HasSession: true } session &&
		    session.Session is { } polynomSession)
		{
			if (IsReady(polynomSession))
			{
				// Reports the stored progress, or 0 when none has been recorded yet.
				await _polynomApiEventsHub.SearchPrepareProgress(new () { Progress = _progresses.GetValueOrDefault(polynomSession.Id) });
				return;
			}

			if (!_workers.ContainsKey(polynomSession.Id))
			{
				var job = CreateJobPrepare(polynomSession);

				// This handler is subscribed after the one in CreateJobPrepare, and multicast
				// delegates run in subscription order, so the progress map is already updated when
				// it is read here. The handler is async and nothing awaits it, so its errors are
				// logged here.
				job.ProgressChanged += async (sender, info) =>
				{
					try
					{
						if (info.Step == ProgressStep.Complete)
						{
							_statuses[polynomSession.Id] = GetStatus(polynomSession);
						}

						await _polynomApiEventsHub.SearchPrepareProgress(new() { Progress = _progresses[polynomSession.Id] });
					}
					catch (Exception e)
					{
						_logger.LogError(e,"{Message}",e.Message);
					}
				};
				_workers.TryAdd(polynomSession.Id, _workerService.StartJob(job));
				// The Id is copied at registration so that cleanup removes the entries for this
				// session.
				var sessionId = polynomSession.Id;
				polynomSession.Closed += (_, _) =>
				{
					ClearSessionInformation(sessionId);
				};
				polynomSession.Faulted += (_, _) =>
				{
					ClearSessionInformation(sessionId);
				};
				polynomSession.Deleted += (_, _) =>
				{
					ClearSessionInformation(sessionId);
				};
			}
		}
	}
}

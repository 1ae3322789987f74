/*
 * Job that loads the session's full-text index and reports progress. If the index is already
 * loaded, it reports 100 and returns at once. Otherwise it starts the asynchronous load and polls
 * it every 500 ms, reporting only increases in the percentage. Its Finish event reports 100.
 */
using Welletec.Polynom.Api;
using Welletec.Polynom.Api.Events;
using Welletec.Polynom.Web.Api.Infrastructure.Worker;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Search
{
	public class PrepareSearchJob : Job
	{
		private readonly ISession _session;
		
		public PrepareSearchJob(ISession session)
		{
			_session = session;
		}

		protected override void JobAction(CancellationToken token)
		{
			if (_session.FullTextIndex.CheckIsLoaded())
			{
				OnReportInProcess(100);
				return;
			}
			
			var initSearchOp = _session.LoadFullTextIndexAsync();
			initSearchOp.Finish += (_, _) =>
			{
				OnReportInProcess(100);
			};
			
			initSearchOp.Start();

			var percent = initSearchOp.Percent;

			while (!initSearchOp.IsDone)
			{
				// For example, successive readings of 10, 10 and 25 produce a report only for 25.
				if (percent < initSearchOp.Percent)
				{
					percent = initSearchOp.Percent;
					OnReportInProcess(initSearchOp.Percent);
				}

				Thread.Sleep(500);
				// Cancellation is checked once per poll, with aborting the load operation passed
				// as the callback.
				CheckCancel(token, () =>
				{
					initSearchOp.Abort();
				});
			}
		}

		public override void Dispose()
		{
		}
	}
}

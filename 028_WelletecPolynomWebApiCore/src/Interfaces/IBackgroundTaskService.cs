using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces;

namespace Welletec.Polynom.Web.Api.Core.Interfaces;

/// <summary>
/// Runs and keeps the background tasks of one session.
/// </summary>
public interface IBackgroundTaskService
{
    List<IBackgroundTask> BackgroundTasks { get; }

    IBackgroundTask StartJob(IJob job);
}

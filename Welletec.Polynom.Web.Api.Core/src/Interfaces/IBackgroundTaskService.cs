/*
 * Declares how a session's background work is created, started, listed and cancelled.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Core.Interfaces;

/// <summary>
/// Runs and keeps the background tasks of one session.
/// </summary>
public interface IBackgroundTaskService
{
    List<IBackgroundTask> BackgroundTasks { get; }

    /// <summary>
    /// This method and the next two return an IJob, which is the type StartJob accepts and turns
    /// into an IBackgroundTask.
    /// </summary>
    IJob AddRightForReference(IIdentifiableObject structureItem, IIdentifiableObject accessSubject, IPolynomApiEventsHub polynomApiEventsHub);

    IJob RemoveRightForReference(IIdentifiableObject structureItem, IIdentifiableObject accessSubject, IPolynomApiEventsHub polynomApiEventsHub);

    IJob SubscribeOnStructureItem(IIdentifiableObject structureItem, IPolynomApiEventsHub polynomApiEventsHub);

    /// <summary>
    /// Returns BackgroundTaskInfo records, while BackgroundTasks exposes the task objects
    /// themselves.
    /// </summary>
    List<BackgroundTaskInfo> GetAll();

    /// <summary>
    /// Identifies the task only by its Guid id.
    /// </summary>
    void Cancel(Guid backgroundTaskId);

    IBackgroundTask StartJob(IJob job);
}

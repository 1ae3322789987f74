/*
 * Creates and tracks background jobs for one session. The three factory methods build jobs bound
 * to the injected session without starting them. StartJob wraps a job in a BackgroundTask, starts
 * it and records it, and GetAll and Cancel work over the recorded list.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Worker;

namespace Welletec.Polynom.Web.Api.Data.Sources.Services.BackgroundTask;

public class BackgroundTaskService : IBackgroundTaskService
{
    /// <summary>
    /// Every task passed through StartJob stays here. Nothing in this class removes finished tasks,
    /// so GetAll also lists completed and failed ones.
    /// </summary>
    public List<IBackgroundTask> BackgroundTasks { get; } = new();

    private ISession Session { get; }

    public BackgroundTaskService(ISession session)
    {
        Session = session;
    }

    public IJob AddRightForReference(IIdentifiableObject structureItem, IIdentifiableObject accessSubject, IPolynomApiEventsHub polynomApiEventsHub)
    {
        return new AddRightForReferenceJob(Session, structureItem, accessSubject, polynomApiEventsHub);
    }

    public IJob RemoveRightForReference(IIdentifiableObject structureItem, IIdentifiableObject accessSubject, IPolynomApiEventsHub polynomApiEventsHub)
    {
        return new RemoveRightForReferenceJob(Session, structureItem, accessSubject, polynomApiEventsHub);
    }

    public IJob SubscribeOnStructureItem(IIdentifiableObject structureItem, IPolynomApiEventsHub polynomApiEventsHub)
    {
        return new SubscribeOnStructureItemJob(Session, structureItem, polynomApiEventsHub);
    }

    public List<BackgroundTaskInfo> GetAll()
    {
        return BackgroundTasks.Select(task => new BackgroundTaskInfo { Id = task.Id, Name = task.GetName(), Status = task.GetStatus() }).ToList();
    }

    public void Cancel(Guid backgroundTaskId)
    {
        // An id that matches no recorded task does nothing.
        BackgroundTasks.FirstOrDefault(task => task.Id == backgroundTaskId)?.Cancel();
    }

    public IBackgroundTask StartJob(IJob job)
    {
        var bt = new Plugins.Kernel.Worker.BackgroundTask(job);
        // The start is not awaited, so the task is added and returned while its job may still be
        // running.
        bt.StartAsync().ConfigureAwait(false);
        BackgroundTasks.Add(bt);
        return bt;
    }
}

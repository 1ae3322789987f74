/*
 * Builds the reference-right and subscription jobs around the session given to the constructor,
 * and runs jobs as background tasks. StartJob wraps a job in a BackgroundTask, starts it and
 * records it.
 */
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Infrastructure.Worker;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.BackgroundTask
{
    public class BackgroundTaskService : IBackgroundTaskService
    {
        /// <summary>
        /// StartJob appends each task it starts, and no method here removes entries, so the list
        /// only grows.
        /// </summary>
        public List<IBackgroundTask> BackgroundTasks { get; } = [];

        public BackgroundTaskService(ISession session)
        {
            Session = session;
        }

        private ISession Session { get; }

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

        public IBackgroundTask StartJob(IJob job)
        {
            var backgroundTask = new Infrastructure.Worker.BackgroundTask(job);
            // The returned task is not awaited, so StartJob returns while the job may still be
            // running.
            backgroundTask.StartAsync().ConfigureAwait(false);
            BackgroundTasks.Add(backgroundTask);
            return backgroundTask;
        }
    }
}

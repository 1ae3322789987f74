/*
 * Wraps a job in a Worker and starts it asynchronously without awaiting, so the caller can check
 * IsBusy, cancel, wait or dispose it.
 */
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces;

namespace Welletec.Polynom.Web.Api.Worker
{
    /// <summary>
    /// Обработчик заданий.
    /// </summary>
    public class WorkerService : IWorkerService
    {
        public IWorker StartJob(IJob job)
        {
            Worker worker = new Worker(job);

            // Запускает задание не дожидаясь выполнения.
            worker.StartAsync().ConfigureAwait(false);
            // Disposing the returned worker cancels the run and disposes the job.
            return worker;
        }
    }
}

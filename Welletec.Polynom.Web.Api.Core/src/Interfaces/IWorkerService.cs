using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces;

namespace Welletec.Polynom.Web.Api.Core.Interfaces;

public interface IWorkerService
{
    /// <summary>
    /// Starts the job in the background and returns the worker that runs it.
    /// </summary>
    IWorker StartJob(IJob job);
}

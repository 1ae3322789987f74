/*
 * Contract for a worker that can be started and cancelled and also exposes an identifier, a name
 * and a status.
 */
using System;
using Welletec.Polynom.Web.Api.Plugins.Contracts.BackgroundTask;

namespace Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces
{
    public interface IBackgroundTask : IWorker
    {
        Guid Id { get; }
        string GetName( );
        BackgroundTaskStatus GetStatus( );
    }
}

/*
 * Contract for a disposable worker that can be started synchronously or asynchronously, cancelled,
 * and waited on.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces
{
    public interface IWorker : IDisposable
    {
        bool IsBusy { get; }
        JobState Start( );

        Task<JobState> StartAsync( );

        void Cancel( );

        void Wait( CancellationToken cancellationToken = default );
    }
}

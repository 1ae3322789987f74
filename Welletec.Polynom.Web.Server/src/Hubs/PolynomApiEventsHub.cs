/*
 * Pushes events to PolynomHub clients through the injected hub context, so code running outside a
 * hub call can send messages. Progress and background-task messages go to every connected client.
 * Session checks, closures and faults go only to the connection id passed in.
 */
using System.Threading.Tasks;
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Microsoft.AspNetCore.SignalR;

namespace Welletec.Polynom.Web.Server.Hubs
{
    public class PolynomApiEventsHub : IPolynomApiEventsHub
    {
        public IHubContext<PolynomHub, IPolynomHub> PolynomApiHubContext { get; }

        public PolynomApiEventsHub(IHubContext<PolynomHub, IPolynomHub> polynomApiHubContext)
        {
            PolynomApiHubContext = polynomApiHubContext;
        }

        public async Task SearchPrepareProgress(ProgressData info)
        {
            await PolynomApiHubContext.Clients.All.SearchPrepareProgress(info);
        }

        public async Task ExportPrepareProgress(ProgressData info)
        {
            await PolynomApiHubContext.Clients.All.ExportPrepareProgress(info);
        }

        public async Task BackgroundTaskProgress(string message)
        {
            await PolynomApiHubContext.Clients.All.BackgroundTaskProgress(message);
        }

        public async Task CheckClientActive(string connectionId)
        {
            // Clients(connectionId) addresses just that one connection. If the id is not
            // connected, no message is delivered.
            await PolynomApiHubContext.Clients.Clients(connectionId).CheckClientActive();
        }

        public async Task SessionClosed(string connectionId)
        {
            await PolynomApiHubContext.Clients.Clients(connectionId).SessionClosed();
        }

        public async Task SessionFaulted(string connectionId, string message = null)
        {
            // The message defaults to null and is forwarded to the client as it is.
            await PolynomApiHubContext.Clients.Clients(connectionId).SessionFaulted(message);
        }
    }
}

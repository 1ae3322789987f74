/*
 * SignalR hub, open only to authorized callers, that links each connection to an API session named
 * by the caller's session claim. On connect and disconnect it looks up the session in
 * IPolynomApiService, sets or clears the connection id stored on it, and joins or leaves the
 * PolynomApiUsers group. Clients can broadcast progress to all connections or ask about their own
 * session, and those answers go only to the caller.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.SignalR;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces;
using Welletec.Polynom.Web.Api.Core.Interfaces;
using System;
using System.Security.Claims;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.DependencyInjection;

namespace Welletec.Polynom.Web.Server.Hubs
{
    [Authorize]
    public class PolynomHub : Hub<IPolynomHub>
    {
        public IServiceProvider ServiceProvider { get; }

        public PolynomHub(IServiceProvider serviceProvider)
        {
            ServiceProvider = serviceProvider;
        }

        /// <summary>
        /// Returns the value of the first claim of type session. It returns null when there is no
        /// context, no user, or no such claim.
        /// </summary>
        private string GetSessionId(HubCallerContext context)
        {
            if (context?.User == null) return null;

            var sessionClaim = context.User.Claims.FirstOrDefault(x => x.Type == "session");

            return sessionClaim?.Value;
        }

        /// <summary>
        /// The incoming ProgressInfo is reduced to a ProgressData holding only its Progress value
        /// before it is broadcast to all clients.
        /// </summary>
        public void SearchPrepareProgress(ProgressInfo info)
        {
            Clients.All.SearchPrepareProgress(new ProgressData { Progress = info.Progress });
        }

        public void ExportPrepareProgress(ProgressInfo info)
        {
            Clients.All.ExportPrepareProgress(new ProgressData { Progress = info.Progress });
        }

        public void BackgroundTaskProgress(string message)
        {
            Clients.All.BackgroundTaskProgress(message);
        }

        /// <summary>
        /// The caller gets CheckClientActive when its session is found and still HasSession, and
        /// SessionClosed when the session is unknown or has ended. No reply is sent when the claim
        /// is missing or the lookup yields a null entry.
        /// </summary>
        public void CheckSessionActive()
        {
            var sessionId = GetSessionId(Context);
            if (string.IsNullOrEmpty(sessionId)) return;

            // The service is resolved from the injected provider on each call, not kept in a
            // field.
            var polynomApiService = ServiceProvider.GetRequiredService<IPolynomApiService>();
            if (polynomApiService.TryGet(sessionId, out var polynomApi))
            {
                if (polynomApi == null) return;

                if (polynomApi.HasSession)
                {
                    Clients.Caller.CheckClientActive();
                }
                else
                {
                    Clients.Caller.SessionClosed();
                }
            }
            else
            {
                Clients.Caller.SessionClosed();
            }
        }

        public void CheckClientActive()
        {
            Clients.Caller.CheckClientActive();
        }

        public void SessionClosed()
        {
            Clients.Caller.SessionClosed();
        }

        public void SessionFaulted(string message = null)
        {
            Clients.Caller.SessionFaulted(message);
        }

        public override async Task OnConnectedAsync()
        {
            var sessionId = GetSessionId(Context);
            var polynomApiService = ServiceProvider.GetRequiredService<IPolynomApiService>();
            // A connection without a session claim skips the lookup but is still added to the
            // group below.
            if (sessionId != null && polynomApiService.TryGet(sessionId, out var polynomApi))
            {
                if (polynomApi != null)
                {
                    // Stores this connection id on the session object, so the session is linked to
                    // the connection that just opened.
                    polynomApi.HubConnectionId = Context.ConnectionId;
                }
            }

            await Groups.AddToGroupAsync(Context.ConnectionId, "PolynomApiUsers");

            await base.OnConnectedAsync();
        }

        public override async Task OnDisconnectedAsync(Exception exception)
        {
            var sessionId = GetSessionId(Context);
            var polynomApiService = ServiceProvider.GetRequiredService<IPolynomApiService>();
            if (sessionId != null && polynomApiService.TryGet(sessionId, out var polynomApi))
            {
                if (polynomApi != null)
                {
                    // Clearing to an empty string unlinks the session from the closed connection.
                    // The group removal below runs whether or not a session matched.
                    polynomApi.HubConnectionId = string.Empty;
                }
            }

            await Groups.RemoveFromGroupAsync(Context.ConnectionId, "PolynomApiUsers");

            await base.OnDisconnectedAsync(exception);
        }
    }
}

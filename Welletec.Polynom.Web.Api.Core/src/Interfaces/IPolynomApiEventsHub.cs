namespace Welletec.Polynom.Web.Api.Core.Interfaces;

/// <summary>
/// Sends the server's events to the connected clients.
/// </summary>
public interface IPolynomApiEventsHub
{
    Task SearchPrepareProgress(ProgressData info);

    Task ExportPrepareProgress(ProgressData info);

    Task BackgroundTaskProgress(string message);

    Task CheckClientActive(string connectionId);

    Task SessionClosed(string connectionId);

    Task SessionFaulted(string connectionId, string message = null);
}

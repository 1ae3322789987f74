namespace Welletec.Polynom.Web.Api.Core.Interfaces;

/// <summary>
/// The calls the events hub makes on its clients.
/// </summary>
public interface IPolynomHub
{
    Task SearchPrepareProgress(ProgressData info);

    Task ExportPrepareProgress(ProgressData info);

    Task BackgroundTaskProgress(string message);

    Task CheckClientActive();

    Task SessionClosed();

    Task SessionFaulted(string message);
}

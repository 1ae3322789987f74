using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Core.Interfaces;

/// <summary>
/// One user's context of the API: the catalogue session of one sign-in and the services that work
/// in it.
/// </summary>
public interface IPolynomApi
{
    /// <summary>
    /// The id of the user's events hub connection; empty while none is open.
    /// </summary>
    string HubConnectionId { get; set; }

    /// <summary>
    /// True while the user is signed in and the session is active.
    /// </summary>
    bool HasSession { get; }

    IStorageInfo StorageInfo { get; }

    Guid StorageId { get; }

    string SessionId { get; }

    void Logout();

    ISearchService SearchService { get; }

    ITicketSearchService TicketSearchService { get; }

    IBackgroundTaskService BackgroundTaskService { get; }
}

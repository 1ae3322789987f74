using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The external authorization data service of one user's API context.
/// </summary>
public interface IExternalAuthorizationDataService : IDataService
{
    Task<ISsoSettingsResponse> GetSettings(CancellationToken cancellationToken);
}

using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The storage data service of one user's API context.
/// </summary>
public interface IStorageDataService : IDataService
{
    Task<IStorageSettingsResponse> GetStorageSettings(CancellationToken cancellationToken);

    Task<IStorageSettingsResponse> SetStorageSettings(ISetStorageSettingsRequest request, CancellationToken cancellationToken);
}

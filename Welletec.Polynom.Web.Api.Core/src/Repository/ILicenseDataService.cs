using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The license data service of one user's API context.
/// </summary>
public interface ILicenseDataService : IDataService
{
    Task<List<ILicense>> GetAsync(CancellationToken cancellationToken = default);

    Task ReleaseAsync(IDeleteRequest request, CancellationToken cancellationToken = default);
}

using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The role data service of one user's API context.
/// </summary>
public interface IRoleDataService : IBaseDataService<IRole>
{
    Task<IRole> GetByUidAsync(string uid, CancellationToken cancellationToken = default);

    Task<List<IRole>> GetAllAsync(CancellationToken cancellationToken = default);
}

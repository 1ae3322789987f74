/*
 * Declares favorites group operations: lookups by uid and parent group, listing all groups, and
 * creation, update and single or batch deletion.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The favorites group data service of one user's API context.
/// </summary>
public interface IFavoritesGroupDataService : IBaseDataService<IFavoritesGroup>
{
    /// <summary>
    /// GetByUidAsync and GetAllAsync have default tokens, and the remaining members require one.
    /// </summary>
    Task<IFavoritesGroup> GetByUidAsync(IGetByUidRequest request, CancellationToken cancellationToken = default);

    Task<List<IFavoritesGroup>> GetAllAsync(CancellationToken cancellationToken = default);

    Task<List<IFavoritesGroup>> GetByGroupAsync(IIdentifierRequest request, CancellationToken cancellationToken);

    Task<IFavoritesGroup> CreateAsync(ICreateFavoritesGroupRequest request, CancellationToken cancellationToken);

    Task<IFavoritesGroup> UpdateAsync(IUpdateFavoritesGroupRequest request, CancellationToken cancellationToken);

    Task DeleteAsync(IDeleteRequest request, CancellationToken cancellationToken);

    /// <summary>
    /// DeleteManyAsync returns nothing, unlike the DeleteManyAsync of the document service.
    /// </summary>
    Task DeleteManyAsync(IDeleteManyRequest request, CancellationToken cancellationToken);
}

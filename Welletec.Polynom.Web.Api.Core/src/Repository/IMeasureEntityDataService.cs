/*
 * Declares read, create, update and delete operations for measure entities, with each single
 * lookup wrapped in its own request type (by id, uid or code).
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The measure entity data service of one user's API context.
/// </summary>
public interface IMeasureEntityDataService : IDataService
{
    Task<IMeasureEntity> GetByIdAsync(IGetByIdRequest request, CancellationToken cancellationToken = default);

    Task<IMeasureEntity> GetByUidAsync(IGetByUidRequest request, CancellationToken cancellationToken = default);

    Task<IMeasureEntity> GetByCodeAsync(IGetByCodeRequest request, CancellationToken cancellationToken = default);

    Task<List<IMeasureEntity>> GetAllAsync(CancellationToken cancellationToken = default);

    /// <summary>
    /// Takes no arguments besides the token, while UpdateAsync takes a request.
    /// </summary>
    Task<IMeasureEntity> CreateAsync(CancellationToken cancellationToken = default);

    Task<IMeasureEntity> UpdateAsync(IUpdateMeasureEntityRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// Deletion returns nothing and goes by an IDeleteRequest rather than a plain id.
    /// </summary>
    Task DeleteAsync(IDeleteRequest request, CancellationToken cancellationToken = default);
}

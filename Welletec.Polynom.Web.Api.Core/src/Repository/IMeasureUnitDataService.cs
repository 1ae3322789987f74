/*
 * Declares lookup, listing, creation, update and deletion of measure units, addressed by plain
 * ints and strings rather than request objects, except for UpdateAsync.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The measure unit data service of one user's API context.
/// </summary>
public interface IMeasureUnitDataService : IDataService
{
    Task<IMeasureUnit> GetByIdAsync(int id, IdentifiableObjectType typeId, CancellationToken cancellationToken = default);

    Task<IMeasureUnit> GetByCodeAsync(string code, CancellationToken cancellationToken = default);

    Task<List<IMeasureUnit>> GetUnitsByEntityIdAsync(int id, CancellationToken cancellationToken = default);

    /// <summary>
    /// The only input besides the token is an entity id.
    /// </summary>
    Task<IMeasureUnit> CreateAsync(int entityId, CancellationToken cancellationToken = default);

    /// <summary>
    /// Takes only the numeric id, with no type, unlike GetByIdAsync.
    /// </summary>
    Task DeleteAsync(int id, CancellationToken cancellationToken = default);

    Task<IMeasureUnit> UpdateAsync(IUpdateMeasureUnitRequest request, CancellationToken cancellationToken = default);
}

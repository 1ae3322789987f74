using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository.Anonymous;

/// <summary>
/// The anonymous measure unit data service of the API context without a signed-in user.
/// </summary>
public interface IAnonymousMeasureUnitDataService : IDataService
{
    Task<IMeasureUnit> GetByCodeAsync(string code, CancellationToken cancellationToken = default);

    Task<IMeasureUnit> GetByIdAsync(int id, IdentifiableObjectType typeId, CancellationToken cancellationToken = default);

    Task<List<IMeasureUnit>> GetUnitsByEntityIdAsync(int id, CancellationToken cancellationToken = default);
}

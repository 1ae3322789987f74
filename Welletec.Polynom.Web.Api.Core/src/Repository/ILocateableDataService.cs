using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// A data service whose objects are found by their location in the catalogue.
/// </summary>
public interface ILocateableDataService<TEntity> : IBaseDataService<TEntity>
    where TEntity : class, IIdentifiableObject
{
    Task<TEntity> GetByLocationAsync(string location, CancellationToken cancellationToken = default);

    Task<string> GetDefaultLocationAsync(IIdentifiableObject identifier, CancellationToken cancellationToken = default);
}

using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The property definition catalog data service of one user's API context.
/// </summary>
public interface IPropertyDefinitionCatalogDataService : IBaseDataService<IPropertyDefinitionCatalog>
{
    Task<IPropertyDefinitionCatalog> GetAsync(CancellationToken cancellationToken = default);

    Task<IPropertyDefinitionCatalog> GetByUidAsync(string uid, CancellationToken cancellationToken = default);
}

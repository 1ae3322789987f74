namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The property definition catalog data service of one user's API context.
/// </summary>
public interface IPropertyDefinitionCatalogDataService : IDataService
{
}

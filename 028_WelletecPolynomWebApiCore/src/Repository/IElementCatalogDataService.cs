namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The element catalog data service of one user's API context.
/// </summary>
public interface IElementCatalogDataService : IDataService
{
}

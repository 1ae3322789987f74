namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The document catalog data service of one user's API context.
/// </summary>
public interface IDocumentCatalogDataService : IDataService
{
}

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The viewpoint catalog data service of one user's API context.
/// </summary>
public interface IViewpointCatalogDataService : IDataService
{
}

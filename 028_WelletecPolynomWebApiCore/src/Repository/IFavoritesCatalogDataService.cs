namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The favorites catalog data service of one user's API context.
/// </summary>
public interface IFavoritesCatalogDataService : IDataService
{
}

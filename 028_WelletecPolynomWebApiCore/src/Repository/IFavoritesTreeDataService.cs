namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The favorites tree data service of one user's API context.
/// </summary>
public interface IFavoritesTreeDataService : IDataService
{
}

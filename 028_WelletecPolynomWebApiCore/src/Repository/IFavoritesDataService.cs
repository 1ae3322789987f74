namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The favorites data service of one user's API context.
/// </summary>
public interface IFavoritesDataService : IDataService
{
}

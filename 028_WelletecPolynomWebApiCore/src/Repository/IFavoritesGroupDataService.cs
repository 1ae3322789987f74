namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The favorites group data service of one user's API context.
/// </summary>
public interface IFavoritesGroupDataService : IDataService
{
}

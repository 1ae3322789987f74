namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The recent item data service of one user's API context.
/// </summary>
public interface IRecentItemDataService : IDataService
{
}

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The restricted list data service of one user's API context.
/// </summary>
public interface IRestrictedListDataService : IDataService
{
}

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The search tree data service of one user's API context.
/// </summary>
public interface ISearchTreeDataService : IDataService
{
}

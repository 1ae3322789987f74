namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The role data service of one user's API context.
/// </summary>
public interface IRoleDataService : IDataService
{
}

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The permission data service of one user's API context.
/// </summary>
public interface IPermissionDataService : IDataService
{
}

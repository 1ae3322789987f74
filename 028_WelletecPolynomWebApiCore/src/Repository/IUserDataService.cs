namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The user data service of one user's API context.
/// </summary>
public interface IUserDataService : IDataService
{
}

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The user options data service of one user's API context.
/// </summary>
public interface IUserOptionsDataService : IDataService
{
}

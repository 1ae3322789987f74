namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The security data service of one user's API context.
/// </summary>
public interface ISecurityDataService : IDataService
{
}

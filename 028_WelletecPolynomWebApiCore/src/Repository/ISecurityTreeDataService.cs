namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The security tree data service of one user's API context.
/// </summary>
public interface ISecurityTreeDataService : IDataService
{
}

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The security data service of one user's API context.
/// </summary>
public interface ISecurityDataService : IDataService
{
    Task<bool> CanReadFileAsync(int objectId, int typeId, int conceptId, CancellationToken cancellationToken = default);
}

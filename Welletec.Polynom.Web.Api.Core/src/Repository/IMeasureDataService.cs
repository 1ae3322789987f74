namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The measure data service of one user's API context.
/// </summary>
public interface IMeasureDataService : IDataService
{
    Task<string> GetAllAsync(CancellationToken cancellationToken = default);
}

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository.Anonymous;

/// <summary>
/// The anonymous measure data service of the API context without a signed-in user.
/// </summary>
public interface IAnonymousMeasureDataService : IDataService
{
    Task<string> GetAllAsync(CancellationToken cancellationToken = default);
}

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The storage data service of one user's API context.
/// </summary>
public interface IStorageDataService : IDataService
{
}

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The classification object data service of one user's API context.
/// </summary>
public interface IClassificationObjectDataService : IDataService
{
}

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The classification tree data service of one user's API context.
/// </summary>
public interface IClassificationTreeDataService : IDataService
{
}

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The scope classification tree data service of one user's API context.
/// </summary>
public interface IScopeClassificationTreeDataService : IDataService
{
}

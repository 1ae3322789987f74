namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The element group data service of one user's API context.
/// </summary>
public interface IElementGroupDataService : IDataService
{
}

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The element data service of one user's API context.
/// </summary>
public interface IElementDataService : IDataService
{
}

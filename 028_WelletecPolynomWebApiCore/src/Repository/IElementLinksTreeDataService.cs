namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The element links tree data service of one user's API context.
/// </summary>
public interface IElementLinksTreeDataService : IDataService
{
}

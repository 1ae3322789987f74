namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The link scopes tree data service of one user's API context.
/// </summary>
public interface ILinkScopesTreeDataService : IDataService
{
}

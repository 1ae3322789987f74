namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The link data service of one user's API context.
/// </summary>
public interface ILinkDataService : IDataService
{
}

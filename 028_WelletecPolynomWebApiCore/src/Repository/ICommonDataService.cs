namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The common data service of one user's API context.
/// </summary>
public interface ICommonDataService
{
}

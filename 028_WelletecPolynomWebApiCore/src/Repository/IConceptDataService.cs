namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The concept data service of one user's API context.
/// </summary>
public interface IConceptDataService : IDataService
{
}

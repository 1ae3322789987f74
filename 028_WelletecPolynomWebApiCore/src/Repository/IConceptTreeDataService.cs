namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The concept tree data service of one user's API context.
/// </summary>
public interface IConceptTreeDataService : IDataService
{
}

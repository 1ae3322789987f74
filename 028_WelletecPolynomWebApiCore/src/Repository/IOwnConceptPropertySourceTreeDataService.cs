namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The own concept property source tree data service of one user's API context.
/// </summary>
public interface IOwnConceptPropertySourceTreeDataService : IDataService
{
}

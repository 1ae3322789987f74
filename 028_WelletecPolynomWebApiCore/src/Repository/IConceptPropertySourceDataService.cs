namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The concept property source data service of one user's API context.
/// </summary>
public interface IConceptPropertySourceDataService : IDataService
{
}

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The measure tree data service of one user's API context.
/// </summary>
public interface IMeasureTreeDataService : IDataService
{
}

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The measure unit data service of one user's API context.
/// </summary>
public interface IMeasureUnitDataService : IDataService
{
}

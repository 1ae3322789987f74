namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The formula tree data service of one user's API context.
/// </summary>
public interface IFormulaTreeDataService : IDataService
{
}

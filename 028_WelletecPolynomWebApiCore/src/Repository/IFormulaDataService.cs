namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The formula data service of one user's API context.
/// </summary>
public interface IFormulaDataService : IDataService
{
}

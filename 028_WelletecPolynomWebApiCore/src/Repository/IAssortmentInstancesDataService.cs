namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The assortment instances data service of one user's API context.
/// </summary>
public interface IAssortmentInstancesDataService : IDataService
{
}

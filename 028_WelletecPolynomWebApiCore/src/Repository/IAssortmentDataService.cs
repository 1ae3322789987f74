namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The assortment data service of one user's API context.
/// </summary>
public interface IAssortmentDataService : IDataService
{
}

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The property data service of one user's API context.
/// </summary>
public interface IPropertyDataService : IDataService
{
}

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The property search data service of one user's API context.
/// </summary>
public interface IPropertySearchDataService : IDataService
{
}

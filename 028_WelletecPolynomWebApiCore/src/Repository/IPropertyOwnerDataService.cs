namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The property owner data service of one user's API context.
/// </summary>
public interface IPropertyOwnerDataService : IDataService
{
}

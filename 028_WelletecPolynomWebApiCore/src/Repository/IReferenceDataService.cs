namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The reference data service of one user's API context.
/// </summary>
public interface IReferenceDataService : IDataService
{
}

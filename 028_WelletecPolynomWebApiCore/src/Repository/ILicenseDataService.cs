namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The license data service of one user's API context.
/// </summary>
public interface ILicenseDataService : IDataService
{
}

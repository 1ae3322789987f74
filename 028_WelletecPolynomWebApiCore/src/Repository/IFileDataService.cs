namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The file data service of one user's API context.
/// </summary>
public interface IFileDataService : IDataService
{
}

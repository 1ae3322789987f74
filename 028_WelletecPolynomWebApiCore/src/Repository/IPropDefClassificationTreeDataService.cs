namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The prop def classification tree data service of one user's API context.
/// </summary>
public interface IPropDefClassificationTreeDataService : IDataService
{
}

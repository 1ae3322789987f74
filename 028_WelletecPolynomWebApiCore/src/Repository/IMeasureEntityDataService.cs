namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The measure entity data service of one user's API context.
/// </summary>
public interface IMeasureEntityDataService : IDataService
{
}

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository.Anonymous;

/// <summary>
/// The anonymous measure entity data service of the API context without a signed-in user.
/// </summary>
public interface IAnonymousMeasureEntityDataService : IDataService
{
}

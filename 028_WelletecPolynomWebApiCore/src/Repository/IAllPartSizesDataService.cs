namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The all part sizes data service of one user's API context.
/// </summary>
public interface IAllPartSizesDataService : IDataService
{
}

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The standard sizes data service of one user's API context.
/// </summary>
public interface IStandardSizesDataService : IDataService
{
}

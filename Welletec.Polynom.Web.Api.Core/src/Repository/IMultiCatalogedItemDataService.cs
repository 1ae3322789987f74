namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The multi cataloged item data service of one user's API context.
/// </summary>
public interface IMultiCatalogedItemDataService : IDataService
{
}

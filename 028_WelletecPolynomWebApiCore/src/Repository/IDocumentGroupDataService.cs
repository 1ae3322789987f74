namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The document group data service of one user's API context.
/// </summary>
public interface IDocumentGroupDataService : IDataService
{
}

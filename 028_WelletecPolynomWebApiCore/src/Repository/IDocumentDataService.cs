namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The document data service of one user's API context.
/// </summary>
public interface IDocumentDataService : IDataService
{
}

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The document owner data service of one user's API context.
/// </summary>
public interface IDocumentOwnerDataService : IDataService
{
}

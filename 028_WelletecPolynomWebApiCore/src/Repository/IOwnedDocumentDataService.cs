namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The owned document data service of one user's API context.
/// </summary>
public interface IOwnedDocumentDataService : IDataService
{
}

/*
 * Declares linking and unlinking of many documents to one owner object. Both take the owner and a
 * sequence of document identifiers and return the owned-document entries as an IEnumerable.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The document owner data service of one user's API context.
/// </summary>
public interface IDocumentOwnerDataService : IDataService
{
    Task<IEnumerable<IOwnedDocument>> LinkDocumentsAsync(IIdentifiableObject documentOwnerObject, IEnumerable<IIdentifiableObject> documentObjects, CancellationToken cancellationToken = default);

    Task<IEnumerable<IOwnedDocument>> UnlinkDocumentsAsync(IIdentifiableObject documentOwnerObject, IEnumerable<IIdentifiableObject> documentObjects, CancellationToken cancellationToken = default);
}

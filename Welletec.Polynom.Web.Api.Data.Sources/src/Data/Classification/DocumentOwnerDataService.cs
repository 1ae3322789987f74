/*
 * Links and unlinks documents to a document owner in the Polynom session, then returns the owner's
 * resulting document list. Each public method first resolves the owner through
 * Session.GetDocumentOwner. It then runs a per-document loop inside BackgroundTransaction with the
 * caller's cancellation token, checking that each document exists and is writable before changing
 * the link. After that call returns, both methods map AllDocuments to IOwnedDocument and mark an
 * entry as inherited when its owner differs from the requested owner.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.DocumentOwners;
using Welletec.Polynom.Web.Api.Data.Sources.Extensions;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using Welletec.Polynom.Web.Exceptions;

using Microsoft.Extensions.Logging;

using IOwnedDocument = Welletec.Polynom.Web.Api.Client.Interfaces.IOwnedDocument;
using IDocument = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDocument;

namespace Welletec.Polynom.Web.Api.Data.Sources.Data.Classification;

/// <summary>
/// Класс DocumentOwnerDataService.<br/>
/// Реализует доступ к ApiDocumentOwner.
/// </summary>
/// <seealso cref="Welletec.Polynom.Web.Api.Data.Sources.Data.DataService" />
/// <seealso cref="Welletec.Polynom.Web.Api.Data.Interfaces.Repository.IDocumentOwnerDataService" />
public class DocumentOwnerDataService : DataService<IIdentifiableObject>, IDocumentOwnerDataService
{
    /// <summary>
    /// Источник журналирования
    /// </summary>
    public ILogger<DocumentOwnerDataService> Logger { get; }

    /// <summary>
    /// Инициализация класса <see cref="DocumentOwnerDataService" />.
    /// </summary>
    /// <param name="logger">Logger</param>
    /// <param name="session">Сессия Polynom</param>
    public DocumentOwnerDataService(ILogger<DocumentOwnerDataService> logger, ISession session) : base(session)
    {
        Logger = logger;
    }

    public async Task<IEnumerable<IOwnedDocument>> LinkDocumentsAsync(IIdentifiableObject documentOwnerObject, IEnumerable<IIdentifiableObject> documentObjects, CancellationToken cancellationToken = default)
    {
        // The awaited task is already complete, so everything below runs synchronously before the
        // returned task completes.
        await Task.CompletedTask;

        // An owner that cannot be resolved stops the call before any transaction is started.
        var documentOwner = Session.GetDocumentOwner(documentOwnerObject);
        if (documentOwner is null)
        {
            throw DataNotFoundException.DocumentOwner();
        }

        BackgroundTransaction(Session, () =>
        {
            // Documents are handled in input order; the first missing or read-only one throws out
            // of the callback, so later documents in the list are not reached.
            foreach (var documentsObject in documentObjects)
            {
                IDocument? doc = null;

                // A plain document identifier is loaded directly; any type other than Document or
                // MultiCatalogedItem leaves doc null and ends in the not-found error below.
                if (documentsObject.TypeId == Plugins.Contracts.Interfaces.Enums.IdentifiableObjectType.Document)
                {
                    doc = Session.Objects.Get<IDocument>(documentsObject.ToApiIdentifier());
                }
                else if (documentsObject.TypeId == Plugins.Contracts.Interfaces.Enums.IdentifiableObjectType.MultiCatalogedItem)
                {
                    var multiCatalogedItem = Session.Objects.Get<IMultiCatalogedItem>(documentsObject.ToApiIdentifier());

                    if (multiCatalogedItem is null)
                        throw DataNotFoundException.Document();

                    // The cataloged item itself must be writable, and the document it belongs to
                    // is checked for write access again below.
                    if (!multiCatalogedItem.WriteAccess)
                        throw new AccessDeniedException();

                    // The item's GroupPropertyOwner is used as the document; if that owner is not
                    // an IDocument, the cast yields null and the not-found check fires.
                    doc = multiCatalogedItem.GroupPropertyOwner as IDocument;
                }

                if (doc is null)
                {
                    throw DataNotFoundException.Document();
                }

                if (!doc.WriteAccess)
                {
                    throw new AccessDeniedException();
                }

                documentOwner.LinkDocument(doc);
            }
        }, cancellationToken);

        // Null entries are dropped before mapping. IsInherited compares identifiers: for a request
        // on owner A, a document whose DocumentOwner is A gets false, and one owned by B gets
        // true.
        var documents = documentOwner.AllDocuments.Where(d => d != null).Select(c => OwnedDocumentMapper.ToOwnedDocument(c)).ToList();
        documents.ForEach(doc => doc.IsInherited = !doc.DocumentOwner.ToApiIdentifier().Equals(documentOwnerObject.ToApiIdentifier()));
        return documents;
    }
    /// <summary>
    /// Unlike linking, each identifier is loaded only as an IDocument, so a MultiCatalogedItem
    /// identifier is not resolved to its owning document here.
    /// </summary>
    public async Task<IEnumerable<IOwnedDocument>> UnlinkDocumentsAsync(IIdentifiableObject documentOwnerObject, IEnumerable<IIdentifiableObject> documentObjects, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        var documentOwner = Session.GetDocumentOwner(documentOwnerObject);
        if (documentOwner is null)
        {
            throw DataNotFoundException.DocumentOwner();
        }

        BackgroundTransaction(Session, () =>
        {
            foreach (var documentsObject in documentObjects)
            {
                var doc = Session.Objects.Get<IDocument>(documentsObject.ToApiIdentifier());
                if(doc is null)
                {
                    throw DataNotFoundException.Document();
                }

                if (!doc.WriteAccess)
                {
                    throw new AccessDeniedException();
                }

                documentOwner.UnlinkDocument(doc);
            }
        }, cancellationToken);

        var documents = new List<IOwnedDocument>();
        // Here entries are filtered after mapping: a document the mapper turns into null is
        // skipped, and the rest get the same inherited flag as in linking.
        foreach (var ownedDocument in documentOwner.AllDocuments)
        {
            var document = OwnedDocumentMapper.ToOwnedDocument(ownedDocument);
            if (document != null)
            {
                document.IsInherited = !documentOwnerObject.ToApiIdentifier().Equals(document.DocumentOwner.ToApiIdentifier());
                documents.Add(document);
            }
        }

        return documents;
    }
}

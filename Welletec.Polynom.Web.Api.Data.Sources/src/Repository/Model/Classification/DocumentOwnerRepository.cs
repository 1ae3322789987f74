/*
 * Links and unlinks documents on a document owner in the session's object store and returns the
 * owner's resulting document list. Each method resolves the owner first and throws if it is
 * missing. It then performs every link or unlink inside Transaction and reads AllDocuments only
 * afterwards, so the result reflects the changes just made. Every target must resolve to a
 * document with WriteAccess, otherwise the loop stops with DataNotFoundException or
 * AccessDeniedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.DocumentOwners;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.DocumentOwners;
using Welletec.Polynom.Web.Api.Data.Sources.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;
using IDocumentOwner = Welletec.Polynom.Api.IDocumentOwner;
using IOwnedDocument = Welletec.Polynom.Web.Api.Data.Interfaces.Models.DocumentOwners.IOwnedDocument;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.Classification;

public class DocumentOwnerRepository : Repository<IIdentifiableObject>, IDocumentOwnerRepository
{
    public ILogger<DocumentOwnerRepository> Logger { get; }

    public DocumentOwnerRepository(ILogger<DocumentOwnerRepository> logger, ISession session) : base(session)
    {
        Logger = logger;
    }

    /// <summary>
    /// Each item may name a document directly or a group that stands for a document.
    /// </summary>
    public async Task<IEnumerable<IOwnedDocument>> LinkDocumentsAsync(IIdentifiableObject documentOwnerObject, 
        IEnumerable<IIdentifiableObject> documentObjects, CancellationToken cancellationToken = default)
    {
        return await Run(() =>
        {
            var documentOwner = Session.Objects.Get<IDocumentOwner>(CreateApiIdentifier(documentOwnerObject));
            if (documentOwner is null)
                throw DataNotFoundException.DocumentOwner();

            Transaction(Session,
                action: () =>
                {
                    foreach (var item in documentObjects)
                    {
                        IDocument? linkedDocument = null;
                        // Only Document and Group type ids are resolved. Any other type leaves
                        // linkedDocument null and ends in the not-found check below.
                        if (item.TypeId == IdentifiableObjectType.Document)
                        {
                            linkedDocument = Session.Objects.Get<IDocument>(CreateApiIdentifier(item));
                        }
                        else if (item.TypeId == IdentifiableObjectType.Group)
                        {
                            var group = Session.Objects.Get<IMultiCatalogedItem>(CreateApiIdentifier(item));
                            if (group is null)
                                throw DataNotFoundException.Document();
                            
                            // A group needs write access itself, and the document it resolves to
                            // is checked again further down.
                            if(!group.WriteAccess) 
                                throw new AccessDeniedException();

                            // The group's GroupPropertyOwner is used as the document to link. If
                            // it is not an IDocument, the cast gives null and the not-found check
                            // below throws.
                            linkedDocument = group.GroupPropertyOwner as IDocument;
                        }
                        
                        if (linkedDocument is null)
                            throw DataNotFoundException.Document();

                        if(!linkedDocument.WriteAccess) 
                            throw new AccessDeniedException();
                        
                        documentOwner.LinkDocument(linkedDocument);
                    }
                },
                cancellationToken: cancellationToken
            );

            // Null entries in AllDocuments are dropped before mapping.
            var d = documentOwner.AllDocuments.Where(c => c != null).Select(c => c.ToOwnedDocument()).ToList();
            // A document counts as inherited when its owner's identifier differs from the
            // requested owner's. For example, a document reached through another owner gets
            // IsInherited true, while one linked directly here gets false.
            d.ForEach(doc => doc.IsInherited = !doc.DocumentOwner.ToApiIdentifier().Equals(documentOwnerObject.ToApiIdentifier()));
            return d;

        },  cancellationToken);
    }

    /// <summary>
    /// Only document identifiers are resolved here, with no group branch. An item that is not found
    /// as an IDocument throws DataNotFoundException.
    /// </summary>
    public async Task<IEnumerable<IOwnedDocument>> UnlinkDocumentsAsync(IIdentifiableObject documentOwnerObject, 
        IEnumerable<IIdentifiableObject> documentObjects, CancellationToken cancellationToken = default)
    {
        return await Run(() =>
        {
            var documentOwner = Session.Objects.Get<IDocumentOwner>(CreateApiIdentifier(documentOwnerObject));
            if (documentOwner is null)
                throw DataNotFoundException.DocumentOwner();
            
            Transaction(Session,
                action: () =>
                {
                    foreach (var item in documentObjects)
                    {
                        var linkedDocument = Session.Objects.Get<IDocument>(CreateApiIdentifier(item));
                        
                        if (linkedDocument is null)
                            throw DataNotFoundException.Document();
                        
                        if(!linkedDocument.WriteAccess) 
                            throw new AccessDeniedException();
                        
                        documentOwner.UnlinkDocument(linkedDocument);
                    }
                },
                cancellationToken: cancellationToken
            );

            // Returns the owner's remaining documents after the unlinks, skipping null entries.
            // IsInherited is not adjusted here.
            return documentOwner.AllDocuments.Where(c=> c!= null).Select(c => c.ToOwnedDocument()).ToList();

        }, cancellationToken);
    }
}

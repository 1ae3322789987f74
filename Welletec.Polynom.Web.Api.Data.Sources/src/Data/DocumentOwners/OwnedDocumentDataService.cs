/*
 * Lists the documents attached to an element group or to an element, reading them synchronously
 * through the wrapper session inherited from DataService. Both public methods follow the same
 * path. They resolve the owner from the request identifier or throw DataNotFoundException, then
 * walk its AllDocuments. They drop Forbidden documents when the current user's ViewApplicableOnly
 * option is on, map each remaining entry with OwnedDocumentMapper, and flag it as inherited when
 * its owner differs from the requested one.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using Welletec.Polynom.Web.Api.Data.Sources.Extensions;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.DocumentOwners;
using Welletec.Polynom.Web.Exceptions;

using Microsoft.Extensions.Logging;

using IOwnedDocument = Welletec.Polynom.Web.Api.Client.Interfaces.IOwnedDocument;

namespace Welletec.Polynom.Web.Api.Data.Sources.Data.DocumentOwners;

/// <inheritdoc cref="IOwnedDocumentDataService"/>
public class OwnedDocumentDataService : DataService<IOwnedDocument>, IOwnedDocumentDataService
{
    public ILogger<OwnedDocumentDataService> Logger { get; }
    
    /// <summary>
    /// Конструктор
    /// </summary>
    public OwnedDocumentDataService(ILogger<OwnedDocumentDataService> logger, ISession session) : base(session)
    {
        Logger = logger;
    }

    /// <inheritdoc/>
    public async Task<List<IOwnedDocument>> GetByElementGroupAsync(IIdentifierRequest request,
        CancellationToken cancellationToken = default)
    {
        // The completed task only satisfies the async signature; all the work below runs
        // synchronously on the caller's thread.
        await Task.CompletedTask;
        List<IOwnedDocument> documents = new List<IOwnedDocument>();

        var elementGroup = Session.Objects.Get<IGroup>(request.ToApiIdentifier());
        if (elementGroup == null)
        {
            throw DataNotFoundException.ElementGroup();
        }

        // Once the group is known to exist, a null or empty collection yields an empty list rather
        // than an error.
        if (elementGroup.AllDocuments is null || elementGroup.AllDocuments.Count == 0)
            return documents;

        // The option is read once per call, so a single user setting governs the whole list.
        var isViewApplicableOnly = Session.SecurityManager.CurrentUser.Options.ViewApplicableOnly;
        
        foreach (var ownedDocument in elementGroup.AllDocuments)
        {
            if (isViewApplicableOnly && ownedDocument.Document.Applicability == Applicability.Forbidden)
                continue;
            var document = OwnedDocumentMapper.ToOwnedDocument(ownedDocument);
            // Entries that the mapper turns into null are left out of the result.
            if (document != null)
            {
                // IsInherited is true whenever the document owner's identifier differs from the
                // requested one. For example, a group holding one document it owns and one owned
                // elsewhere yields false for the first and true for the second.
                document.IsInherited = !request.ToApiIdentifier().Equals(document.DocumentOwner.ToApiIdentifier());
                documents.Add(document);
            }
        }

        return documents;
    }
    
    /// <inheritdoc/>
    public async Task<List<IOwnedDocument>> GetByElementAsync(IIdentifierRequest request,
        CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        // Unlike the group lookup, the element is resolved through a session extension rather than
        // through Session.Objects.Get.
        var element = Session.GetElementOwner(request);
        if (element == null)
        {
            throw DataNotFoundException.Element();
        }

        if (element.AllDocuments == null || element.AllDocuments.Count == 0)
            return new List<Welletec.Polynom.Web.Api.Client.Interfaces.IOwnedDocument>();

        var isViewApplicableOnly = Session.SecurityManager.CurrentUser.Options.ViewApplicableOnly;

        List<IOwnedDocument> documents = new List<IOwnedDocument>();
        foreach (var ownedDocument in element.AllDocuments)
        {
            if (isViewApplicableOnly && ownedDocument.Document.Applicability == Applicability.Forbidden)
                continue;
            var document = OwnedDocumentMapper.ToOwnedDocument(ownedDocument);
            if (document != null)
            {
                document.IsInherited = !request.ToApiIdentifier().Equals(document.DocumentOwner.ToApiIdentifier());
                documents.Add(document);
            }
        }

        return documents;
    }
}

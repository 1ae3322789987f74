/*
 * Lists the documents attached to an element group or to an element, both looked up in the session
 * by the request's identifier. Each method throws a not-found exception when that object is
 * missing and returns an empty list when it has no documents. When the current user's
 * ViewApplicableOnly option is set, documents whose applicability is Forbidden are dropped. Each
 * remaining entry is mapped, entries the mapper returns null for are skipped, and each kept entry
 * is marked as inherited when its owner is not the requested object.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.DocumentOwners;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.DocumentOwners;
using Welletec.Polynom.Web.Api.Data.Sources.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.DocumentOwners;

public class OwnedDocumentRepository : Repository<IOwnedDocument>, IOwnedDocumentRepository
{
	public ILogger<OwnedDocumentRepository> Logger { get; }

	public OwnedDocumentRepository(ILogger<OwnedDocumentRepository> logger, Welletec.Polynom.Api.ISession session) : base(session)
	{
		this.Logger = logger;
	}

	public async Task<List<IOwnedDocument>> GetByElementGroupAsync(IIdentifierRequest request, CancellationToken cancellationToken = default) =>
		await Run<List<IOwnedDocument>>(() =>
		{
			List<IOwnedDocument> result = new List<IOwnedDocument>();
			var elementGroup = Session.Objects.Get<Welletec.Polynom.Api.IGroup>(request.ToApiIdentifier()) ?? throw DataNotFoundException.ElementGroup();
			if (elementGroup.AllDocuments == null || elementGroup.AllDocuments.Count == 0)
				return result;
			// The option is read once per call, before the loop. When it is false, the filter
			// below lets every document through whatever its applicability.
			bool viewApplicableOnly = Session.SecurityManager.CurrentUser.Options.ViewApplicableOnly;
			foreach (var documentOwner in elementGroup.AllDocuments)
			{
				if (!viewApplicableOnly || documentOwner.Document.Applicability != Welletec.Polynom.Api.Applicability.Forbidden)
				{
					// A null mapping result means the entry is silently left out, so the list can
					// be shorter than AllDocuments even with the filter off.
					IOwnedDocument? documentsOwner = OwnedDocumentMapper.ToOwnedDocument(documentOwner);
					if (documentsOwner != null)
					{
						// The flag compares owner identifiers, not object references. Requesting
						// group G returns G's own documents with IsInherited false, and documents
						// whose owner has another identifier with IsInherited true.
						documentsOwner.IsInherited = !request.ToApiIdentifier().Equals(documentsOwner.DocumentOwner.ToApiIdentifier());
						result.Add(documentsOwner);
					}
				}
			}

			return result;
		}, cancellationToken);

	public async Task<List<IOwnedDocument>> GetByElementAsync(IIdentifierRequest request, CancellationToken cancellationToken = default) =>
		await Run<List<IOwnedDocument>>(() =>
		{
			List<IOwnedDocument> result = new List<IOwnedDocument>();
			var element = Session.Objects.Get<Welletec.Polynom.Api.IElement>(request.ToApiIdentifier()) ?? throw DataNotFoundException.Element();
			if (element.AllDocuments == null || element.AllDocuments.Count == 0)
				return result;
			// Same filtering and mapping as the group method, but for a single element and its own
			// not-found exception.
			bool viewApplicableOnly = Session.SecurityManager.CurrentUser.Options.ViewApplicableOnly;
			foreach (var documentOwner in element.AllDocuments)
			{
				if (!viewApplicableOnly || documentOwner.Document.Applicability != Welletec.Polynom.Api.Applicability.Forbidden)
				{
					IOwnedDocument? documentsOwner = OwnedDocumentMapper.ToOwnedDocument(documentOwner);
					if (documentsOwner != null)
					{
						// An element's own documents get IsInherited false, and documents reported
						// by AllDocuments under another owner get true.
						documentsOwner.IsInherited = !request.ToApiIdentifier().Equals(documentsOwner.DocumentOwner.ToApiIdentifier());
						result.Add(documentsOwner);
					}
				}
			}

			return result;
		}, cancellationToken);
}

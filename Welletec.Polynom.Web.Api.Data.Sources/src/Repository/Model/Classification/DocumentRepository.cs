using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Classification;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Document;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Element;
using Welletec.Polynom.Web.Api.Data.Sources.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Welletec.Polynom.Web.Localization.Resources;
using Microsoft.Extensions.Logging;
using IDocument = Welletec.Polynom.Web.Api.Data.Interfaces.Models.Classification.IDocument;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.Classification;

public class DocumentRepository : LocateableObjectRepository<IDocument>, IDocumentRepository
{
    public ILogger<DocumentRepository> Logger { get; }

    private readonly object _locker = new();

    public DocumentRepository(ILogger<DocumentRepository> logger, ISession session) : base(session)
    {
        Logger = logger;
    }

    /// <inheritdoc />
    public override async Task<IDocument> GetByIdAsync(IGetByIdRequest request, CancellationToken cancellationToken = default)
    {
        var document = await GetByIdentifierAsync<Welletec.Polynom.Api.IDocument>(request, DocumentMapper.ToDocument, cancellationToken);
        // The single-object readers never return null: a null result from the base lookup becomes
        // DataNotFoundException.Document, so callers can use the returned model directly.
        if (document is null) throw DataNotFoundException.Document();
        return document;
    }

    /// <inheritdoc />
    public async Task<IDocument> GetByUidAsync(string uid, CancellationToken cancellationToken = default)
    {
        var document = await GetByUidAsync<Welletec.Polynom.Api.IDocument>(uid, DocumentMapper.ToDocument, cancellationToken);
        if (document is null) throw DataNotFoundException.Document();
        return document;
    }

    /// <inheritdoc />
    public override async Task<IDocument> GetByLocationAsync(string location, CancellationToken cancellationToken = default)
    {
        var document = await GetLocateableObjectAsync<Welletec.Polynom.Api.IDocument>(location, DocumentMapper.ToDocument, cancellationToken);
        if (document is null) throw DataNotFoundException.Document();
        return document;
    }

    private bool CanAddToResult(IApiObject apiObject, bool viewApplicableOnly = false)
    {
        if (apiObject is null) return false;
        // Null is rejected, and any object that is not an IApplicableApiObject always passes. An
        // applicable object is dropped only when viewApplicableOnly is true and its Applicability
        // is Forbidden; for example, a Forbidden document passes when the flag is false but is
        // skipped when it is true.
        return apiObject is not IApplicableApiObject applicableApiObject || (!viewApplicableOnly || applicableApiObject.Applicability != Applicability.Forbidden);
    }

    /// <inheritdoc />
    public async Task<List<IDocument>> GetByDocumentGroupAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        return await Run(() =>
        {
            var documents = new List<IDocument>();
            var group = Session.Objects.Get<IDocumentGroup>(request.ToApiIdentifier());
            // A missing group yields an empty list rather than an error, unlike GetByElementAsync,
            // which throws when the element is missing.
            if (group is null) return documents;

            // The current user's ViewApplicableOnly option is read once, before the loop, and
            // applied to every document in the group.
            var getViewApplicableOnly = Session.SecurityManager.CurrentUser.Options.ViewApplicableOnly;
            foreach (var document in group.Documents)
            {
                if (CanAddToResult(document, getViewApplicableOnly))
                {
                    var documentModel = DocumentMapper.ToDocument(document);
                    documents.Add(documentModel);
                }
            }

            return documents;
        }, cancellationToken);
    }

    /// <inheritdoc />
    public async Task<List<IDocument>> GetByElementAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        return await Run(() =>
        {
            var documents = new List<IDocument>();
            var element = Session.Objects.Get<IElement>(request.ToApiIdentifier());
            if (element is null) throw DataNotFoundException.Element();
            // Documents attached to an element are mapped without the CanAddToResult applicability
            // filter, so Forbidden documents are included here.
            if (element.Documents is null || element.Documents?.Count == 0) return documents;

            foreach (var document in element.Documents)
            {
                var documentModel = DocumentMapper.ToDocument(document);
                documents.Add(documentModel);
            }

            return documents;
        }, cancellationToken);
    }

    /// <inheritdoc />
    public async Task<List<IDocument>> GetByElementGroupAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        return await Run(() =>
        {
            var documents = new List<IDocument>();
            var elementGroup = Session.Objects.Get<IGroup>(request.ToApiIdentifier());
            if (elementGroup is null) return documents;

            var getViewApplicableOnly = Session.SecurityManager.CurrentUser.Options.ViewApplicableOnly;
            // Each entry of AllDocuments is projected to its Document, and the filter then sees
            // that document; a null Document is rejected by CanAddToResult.
            foreach (var document in elementGroup.AllDocuments.Select(x => x.Document))
            {
                if (CanAddToResult(document, getViewApplicableOnly))
                {
                    var documentModel = DocumentMapper.ToDocument(document);
                    documents.Add(documentModel);
                }
            }

            return documents;
        }, cancellationToken);
    }

    /// <inheritdoc />
    public async Task<List<IClassificationObject>> GetUsages(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        return await Run(() =>
        {
            var usages = new List<IClassificationObject>();
            var document = Session.Objects.Get<Welletec.Polynom.Api.IDocument>(request.ToApiIdentifier());
            if (document is null) return usages;

            var getViewApplicableOnly = Session.SecurityManager.CurrentUser.Options.ViewApplicableOnly;
            foreach (var documentOwner in document.DocumentOwners)
            {
                if (CanAddToResult(documentOwner, getViewApplicableOnly))
                {
                    // Document owners are converted to classification objects rather than document
                    // models, because usages can be objects of different types.
                    var documentModel = documentOwner.ToClassificationObject();
                    usages.Add(documentModel);
                }
            }

            foreach (var parentGroup in document.ParentGroups)
            {
                // The document's owner base group is skipped so it is not listed as a usage; only
                // its other parent groups that pass the filter are added.
                if (parentGroup == document.OwnerBaseGroup) continue;
                if (CanAddToResult(parentGroup, getViewApplicableOnly))
                {
                    var documentModel = parentGroup.ToClassificationObject();
                    usages.Add(documentModel);
                }
            }

            // Owners and groups are ordered by TypeId. List.Sort is not stable, so the relative
            // order of usages that share a TypeId is not kept.
            usages.Sort((x, y) => x.TypeId.CompareTo(y.TypeId));
            
            return usages;
        }, cancellationToken);
    }

    /// <inheritdoc />
    public async Task<IDocument> CreateAsync(ICreateDocumentRequest request, CancellationToken cancellationToken = default)
    {
        return await TransactionAsync(Session, async () =>
        { 
        
            var documentGroup = Session.Objects.Get<IDocumentGroup>(request.ParentGroup.ToApiIdentifier());
            // The parent group must exist before the name check runs, so a bad parent reports
            // DocumentGroup not found rather than a duplicate error.
            if (documentGroup is null) throw DataNotFoundException.DocumentGroup();

            // FindDocumentWithSameName is passed to the base duplicate-name check. A false result
            // rejects the request with 403 Forbidden before any document is created.
            if (!CanCreateObjectWithDuplicateName(FindDocumentWithSameName, request.Name))
            {
                throw new ApiException(System.Net.HttpStatusCode.Forbidden, ErrorStrings.CreatingDuplicatesIsNotAllowed);
            }

            var document = documentGroup.CreateDocument(request.Name);
            // The new document is read back through GetByIdAsync inside the same transaction, so
            // the returned model comes from the stored object and a failed lookup throws.
            return await GetByIdAsync(document.ToGetByIdRequest(), cancellationToken);
        }, cancellationToken);
    }

    /// <inheritdoc />
    public async Task<IDocument> UpdateAsync(IUpdateDocumentRequest request, CancellationToken cancellationToken = default)
    {
        return await TransactionAsync(Session, () =>
        {

            var document = Session.Objects.Get<Welletec.Polynom.Api.IDocument>(request.ToApiIdentifier());
            if (document is null) throw DataNotFoundException.Document();

            // The name changes only when the request carries one. Any existing match blocks the
            // rename, except when the requested name is this document's own current name.
            if (request.Name.HasValue)
            {
                // The first test uses ordinal, case-sensitive equality. Resubmitting "Spec" for a
                // document named "Spec" skips the search, while "spec" goes through the duplicate
                // check.
                if (request.Name.Value == document.Name || CanCreateObjectWithDuplicateName(FindDocumentWithSameName, request.Name.Value))
                {
                    document.Name = request.Name.Value;
                }
                else
                {
                    throw new ApiException(System.Net.HttpStatusCode.Forbidden, ErrorStrings.CreatingDuplicatesIsNotAllowed);
                }
            }

            // When the request carries no name, the document is returned unchanged, mapped from
            // its current state.
            return DocumentMapper.ToDocument(document);
        }, cancellationToken);
    }

    /// <summary>
    /// Deletion is shared by the single and bulk delete paths, and a missing document throws
    /// instead of being ignored.
    /// </summary>
    private void Delete(IIdentifiableObject identifier)
    {
        var document = Session.Objects.Get<Welletec.Polynom.Api.IDocument>(identifier.ToApiIdentifier());
        if (document is null) throw DataNotFoundException.Document();
        document.Delete();
    }

    /// <inheritdoc />
    public async Task DeleteAsync(IDeleteRequest request, CancellationToken cancellationToken)
    {
        await TransactionAsync(Session, () => Delete(request), cancellationToken);
    }

    /// <inheritdoc />
    public async Task DeleteManyAsync(IDeleteManyRequest request, CancellationToken cancellationToken)
    {
        // All deletions run inside one TransactionAsync call, in request order. The first
        // identifier that cannot be found throws, and the remaining identifiers are not processed.
        await TransactionAsync(Session, () =>
        {
            foreach (var document in request.Identifiers)
            {
                Delete(document);
            }
        }, cancellationToken);
    }

    private bool FindDocumentWithSameName(string documentName)
    {
        // The search uses the known element concept and its display-name property definition, not
        // any property that belongs only to documents.
        var concept = Session.Objects.GetKnownConcept(KnownConceptKind.RdElement);
        var propertyDefinition = Session.Objects.GetKnownPropertyDefinition(KnownPropertyDefinitionKind.ElementDisplayName);

        var propertySource = GetPropertySource(concept, propertyDefinition);
        var documentConceptSource = concept.GetConceptPropertySource(propertySource);
        // The value data is built only when the display-name definition is a string property
        // definition; otherwise propertyValueData is null.
        var propertyValueData = (propertyDefinition as IStringPropertyDefinition)?.CreateStringPropertyValueData(documentName);

        // The condition matches any owner whose display name contains the given text, compared
        // ordinally and ignoring case; the exact name is compared below.
        var simpleCondition = Session.Objects.CreateSimpleCondition(
            documentConceptSource,
            SearchConditionOperator.Contain,
            propertyValueData,
            StringCompareOptions.OrdinalIgnoreCase,
            null,
            ObjectStorageType.Temporary);

        // The condition is intersected with a document scope object fetched by a fixed identifier,
        // which limits the candidate owners before the exact check.
        var searchScope = Session.Objects.Get<IPropertyOwnerScope>(ApiObjectIdentifier.Create(1, ObjectType.DocumentScope));

        // A match counts only when its owner is a document whose name equals the given text,
        // ignoring case, so elements or other owners that share the display name do not block the name.
        foreach (var scopeItem in simpleCondition.Intersect(searchScope).GetPropertyOwnerScopeItems<IPropertyOwner>(false))
        {
            // Because the search operator is Contain, a search for "Pump" also returns "Pump
            // Manual"; the exact OrdinalIgnoreCase comparison accepts only "pump" or "PUMP". The
            // method returns true on the first match.
            if (scopeItem.PropertyOwner is Welletec.Polynom.Api.IDocument document
                && string.Equals(document.Name, documentName, StringComparison.OrdinalIgnoreCase)) return true;
        }

        return false;
    }

    /// <summary>
    /// The concept's property sources are searched in order for the first source whose Definition
    /// is the given display-name definition, compared by reference equality.
    /// </summary>
    private IPropertySource GetPropertySource(IConcept concept, IPropertyDefinition elementDisplayNamePropDef)
    {
        IPropertySource? displayNameSource = null;
        foreach (var item in concept.AllPropertySources)
        {
            if (item.Definition == elementDisplayNamePropDef)
            {
                displayNameSource = item;
                break;
            }
        }

        if (displayNameSource is null)
        {
            // A concept with no source for the display-name definition throws here, which fails
            // the whole create or rename call before any search is run.
            throw new Exception();
        }

        return displayNameSource;
    }


}

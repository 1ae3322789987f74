using System.Runtime.CompilerServices;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using ApiObjectIdentifier = Welletec.Polynom.Wrapper.FullMdm.Classes.ApiObjectIdentifier;
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;
using Welletec.Polynom.Web.Api.Data.Reflection.Responses.PropertyOwners;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Sources.Common;
using Welletec.Polynom.Web.Api.Data.Sources.Extensions;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Welletec.Polynom.Web.Localization.Resources;
using Microsoft.Extensions.Logging;
using IDocument = Welletec.Polynom.Web.Api.Client.Interfaces.IDocument;
using EvaluationMode = Welletec.Polynom.Web.Api.Client.Enums.EvaluationMode;
using IConcept = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IConcept;
using IPropertyDefinition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyDefinition;
using IPropertySource = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertySource;
using IDocumentGroup = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDocumentGroup;
using IDocumentOwner = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDocumentOwner;
using IElement = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElement;
using IFormula = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IFormula;
using IPropertyOwnerScope = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyOwnerScope;
using ISerialNumberOwner = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ISerialNumberOwner;
using IStringPropertyDefinition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IStringPropertyDefinition;
using Applicability = Welletec.Polynom.Wrapper.FullMdm.Enums.Applicability;

namespace Welletec.Polynom.Web.Api.Data.Sources.Data.Classification;

/// <summary>
/// The <see cref="IDocument"/> service.
/// </summary>
public class DocumentDataService: LocateableObjectDataService<IDocument>, IDocumentDataService
{
    /// <summary>
    /// Absolute code of the contract that GetTemplateAsync must find among the template's
    /// contracts; if it is missing, the template call fails with a not-found concept error.
    /// </summary>
    private const string DocumentContractAbsoluteCode = "c:@NameAndDescription::c:@Document";
    
    /// <summary>
    /// Absolute code of the property definition that GetTemplateAsync looks up inside that contract
    /// to hold the document type.
    /// </summary>
    private const string DocumentTypePropertyAbsoluteCode = "c:@NameAndDescription::c:@Document::pd:@DocumentType";
    
    /// <summary>
    /// Enum value text that GetTemplateAsync writes into the template as the document type, both as
    /// a present value and as the property's default.
    /// </summary>
    private const string DocumentTypeValue = "Документ";
    
    /// <summary>
    /// Used only by CreateWithValuesAsync, where it is passed to the helper that turns request
    /// values into property value data.
    /// </summary>
    private readonly IFileManagerService _fileManagerService;

    /// <summary>
    /// The <see cref="Logger"/>.
    /// </summary>
    public ILogger<DocumentDataService> Logger { get; }

    private readonly object _locker = new ();
    
    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="logger">The <see cref="ILogger"/>.</param>
    /// <param name="session">The <see cref="ISession"/>.</param>
    /// <param name="fileManagerService">The <see cref="_fileManagerService"/>.</param>
    public DocumentDataService(ILogger<DocumentDataService> logger, ISession session, IFileManagerService fileManagerService) 
        : base(session)
    {
        Logger = logger;
        _fileManagerService = fileManagerService;
    }
    
    /// <inheritdoc cref="IDocumentDataService.GetTemplateAsync"/>
    public async Task<IPropertyOwnerResponse> GetTemplateAsync(
        IIdentifierRequest request,
        CancellationToken cancellationToken = default)
    {
        // The method does its work synchronously; awaiting a completed task only lets it keep its
        // async signature, and the same pattern recurs in the methods below.
        await Task.CompletedTask;

        // The request must identify a document group; a null lookup result ends the call with a
        // not-found document group error.
        var apiDocumentGroup = Session.Objects.Get<IDocumentGroup>(request.ToApiIdentifier());
        if (apiDocumentGroup is null)
        {
            throw DataNotFoundException.DocumentGroup();
        }
        
        // The concept behind each appointed concept of the group becomes a contract of the empty
        // template.
        var apiConcepts = new List<IConcept>();
        foreach (var apiAppointedConcept in apiDocumentGroup.AllAppointedConcepts)
        {
            apiConcepts.Add(apiAppointedConcept.Concept);
        }

        var result = apiConcepts.ToPropertyOwnerResponse();

        // The default name, the group's formula evaluation info and the write access are applied
        // before the document-type value is added further down.
        result.AddDefaultNameValue(request.TypeId);
        
        result.AddEvaluationInfo(apiDocumentGroup.AllAppointedFormulas);
        result.MapWriteAccess(Session, apiDocumentGroup);

        // The template cannot carry a document type without the document contract, so its absence
        // is a not-found concept error.
        var documentContractRef = result.AllContracts
            .FirstOrDefault(x => x.AbsoluteCode == DocumentContractAbsoluteCode);

        if (documentContractRef is null)
        {
            throw DataNotFoundException.Concept();
        }
        
        // Inside the contract, the document-type definition must exist; without it, a not-found
        // property definition error is thrown.
        var documentTypePropertyDefSource = 
            documentContractRef.Properties.FirstOrDefault(x => x.AbsoluteCode == DocumentTypePropertyAbsoluteCode);

        if (documentTypePropertyDefSource is null)
        {
            throw DataNotFoundException.PropertyDefinition();
        }
        
        // ObjectId 1 is kept only when the response has no enum values list at all; otherwise the
        // block below replaces it.
        var documentTypeEnumPropertyValue =
            new EnumPropertyValue
            {
                Value = DocumentTypeValue,
                ObjectId = 1,
                TypeId = IdentifiableObjectType.EnumValue,
                Definition = documentTypePropertyDefSource,
                Type = Welletec.Polynom.Web.Api.Client.Enums.PropertyType.Enum,
                IsNull = false,
                WriteAccess = true
            };

        // The ObjectId must not clash with existing enum values. It starts one past the last
        // value's id and steps up until free. Example: ids 4 and 3 give a start of 4, which is
        // taken, so 5 is used. An empty list gives 1.
        if (result.Values.EnumProperties.Value != null)
        {
            var lastValue = result.Values.EnumProperties.Value.LastOrDefault();
            documentTypeEnumPropertyValue.ObjectId = lastValue is not null
                ? lastValue.ObjectId + 1
                : 1;

            // Each pass rescans the whole list, so the search costs one scan per step.
            while (result.Values.EnumProperties.Value.FirstOrDefault(x => x.ObjectId == documentTypeEnumPropertyValue.ObjectId) != null)
            {
                documentTypeEnumPropertyValue.ObjectId++;
            }
        }

        // The value is added to the response values and also set as the definition's default, so
        // the template carries the document type in both places.
        result.Values.Add(documentTypeEnumPropertyValue);
        documentTypePropertyDefSource.DefaultPropertyValue = documentTypeEnumPropertyValue;
        
        return result;
    }
    
    /// <inheritdoc cref="IDocumentDataService.GetByIdAsync"/>
    public override async Task<IDocument?> GetByIdAsync(
        IGetByIdRequest request,
        CancellationToken cancellationToken = default)
    {
        // Lookup and conversion are left to the base helper. A null result becomes a not-found
        // document error, so despite the nullable return type, callers get a document or an
        // exception.
        var result = await GetByIdentifierAsync<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDocument>(request, source => source.ToDocument(), cancellationToken);

        if (result is null)
        {
            throw DataNotFoundException.Document();
        }
        
        return result;
    }
    
    /// <inheritdoc cref="IDocumentDataService.GetByUidAsync"/>
    public async Task<IDocument?> GetByUidAsync(
        string uid,
        CancellationToken cancellationToken = default)
    {
        // The same null-to-exception rule as GetByIdAsync, for a lookup by uid.
        var result = await GetByUidAsync<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDocument>(uid, source => source.ToDocument(), cancellationToken);

        if (result is null)
        {
            throw DataNotFoundException.Document();
        }
        
        return result;
    }
    
    /// <inheritdoc cref="IDocumentDataService.GetSerialNumbers"/>
    public async Task<ISerialNumbersResponse> GetSerialNumbers(
        IIdentifiableObject identifier, 
        CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        
        // The object is fetched without a type, so any object kind can be passed in. A missing
        // object gives a not-found document error, and one that is not a serial number owner gives
        // an incorrect-type bad request.
        var apiObject = Session.Objects.Get(identifier.ToApiIdentifier());

        if (apiObject == null)
        {
            throw DataNotFoundException.Document();
        }

        var serialNumberOwner = apiObject as ISerialNumberOwner;

        if (serialNumberOwner == null)
        {
            throw BadRequestException.IncorrectType();
        }
        
        var sn = serialNumberOwner.SerialNumbers.ToSerialNumbers();

        return new SerialNumbersResponse
        {
            SerialNumbers = sn
        };
    }
    
    /// <inheritdoc cref="IDocumentDataService.UpdateSerialNumbers"/>
    public async Task UpdateSerialNumbers(
        IUpdateSerialNumbersRequest request,
        CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        
        // Lookup, type check and write all run inside the transaction, so a not-found or
        // wrong-type error is raised from within it.
        DataService.Transaction(Session, () =>
        {
            var apiObject = Session.Objects.Get(request.Identifier.ToApiIdentifier());

            if (apiObject == null)
            {
                throw DataNotFoundException.Document();
            }
            
            var serialNumberOwner = apiObject as ISerialNumberOwner;
        
            if (serialNumberOwner == null)
            {
                throw BadRequestException.IncorrectType();
            }

            // All four numbers are written in one call, so each of them must be supplied even when
            // only one changes.
            serialNumberOwner.DirectSetSerialNumbers(request.SerialNumbers.VaultNumber, request.SerialNumbers.ReferenceNumber, request.SerialNumbers.CatalogNumber, request.SerialNumbers.GroupNumber);
        });
    }
    
    /// <inheritdoc cref="IDocumentDataService.GetByLocationAsync"/>
    public override async Task<IDocument?> GetByLocationAsync(string location,
        CancellationToken cancellationToken = default)
    {
        // The same null-to-exception rule as GetByIdAsync, for a lookup by location string.
        var result = await GetLocateableObjectAsync<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDocument>(location,
            source => source.ToDocument(),
            cancellationToken);

        if (result is null)
        {
            throw DataNotFoundException.Document();
        }
        
        return result;
    }

    /// <summary>
    /// Валидация объекта для возврата в результат.
    /// </summary>
    /// <param name="apiObject">Объект для проверки.</param>
    /// <param name="viewApplicableOnly">Флаг показывать только применимое.</param>
    /// <returns></returns>
    private bool CanAddToResult(IApiObject apiObject, bool viewApplicableOnly = false)
    {
        // A null object is never added; DocumentGroup listings and element-group entries can reach
        // this with null items.
        if (apiObject is null)
        {
            return false;
        }

        // An object passes unless only applicable objects are to be shown and its applicability is
        // Forbidden. Example: a Forbidden document passes when viewApplicableOnly is false and is
        // skipped when it is true. Objects without applicability always pass.
        return apiObject is not IApplicableApiObject applicable || !viewApplicableOnly || applicable.Applicability != Applicability.Forbidden;
    }
    
    /// <inheritdoc cref="IDocumentDataService.GetByDocumentGroupAsync"/>
    public async Task<List<IDocument>> GetByDocumentGroupAsync(IIdentifierRequest request,
        CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        var docs = new List<IDocument>();
        
        var documentGroup = Session.Objects.Get<IDocumentGroup>(request.ToApiIdentifier());
        
        // A missing group yields an empty list rather than an error, unlike GetByElementAsync.
        if (documentGroup is null)
        {
            return docs;
        }

        // The current user's option drives the applicability filter in the group listings and in
        // GetUsagesAsync; GetByElementAsync applies no filter.
        var viewApplicableOnly = Session.SecurityManager.CurrentUser.Options.ViewApplicableOnly;
        
        foreach (var apiDoc in documentGroup.Documents)
        {
            if (!CanAddToResult(apiDoc, viewApplicableOnly))
            {
                continue;
            }
            
            var document = apiDoc.ToDocument();
            docs.Add(document);
        }
        
        return docs;
    }
    
    /// <inheritdoc cref="IDocumentDataService.GetByElementAsync"/>
    public async Task<List<IDocument>> GetByElementAsync(IIdentifierRequest request,
        CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        var documents = new List<IDocument>();
        
        var apiElement = Session.Objects.Get<IElement>(request.ToApiIdentifier());

        // Unlike the group listings, a missing element is reported as an error.
        if (apiElement is null)
        {
            throw DataNotFoundException.Element();
        }

        // A null or empty documents collection returns the empty list; otherwise every document is
        // converted with no applicability filter.
        if (apiElement.Documents is null || apiElement.Documents?.Count == 0)
        {
            return documents;
        }
        
        foreach (var doc in apiElement.Documents)
        {
            var document = doc.ToDocument();
            documents.Add(document);
        } 
        
        return documents;
    }

    /// <inheritdoc cref="IDocumentDataService.GetByElementGroupAsync"/>
    public async Task<List<IDocument>> GetByElementGroupAsync(IIdentifierRequest request,
        CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        var result = new List<IDocument>();
        
        var apiGroup = Session.Objects.Get<IGroup>(request.ToApiIdentifier());

        if (apiGroup is null)
        {
            return result;
        }

        var viewApplicableOnly = Session.SecurityManager.CurrentUser.Options.ViewApplicableOnly;
        // Every document entry of the group is unwrapped to its document, and null or forbidden
        // documents are dropped by CanAddToResult.
        foreach (var apiDocument in apiGroup.AllDocuments.Select(x => x.Document))
        {
            if (!CanAddToResult(apiDocument, viewApplicableOnly))
            {
                continue;
            }
            
            var document = apiDocument.ToDocument();
            result.Add(document);
        }
        
        return result;
    }

    /// <inheritdoc cref="IDocumentDataService.GetUsagesAsync"/>
    public async Task<List<IClassificationObject>> GetUsagesAsync(
        IIdentifierRequest request, 
        CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        
        var result = new List<IClassificationObject>();
        
        var apiDocument = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDocument>(request.ToApiIdentifier());
        if (apiDocument is null)
        {
            return result;
        }
        
        var viewApplicableOnly = Session.SecurityManager.CurrentUser.Options.ViewApplicableOnly;
        
        // Usages are the document's owners followed by its parent groups, each passed through the
        // same applicability filter.
        foreach (var apiDocumentOwner in apiDocument.DocumentOwners)
        {
            if (!CanAddToResult(apiDocumentOwner, viewApplicableOnly))
            {
                continue;
            }
            
            var usage = apiDocumentOwner.ToClassificationObject();
            result.Add(usage);
        }

        foreach (var group in apiDocument.ParentGroups)
        {
            // The document's owner base group is left out of the usages; every other parent group
            // that passes the filter is reported.
            if (group == apiDocument.OwnerBaseGroup || !CanAddToResult(group, viewApplicableOnly))
            {
                continue;
            }

            var usage = group.ToClassificationObject();
            result.Add(usage);
        }
        
        // Sorts by TypeId in descending order: a smaller x returns 1, equal returns 0, larger
        // returns -1. Example: type ids 2, 5, 3 end up as 5, 3, 2. List.Sort is not stable, so
        // usages with equal TypeId may change their relative order.
        result.Sort((x, y) => x.TypeId <= y.TypeId
            ? x.TypeId >= y.TypeId ? 0 : 1
            : -1);

        return result;
    }

    /// <inheritdoc cref="IDocumentDataService.CreateAsync"/>
    public async Task<IDocument?> CreateAsync(ICreateDocumentRequest request,
        CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        
        // The group lookup, duplicate check, creation and re-read all happen inside one
        // transaction.
        return await DataService.Transaction(Session, async () =>
        {
            var apiDocumentGroup = Session.Objects.Get<IDocumentGroup>(request.ParentGroup.ToApiIdentifier());
            if (apiDocumentGroup is null)
            {
                throw DataNotFoundException.DocumentGroup();
            }

            // CanCreateObjectWithDuplicateName is given FindDocumentWithSameName to search with. A
            // false answer ends the request with 403 before any document is created.
            if (CanCreateObjectWithDuplicateName(FindDocumentWithSameName, request.Name))
            {
                var apiDocument = apiDocumentGroup.CreateDocument(request.Name);
                // The new document is read back through GetByIdAsync, so the response has the same
                // shape as a normal lookup.
                return await GetByIdAsync(apiDocument.ToGetByIdRequest(), cancellationToken);
            }
            else
            {
                throw new ApiException(System.Net.HttpStatusCode.Forbidden, ErrorStrings.CreatingDuplicatesIsNotAllowed);
            }
        });
    }

    /// <inheritdoc cref="IDocumentDataService.CreateWithValuesAsync"/>
    public async Task<IDocument?> CreateWithValuesAsync(ICreateDocumentWithValuesRequest request,
        CancellationToken cancellationToken = default)
    {
        return await DataService.Transaction(Session, async () =>
        {
            var apiDocumentGroup = Session.Objects.Get<IDocumentGroup>(request.ParentGroup.ToApiIdentifier());
            if (apiDocumentGroup is null)
            {
                throw DataNotFoundException.DocumentGroup();
            }

            // The document is created with a null name and without the duplicate-name check that
            // CreateAsync performs.
            var apiDocument = apiDocumentGroup.CreateDocument(null);
            
            // Without a Values payload, the bare document is returned and the Properties entries
            // are ignored.
            if (request.Values is null)
            {
                return await GetByIdAsync(apiDocument.ToGetByIdRequest(), cancellationToken);
            }

            foreach (var value in request.Properties)
            {
                // Each entry names a property definition and, optionally, the contract concept the
                // value belongs to.
                var apiPropertyDefinition = Session.Objects.Get<IPropertyDefinition>(value.Definition.ToApiIdentifier());
                
                IConcept? apiCurrentConcept = null;
                if (value.Contract is not null)
                {
                    apiCurrentConcept = Session.Objects.Get<IConcept>(value.Contract.ToApiIdentifier());
                }

                // A contract listed in AddedOwnConcepts is realized on the document first, so its
                // properties exist before the lookups and assignment below.
                if (request.AddedOwnConcepts.Contains(apiCurrentConcept.ToIdentifiableObject()))
                {
                    apiDocument.RealizeContract(apiCurrentConcept!);
                }

                if (apiCurrentConcept is not null)
                {
                    // If the concept has no own source for the definition, a linked source for it
                    // must exist among all its sources. In that case the entry is skipped without
                    // writing a value; if neither source exists, the call fails.
                    var apiConceptPropertySource = apiCurrentConcept.GetConceptPropertySource(apiPropertyDefinition);
                    if (apiConceptPropertySource is null)
                    {
                        var conceptPropertySource =
                            apiCurrentConcept.AllPropertySources.FirstOrDefault(x => x.GetPropertyDefinition() == apiPropertyDefinition &&
                                                                                     x.IsLinked);

                        if (conceptPropertySource is null)
                        {
                            throw DataNotFoundException.ConceptPropertySource();
                        }
                        
                        continue;
                    }
                    
                    // A formula mode changes only the evaluation info and skips value assignment.
                    // A user-value mode clears the formula, and it and any other mode fall through
                    // to the value assignment below.
                    if (!apiConceptPropertySource.IsDynamic)
                    {
                        // For a non-dynamic source, the read-only handling runs first. After it,
                        // the document must already hold a property with this definition, or a
                        // not-found property error is thrown.
                        AblePropertyHelper.ProcessReadonlyProperties(Session, apiDocument, apiPropertyDefinition, apiCurrentConcept);
                        
                        var apiProperty = apiDocument.Properties.FirstOrDefault(p => p.Definition == apiPropertyDefinition);

                        if (apiProperty is null)
                        {
                            throw DataNotFoundException.Property();
                        }
                        
                        if (value.EvaluationMode == EvaluationMode.Formula)
                        {
                            // In formula mode, the entry's Value identifies a formula object
                            // rather than carrying data.
                            var apiFormula = Session.Objects.Get<IFormula>(value.Value.ToApiIdentifier());

                            if (apiFormula is null)
                            {
                                throw DataNotFoundException.Formula();
                            }
                            
                            apiProperty.EvaluationPropertyInfo.UsePropertyValue = false;
                            apiProperty.EvaluationPropertyInfo.Formula = apiFormula;
                            continue;
                        }

                        if (value.EvaluationMode == EvaluationMode.Value)
                        {
                            apiProperty.EvaluationPropertyInfo.Formula = null;
                            apiProperty.EvaluationPropertyInfo.UsePropertyValue = true;
                        }
                    }
                }
                
                // Entries without a contract, and those with a dynamic source, come straight here.
                // The value data is built from the request's Values using the entry's object id,
                // which may be null.
                var apiPropertyValueData =
                    await AblePropertyHelper.GetPropertyValueDataAsync(Session, _fileManagerService, request.Values,
                        apiPropertyDefinition, value.Value?.ObjectId);
                
                // apiCurrentConcept is null here when the entry names no contract, so the value is
                // then assigned without a concept.
                apiDocument.AssignPropertyValue(apiPropertyDefinition, apiCurrentConcept, apiPropertyValueData);
                apiCurrentConcept = null;
            }

            // All entries are applied before the document is read back once, inside the same
            // transaction.
            return await GetByIdAsync(apiDocument.ToGetByIdRequest(), cancellationToken);
        });
    }
    
    /// <inheritdoc cref="IDocumentDataService.LinkDocumentOwnersAsync"/>
    public async Task<List<IClassificationObject>> LinkDocumentOwnersAsync(ILinkDocumentOwnersRequest request,
        CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        var apiDocument = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDocument>(request.Document.ToApiIdentifier());

        if (apiDocument is null)
        {
            throw DataNotFoundException.Document();
        }
        
        var apiDocumentOwners = new List<IDocumentOwner>();
        
        // All owners are resolved before the transaction starts, so one unresolved reference
        // aborts the call before any link is made.
        foreach (var iRef in request.DocumentOwners)
        {
            IDocumentOwner? apiUsage;
            
            // A multi-cataloged item is not linked itself; the owner used is the element it is
            // linked to, which must also resolve as a document owner.
            if (iRef.TypeId == IdentifiableObjectType.MultiCatalogedItem) //для получения DocumentOwner для устранения взаимодействия с MCI
            {
                var apiMci = Session.Objects.Get<IMultiCatalogedItem>(iRef.ToApiIdentifier());

                if (apiMci is null)
                {
                    throw DataNotFoundException.ApiObject();
                }
                
                apiUsage = Session.Objects.Get<IDocumentOwner>(apiMci.LinkedElement.ToIdentifiableObject().ToApiIdentifier());
            }
            else
            {
                apiUsage = Session.Objects.Get<IDocumentOwner>(iRef.ToApiIdentifier());
            }
            
            if (apiUsage is null)
            {
                throw DataNotFoundException.DocumentOwner();
            }
            
            apiDocumentOwners.Add(apiUsage);
        }
        
        DataService.Transaction(Session, () =>
        {
            foreach (var apiDocumentOwner in apiDocumentOwners)
            {
                apiDocument.LinkDocumentOwner(apiDocumentOwner);
            }
        });

        // GetUsagesAsync completes synchronously, so reading Result returns the refreshed usages
        // at once, including the new links, with the applicability filter applied.
        return GetUsagesAsync(IdentifierRequest.Create(request.Document), cancellationToken).Result;
    }
    
    /// <inheritdoc cref="IDocumentDataService.UnlinkDocumentOwnersAsync"/>
    public async Task<List<IClassificationObject>> UnlinkDocumentOwnersAsync(IUnlinkDocumentOwnersRequest request,
        CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        var apiDocument = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDocument>(request.Document.ToApiIdentifier());

        if (apiDocument is null)
        {
            throw DataNotFoundException.Document();
        }
        
        var apiDocumentOwners = new List<IDocumentOwner>();
        
        foreach (var iRef in request.DocumentOwners)
        {
            // Unlike linking, owners are resolved through Session.GetDocumentOwner, and this
            // method has no multi-cataloged item branch of its own.
            var apiUsage = Session.GetDocumentOwner(iRef);
            
            if (apiUsage is null)
            {
                throw DataNotFoundException.DocumentOwner();
            }
            
            apiDocumentOwners.Add(apiUsage);
        }   

        DataService.Transaction(Session, () =>
        {
            foreach (var apiDocumentOwner in apiDocumentOwners)
            {
                apiDocument.UnlinkDocumentOwner(apiDocumentOwner);
            }
        });

        // Returns the remaining usages after unlinking, read the same way as in
        // LinkDocumentOwnersAsync.
        return GetUsagesAsync(IdentifierRequest.Create(request.Document), cancellationToken).Result;
    }
    
    /// <inheritdoc cref="IDocumentDataService.UpdateAsync"/>
    public async Task<IDocument?> UpdateAsync(IUpdateDocumentRequest request,
        CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        
        // Lookup, rename and conversion run in one transaction, and the converted document is the
        // transaction's result.
        var result = DataService.Transaction(Session, () =>
        {
            var apiDocument = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDocument>(request.ToApiIdentifier());
            if (apiDocument is null)
            {
                throw DataNotFoundException.Document();
            }

            if (request.Name.HasValue)
            {
                // A rename goes through the same duplicate-name check as creation, so a refused
                // name leaves the document unchanged with a 403; the document's own current name
                // passes. Omitting Name leaves it as it is.
                if (request.Name.Value == apiDocument.Name || CanCreateObjectWithDuplicateName(FindDocumentWithSameName, request.Name.Value))
                {
                    apiDocument.Name = request.Name.Value;
                }
                else
                {
                    throw new ApiException(System.Net.HttpStatusCode.Forbidden, ErrorStrings.CreatingDuplicatesIsNotAllowed);
                }
            }

            // Name is the only field this method changes, and the document is converted after the
            // rename, so the response shows the new name.
            var document = apiDocument.ToDocument();
            return document;
        });

        return result;
    }
    
    /// <inheritdoc cref="IDocumentDataService.DeleteAsync"/>
    public async Task DeleteAsync(IDeleteRequest request,
        CancellationToken cancellationToken)
    {
        await Task.CompletedTask;
        
        var apiDocument = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDocument>(request.ToApiIdentifier());
        if (apiDocument is null)
        {
            throw DataNotFoundException.Document();
        }

        // Deleting needs two rights: the right to create and delete children in the owner group,
        // and write access to every owner of the document. One owner without write access refuses
        // the whole delete.
        if (!apiDocument.OwnerGroup.Security.CurrentUserCanCreateAndDeleteChildItems)
        {
            throw AccessDeniedException.Delete(apiDocument.Name);
        }

        foreach (var documentOwner in apiDocument.DocumentOwners)
        {
            if (!documentOwner.WriteAccess)
            {
                throw AccessDeniedException.Delete(apiDocument.Name);
            }
        }
        
        // The checks run outside the transaction; only the delete itself runs inside it.
        DataService.Transaction(Session, () =>
        {
            apiDocument.Delete();
        });
    }
    
    /// <inheritdoc cref="IDocumentDataService.DeleteManyAsync"/>
    public async Task<IDeleteManyResponse> DeleteManyAsync(IDeleteManyRequest request, CancellationToken cancellationToken)
    {
        var documentsToDelete = new List<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDocument>();
        var response = new DeleteManyResponse();

        // Each identifier ends up as not found, denied, or to be deleted, using the same two
        // rights as DeleteAsync. Failures are reported in the response instead of thrown, so one
        // bad identifier does not stop the others.
        foreach (var identifier in request.Identifiers)
        {
            var apiDocument = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDocument>(identifier.ToApiIdentifier());
            
            if (apiDocument is null)
            {
                response.ObjectsNotFound.Add(identifier);
                continue;
            }
                    
            if (!apiDocument.OwnerGroup.Security.CurrentUserCanCreateAndDeleteChildItems)
            {
                response.ObjectsDeleteDenied.Add(apiDocument.ToNamedObject());
                continue;
            }

            var denied = false;
            foreach (var documentOwner in apiDocument.DocumentOwners)
            {
                if (!documentOwner.WriteAccess)
                {
                    denied = true;
                    break;
                }
            }

            if (denied)
            {
                response.ObjectsDeleteDenied.Add(apiDocument.ToNamedObject());
                continue;
            }

            documentsToDelete.Add(apiDocument);
        }
        
        // Only the permitted documents are deleted, together in one transaction after all checks.
        // If none is permitted, the transaction runs an empty loop and the response lists only
        // failures.
        DataService.Transaction(Session, () =>
        {
            foreach (var document in documentsToDelete)
            {
                document.Delete();
            }
        });

        return response;
    }
    
    /// <summary>
    /// Возвращает признак наличия документа с указанным обозначением.
    /// </summary>
    /// <param name="documentName">Обозначение документа.</param>
    /// <returns>Признак наличия документа с указанным обозначением.</returns>
    private bool FindDocumentWithSameName(string documentName)
    {
        // The search targets the Name property of the NameAndDescription known concept: first its
        // property source, then the concept's property source for it, then a string value for the
        // name.
        var apiConceptName = Session.Objects.GetKnownConcept(KnownConceptKind.NameAndDescription);
        var apiNamePropDef = Session.Objects.GetKnownPropertyDefinition(KnownPropertyDefinitionKind.Name);
        var apiNamePropSource = GetPropertySource(apiConceptName, apiNamePropDef);
        var apiConceptPropSource = apiConceptName.GetConceptPropertySource(apiNamePropSource);
        // The name definition is cast to a string definition. The null-forgiving operators below
        // rely on both this cast and the concept property source lookup yielding objects.
        var apiStringDataValue = (apiNamePropDef as IStringPropertyDefinition)?
            .CreateStringPropertyValueData(documentName);
        
        // The condition is an exact string equality on the name, so names differing in any
        // character do not count as duplicates.
        var apiDuplCheckCondition = Session.Objects.CreateSimpleCondition(
            searchConditionTargetQualifier: apiConceptPropSource!,
            operation: (int)StringCompareOperation.Equal,
            data: apiStringDataValue!);
        
        // The equality condition is intersected with the scope fetched by this identifier.
        // Intersect is marked obsolete, and warning 612 is silenced around the call.
        var apiAllObjectsScope = Session.Objects.Get<IPropertyOwnerScope>(
            ApiObjectIdentifier.Create(1, ObjectType.PropertyOwnerScope));
        
        #pragma warning disable 0612
        var apiScope = apiDuplCheckCondition.Intersect(apiAllObjectsScope);
        #pragma warning restore 0612
        
        var items = apiScope.GetPropertyOwnerScopeItems<IPropertyOwner>();
        
        // Only a matching owner that is a document counts. Example: an element with the same name
        // does not block the new document, while a document with it does. An empty result returns
        // false.
        foreach (var item in items)
        {
            if (item.PropertyOwner is Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDocument)
            {
                return true;
            }
        }

        return false;
    }
    
    /// <summary>
    /// Возвращает ссылку на источник свойства.
    /// </summary>
    /// <param name="apiConcept">Понятие.</param>
    /// <param name="apiElementDisplayNamePropDef">Источник свойства.</param>
    /// <returns>Ссылка на источник свойства.</returns>
    /// <exception cref="Exception">Если свойство не найдено.</exception>
    private IPropertySource GetPropertySource(
        IConcept apiConcept, 
        IPropertyDefinition apiElementDisplayNamePropDef)
    {
        IPropertySource? result = null;
        
        // Returns the first source of the concept whose definition equals the given one. If there
        // is none, a plain Exception is thrown, and it surfaces from the duplicate-name check in
        // create and rename.
        foreach (var apiPropertySource in apiConcept.AllPropertySources)
        {
            if (apiPropertySource.Definition == apiElementDisplayNamePropDef)
            {
                result = apiPropertySource;
                break;
            }
        }

        if (result == null)
        {
            throw new Exception();
        }

        return result;
    }
}

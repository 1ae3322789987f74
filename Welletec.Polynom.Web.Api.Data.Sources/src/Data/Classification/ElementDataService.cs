/*
 * Serves element reads and writes for the web API on top of the session's object model. Each
 * public method turns an identifier, location or request into session objects, checks their type
 * and access, and maps the result back to client element models. Most reads pass through Map,
 * which adds the material and assortment flags. Writes run inside Transaction on the shared
 * Session. Deletes check every permission before opening a transaction, and after linking or
 * unlinking the viewpoint's element list is read again and returned.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.ComponentConstructorTools;
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Links;
using Welletec.Polynom.Web.Api.Data.Reflection.Responses.PropertyOwners;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Sources.Common;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Welletec.Polynom.Web.Api.Data.Reflection.Responses;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Data.Sources.Extensions;
using Welletec.Polynom.Web.Exceptions;
using IElement = Welletec.Polynom.Web.Api.Client.Interfaces.IElement;
using ILinkDefinitionEnd = Welletec.Polynom.Web.Api.Client.Interfaces.ILinkDefinitionEnd;
using IConcept = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IConcept;
using IViewpoint = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IViewpoint;
using ISerialNumberOwner = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ISerialNumberOwner;
using IStringPropertyValue = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IStringPropertyValue;
using IPropertyDefinition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyDefinition;
using ILinkDefinition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkDefinition;
using Applicability = Welletec.Polynom.Wrapper.FullMdm.Enums.Applicability;
using LinkDefinitionDirection = Welletec.Polynom.Wrapper.FullMdm.Enums.LinkDefinitionDirection;
using KnownConceptKind = Welletec.Polynom.Wrapper.FullMdm.Enums.KnownConceptKind;
using LocateOptions = Welletec.Polynom.Wrapper.FullMdm.Enums.LocateOptions;

namespace Welletec.Polynom.Web.Api.Data.Sources.Data.Classification;

/// <summary>
/// Lookups are handed Map as their converter, so every element they return carries the flags Map
/// computes. Writes are wrapped in Transaction(Session, ...), and the template read runs through
/// Run with the caller's cancellation token.
/// </summary>
public class ElementDataService :
    LocateableObjectDataService<IElement>,
    IElementDataService
{
    /// <summary>
    /// Used only to record a warning when evaluation fails after an element is created with values.
    /// </summary>
    private ILogger<ElementDataService> Logger { get; }
    /// <summary>
    /// Assigns values through linked property sources during CreateWithValuesAsync, for properties
    /// that have no direct concept source.
    /// </summary>
    private readonly IPropertyDataService _propertyDataService;
    /// <summary>
    /// Passed to AblePropertyHelper.GetPropertyValueDataAsync when value data is built for a newly
    /// created element.
    /// </summary>
    private readonly IFileManagerService _fileManagerService;

    public ElementDataService(
        ILogger<ElementDataService> logger,
        ISession session,
        IPropertyDataService propertyDataService,
        IFileManagerService fileManagerService
        ) : base(session)
    {
        Logger = logger;
        _propertyDataService = propertyDataService;
        _fileManagerService = fileManagerService;
    }

    /// <summary>
    /// Read from the current user's options on every access and never cached. Only GetByGroupAsync
    /// uses it, to hide elements whose applicability is Forbidden.
    /// </summary>
    private bool ViewApplicableOnly => Session.SecurityManager.CurrentUser.Options.ViewApplicableOnly;

    /// <summary>
    /// Converts a session element to the client model, or returns null for null input. Both
    /// concepts are looked up on every call, so mapping a list of n elements performs n pairs of
    /// concept lookups.
    /// </summary>
    private IElement? Map(Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElement? apiSource)
    {
        if (apiSource == null)
        {
            return null;
        }

        var element = ElementMapper.ToElement(apiSource)!;      
        var materialConcept = Session.Objects.GetKnownConcept(KnownConceptKind.Materials);
        var sortamentConcept = Session.Objects.GetByCode<IConcept>(SystemEntityCodes.SortamentConcept);

        // An element that realizes the materials concept is both a material and an owner of
        // assortment instances. An element that realizes only the sortament concept is an owner
        // but not a material.
        element.IsMaterial = apiSource.Realizes(materialConcept);
        element.IsAssortmentInstancesOwner = apiSource.Realizes(materialConcept) || apiSource.Realizes(sortamentConcept);
      
        return element;
    }

    /// <summary>
    /// Builds the property template for a new element in a group. The concepts appointed to the
    /// group define the properties. Default name, formula evaluation info and write access are then
    /// layered onto the same response, and allowed applicability is added only when the request
    /// asks for it.
    /// </summary>
    public async Task<IPropertyOwnerResponse> GetTemplateAsync(
        IGetTemplateRequest request,
        CancellationToken cancellationToken = default)
    {
        return await Run(() =>
        {
            // The group identifier is built from both the object id and the type id. An unknown
            // group stops the call with an ElementGroup not-found error.
            var apiGroup = Session.Objects.Get<IGroup>(request.ObjectId.CreateApiIdentifier(request.TypeId));
            if (apiGroup == null)
            {
                throw DataNotFoundException.ElementGroup();
            }
            
            var conceptsList = new List<IConcept>();
            
            // Appointments are flattened to their concepts, in the order the group's collection
            // yields them, before mapping.
            foreach (var appointment in apiGroup.AllAppointedConcepts)
            {
                conceptsList.Add(appointment.Concept);
            }

            // Each of the following calls changes this one response object rather than building a
            // new one, so they must run after it is created.
            var response = PropertyOwnerResponseMapper.ToPropertyOwnerResponse(conceptsList);
            PropertyOwnerResponseMapper.AddDefaultNameValue(response, request.TypeId);
            PropertyOwnerResponseMapper.AddEvaluationInfo(response, apiGroup.AllAppointedFormulas);
            PropertyOwnerResponseMapper.MapWriteAccess(response, Session, apiGroup);
            if (request.AllowedApplicability) 
                PropertyOwnerResponseMapper.AddAllowedApplicability(response);
            return response;
        }, cancellationToken);
    }

    /// <summary>
    /// A null lookup result becomes an Element not-found exception, so callers never receive null
    /// despite the nullable return type.
    /// </summary>
    public override async Task<IElement?> GetByIdAsync(IGetByIdRequest request, CancellationToken cancellationToken = default)
    {
        var element = await GetByIdentifierAsync<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElement>(request, Map, cancellationToken);

        return element ?? throw DataNotFoundException.Element();
    }

    /// <summary>
    /// Follows the same rule as GetByIdAsync, but looks the element up by its uid string.
    /// </summary>
    public async Task<IElement?> GetByUidAsync(string uid, CancellationToken cancellationToken = default)
    {
        var element = await GetByUidAsync<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElement>(uid, Map, cancellationToken);

        return element ?? throw DataNotFoundException.Element();
    }

    /// <summary>
    /// Resolves the element whose extra locations are read or edited. An element stands for itself,
    /// and a multi-cataloged item stands for its group property owner when that owner is an
    /// element. Every path either returns a non-null element or throws, which is why callers apply
    /// the null-forgiving operator to the result.
    /// </summary>
    private Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElement? GetElementOwnsLocation(IApiObject? apiObject)
    {
        if (apiObject == null)
        {
            throw DataNotFoundException.Element();
        } 
        if (apiObject is Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElement element)
        {
            return element;
        }

        // A multi-cataloged item whose owner is not an element falls through to the IncorrectType
        // error below.
        if (apiObject is IMultiCatalogedItem multiCatalogedItem && multiCatalogedItem.GroupPropertyOwner is Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElement multiElement)
        {
            return multiElement;
        }
        
        throw BadRequestException.IncorrectType();
    }

    /// <summary>
    /// Returns only the string values of the element's extra locations, in the order its collection
    /// yields them.
    /// </summary>
    public async Task<IGetExtraLocationsResponse?> GetExtraLocationsAsync(IIdentifiableObject identifier, CancellationToken cancellationToken = default)
    {
        return await Run(() =>
        {
            var apiElement = GetElementOwnsLocation(Session.Objects.Get(identifier.ToApiIdentifier()));
            
            var response = new GetExtraLocationsResponse { ExtraLocations = apiElement!.ExtraLocations.Select(x => x.Value).ToList() };

            return response;
        }, cancellationToken);
    }

    /// <summary>
    /// Brings the element's extra locations in line with the requested list. Example: existing {A,
    /// B} and request {B, C} deletes A, keeps B and creates C. A null or empty request deletes
    /// every extra location.
    /// </summary>
    public async Task UpdateExtraLocations(IUpdateExtraLocationsRequest request, CancellationToken cancellationToken = default)
    {
        if (request.Identifier == null)
        {
            throw BadRequestException.InvalidIdentifier();
        }

        // The method has no awaited work of its own; this await only satisfies the async
        // signature, and the work below runs synchronously.
        await Task.CompletedTask;

        Transaction(Session, () =>
        {
            var apiElement = Session.Objects.Get(request.Identifier.ToApiIdentifier());

            var element = GetElementOwnsLocation(apiElement)!;
            var elementExtraLoc = element.ExtraLocations;

            // Snapshot of the values taken before any deletion. It is used below to skip values
            // that already existed, so kept entries are left in place rather than deleted and
            // recreated.
            var apiExtraLoc = new HashSet<string>(elementExtraLoc.Select(i => i.Value));
            var requestedLoc = new HashSet<string>(request.ExtraLocations ?? new List<string>());

            foreach (var item in elementExtraLoc)
            {
                // An empty requested set matches nothing, so every existing entry is deleted.
                if (requestedLoc.Count == 0 || !requestedLoc.Contains(item.Value))
                {
                    item.Delete();
                }
            }

            if (request.ExtraLocations != null && request.ExtraLocations.Count > 0)
            {
                foreach (var item in request.ExtraLocations)
                {
                    // Blank or whitespace-only entries are never created, although they still
                    // count as part of the requested set used for deletion above.
                    if (!string.IsNullOrWhiteSpace(item) && !apiExtraLoc.Contains(item))
                    {
                        element.CreateExtraLocation(item);
                    }
                }
            }
        });
    }

    /// <summary>
    /// Resolves the location string through the base helper and maps it with Map. A null result
    /// becomes an Element not-found error.
    /// </summary>
    public override async Task<IElement?> GetByLocationAsync(string location, CancellationToken cancellationToken = default)
    {
        var element = await GetLocateableObjectAsync<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElement>(location, Map, cancellationToken);

        return element ?? throw DataNotFoundException.Element();
    }

    /// <summary>
    /// Accepts only a direct element, unlike GetElementOwnsLocation, so a multi-cataloged item
    /// raises IncorrectType here. The text comes from GetBOSimpleLocation.
    /// </summary>
    public async Task<string> GetBoLocationAsync(IIdentifiableObject identifier, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        var apiObject = Session.Objects.Get(identifier.ToApiIdentifier());
        if (apiObject == null)
        {
            throw DataNotFoundException.Element();
        }

        if (!(apiObject is Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElement apiElement))
        {
            throw BadRequestException.IncorrectType();
        }

        return apiElement.GetBOSimpleLocation();
    }

    /// <summary>
    /// Runs the same checks as GetBoLocationAsync, but takes the text from
    /// GetConstructorLocationString.
    /// </summary>
    public async Task<string> GetKkLocationAsync(IIdentifiableObject identifier, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        var apiObject = Session.Objects.Get(identifier.ToApiIdentifier());
        if (apiObject == null)
        {
            throw DataNotFoundException.Element();
        }

        if (!(apiObject is Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElement apiElement))
        {
            throw BadRequestException.IncorrectType();
        }

        return apiElement.GetConstructorLocationString();
    }

    /// <summary>
    /// Works for any object that implements ISerialNumberOwner, not only elements. A missing object
    /// is still reported as Element not found.
    /// </summary>
    public async Task<ISerialNumbersResponse> GetSerialNumbers(IIdentifiableObject identifier, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        var apiObject = Session.Objects.Get(identifier.ToApiIdentifier());
        if (apiObject == null)
        {
            throw DataNotFoundException.Element();
        }

        if (!(apiObject is ISerialNumberOwner serialNumberOwner))
        {
            throw BadRequestException.IncorrectType();
        }

        var serialNumbers = serialNumberOwner.SerialNumbers.ToSerialNumbers();

        return new SerialNumbersResponse
        {
            SerialNumbers = serialNumbers,
        };
    }

    /// <summary>
    /// The vault, reference, catalog and group numbers are written together in one
    /// DirectSetSerialNumbers call inside a single transaction.
    /// </summary>
    public async Task UpdateSerialNumbers(IUpdateSerialNumbersRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        Transaction(Session, () =>
        {
            var apiObject = Session.Objects.Get(request.Identifier.ToApiIdentifier());
            if (apiObject == null)
            {
                throw DataNotFoundException.Element();
            }

            if (!(apiObject is ISerialNumberOwner serialNumberOwner))
            {
                throw BadRequestException.IncorrectType();
            }

            serialNumberOwner.DirectSetSerialNumbers(
                request.SerialNumbers.VaultNumber, 
                request.SerialNumbers.ReferenceNumber, 
                request.SerialNumbers.CatalogNumber, 
                request.SerialNumbers.GroupNumber);
        });
    }

    /// <summary>
    /// Maps the group's elements, skipping Forbidden ones when the user's ViewApplicableOnly option
    /// is set. A group with a null or empty element list gives an empty list rather than an error.
    /// </summary>
    public async Task<List<IElement?>> GetByGroupAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        var apilGroup = Session.Objects.Get<IGroup>(request.ToApiIdentifier());
        if (apilGroup == null)
        {
            throw DataNotFoundException.ElementGroup();
        }

        if (apilGroup.Elements == null || apilGroup.Elements?.Count == 0)
        {
            return new List<IElement?>();
        }

        var elements = new List<IElement?>();

        foreach (var apiElement in apilGroup.Elements)
        {
            // Example: with the option on, a group of three elements where one is Forbidden
            // returns two mapped elements.
            if (ViewApplicableOnly && apiElement.Applicability == Applicability.Forbidden) continue;
            var element = Map(apiElement);
            if (element != null)
            {
                elements.Add(element);
            }
        }

        return elements;
    }

    /// <summary>
    /// Has the same shape as GetByGroupAsync but applies no applicability filter. Only an unknown
    /// document throws.
    /// </summary>
    public async Task<List<IElement?>> GetByDocumentAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        var apilDocument = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDocument>(request.ToApiIdentifier());
        if (apilDocument == null)
        {
            throw DataNotFoundException.Document();
        }

        if (apilDocument.Elements == null || apilDocument.Elements?.Count == 0)
        {
            return new List<IElement?>();
        }

        var elements = new List<IElement?>();

        foreach (var apiElement in apilDocument.Elements)
        {         
            var element = Map(apiElement);
            if (element != null)
            {
                elements.Add(element);
            }
        }

        return elements;
    }

    /// <summary>
    /// Maps every element linked to the viewpoint, with no applicability filter. The link and
    /// unlink methods below call it to return the refreshed list.
    /// </summary>
    public async Task<List<IElement?>> GetByViewpointAsync(IIdentifiableObject viewpointId, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        var elements = new List<IElement?>();

        var apiViewpoint = Session.Objects.Get<IViewpoint>(viewpointId.ToApiIdentifier());
        if (apiViewpoint == null)
        {
            throw DataNotFoundException.Viewpoint();
        }

        foreach (var apiElement in apiViewpoint.Elements)
        {
            var element = Map(apiElement);
            if (element != null)
            {
                elements.Add(element);
            }
        }

        return elements;
    }

    /// <summary>
    /// Splits the designation held in the element's designation property into prefix, upper part,
    /// lower part and postfix. When that value is empty or has no "$d" marker, the prefix stays as
    /// the element name.
    /// </summary>
    private void ParseDesignation(IAssortmentInstance assortmentInstance, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElement apiElement)
    {
        // если сборк. ед не действительна, то присутствует запись об ошибки и обозначения не будет  присутствовать
        if (!apiElement.IsValid())
        {
            assortmentInstance.HasParts = false;
        }

        // Default prefix, replaced below only when a "$d" marker is found in the stored value.
        assortmentInstance.DesignationPrefix = apiElement.Name;

        const string postOne = "$d";
        const char postTwo = ';';
        const char postThird = '$';

        // Example: a value "X$dA;B$C" gives the prefix "X". The rest, "A;B$C", then splits on ';'
        // and '$' into upper "A", lower "B" and postfix "C". The code reads three parts, so the
        // text after the marker must contain at least two of these separators.
        if (apiElement.GetPropertyValue("c:@Integration::pd:@Designation_k3d") is IStringPropertyValue designationValue &&
            !string.IsNullOrEmpty(designationValue.Value))
        {
            var value = designationValue.Value;
            var index = value.IndexOf(postOne, StringComparison.Ordinal);
            if (index > -1)
            {               
                assortmentInstance.DesignationPrefix = value.Substring(0, index);
                var parts = value.Remove(0, index + postOne.Length).Split(new char[] { postTwo, postThird });
                assortmentInstance.DesignationUpperPart = parts[0];
                assortmentInstance.DesignationLowerPart = parts[1];
                assortmentInstance.DesignationPostfix = parts[2];
            }
        }
        // HasParts ends up true exactly when DesignationUpperPart is non-empty at this point.
        assortmentInstance.HasParts = !string.IsNullOrEmpty(assortmentInstance.DesignationUpperPart);
    }

    /// <summary>
    /// Picks an end of one link definition by the element's role: materials get its Source end, and
    /// sortaments get its Destination end. Material is checked first, so an element realizing both
    /// concepts gets the Source end. An element realizing neither is reported as not found.
    /// </summary>
    public async Task<ILinkDefinitionEnd?> GetLinkDefEndForSortMat(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        var apiObject = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElement>(request.ToApiIdentifier());

        if (apiObject == null)
        {
            throw DataNotFoundException.ApiObject();
        }

        Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkDefinitionEnd? result = null;
        var materialConcept = Session.Objects.GetKnownConcept(KnownConceptKind.Materials);
        var sortamentConcept = Session.Objects.GetByCode<IConcept>(SystemEntityCodes.SortamentConcept);

        if (apiObject.Realizes(materialConcept))
        {
            result = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkDefinitionEnd>("ld:ExMatLinkCode::lde:Source");
        } 
        else if (apiObject.Realizes(sortamentConcept))
        {
            result = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkDefinitionEnd>("ld:ExMatLinkCode::lde:Destination");
        }
        else
        {
            throw new DataNotFoundException("Указанный элемент не является материалом или сортаментом");
        }

        return result.ToLinkDefinitionEnd();
    }

    /// <summary>
    /// Creates the element under the parent group and reads it back through GetByIdAsync inside the
    /// same transaction. The returned model therefore comes from Map with its flags set.
    /// </summary>
    public async Task<IElement?> CreateAsync(ICreateElementRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        return await Transaction(Session, async () =>
        {
            var apiGroup = Session.Objects.Get<IGroup>(request.ParentGroup.ToApiIdentifier());
            if (apiGroup == null)
            {
                throw DataNotFoundException.ElementGroup();
            }

            var apiElement = apiGroup.CreateElement(request.Name);

            return await GetByIdAsync(apiElement.ToGetByIdRequest(), cancellationToken);
        });
    }

    /// <summary>
    /// Creates an unnamed element and assigns each requested property. For each entry the contract
    /// concept is resolved and, when it is listed in AddedOwnConcepts, realized by the element
    /// first. A property with no concept source but a linked source goes to the property data
    /// service and skips direct assignment. Formula mode sets a formula and also skips assignment;
    /// value and inherited modes end in AssignPropertyValue.
    /// </summary>
    public async Task<IElement?> CreateWithValuesAsync(ICreateElementWithValuesRequest request, CancellationToken cancellationToken = default)
    {
        return await Transaction(Session, async () =>
        {
            var apiGroup = Session.Objects.Get<IGroup>(request.ParentGroup.ToApiIdentifier());
            if (apiGroup == null)
            {
                throw DataNotFoundException.ElementGroup();
            }

            var apiElement = apiGroup.CreateElement(null);

            // With no values the bare element is read back and returned before any property is
            // touched.
            if (request.Values == null)
            {
                return await GetByIdAsync(apiElement.ToGetByIdRequest(), cancellationToken);
            }

            foreach (var value in request.Properties)
            {
                var propertyDefinition = Session.Objects.Get<IPropertyDefinition>(value.Definition.ToApiIdentifier());

                IConcept? apiContract = null;
                if (value.Contract != null)
                {
                    apiContract = Session.Objects.Get<IConcept>(value.Contract.ToApiIdentifier());
                }

                if (request.AddedOwnConcepts.Contains(apiContract.ToIdentifiableObject()))
                {
                    apiElement.RealizeContract(apiContract);
                }

                if (apiContract != null)
                {
                    var prop = apiContract.GetConceptPropertySource(propertyDefinition);
                    if (prop == null)
                    {
                        // Falls back to a linked source of the same definition on the contract.
                        // ConceptPropertySource not found is raised only when neither a direct nor
                        // a linked source exists.
                        var linkProperty = apiContract.AllPropertySources.FirstOrDefault(x => x.GetPropertyDefinition() == propertyDefinition && x.IsLinked);
                        if (linkProperty != null)
                        {
                            _propertyDataService.AssignLinkedPropertyValue(value.Value!,
                                new IdentifiableObject { ObjectId = apiElement.ObjectId, TypeId = (IdentifiableObjectType)apiElement.ObjectType },
                                value.Definition, value.Contract);
                            // For a document-number definition, the request entry's value is
                            // cleared after the linked assignment.
                            if (value.Definition.TypeId == IdentifiableObjectType.DocumentNumber)
                            {
                                value.Value = null;
                            }

                            continue;
                        }

                        throw DataNotFoundException.ConceptPropertySource();
                    }

                    // Dynamic sources skip the evaluation-mode handling and go straight to the
                    // assignment at the end of the loop.
                    if (!prop.IsDynamic)
                    {
                        AblePropertyHelper.ProcessReadonlyProperties(Session, apiElement, propertyDefinition, apiContract);

                        var property = apiElement.Properties.FirstOrDefault(p => p.Definition == propertyDefinition);

                        if (property == null)
                        {
                            throw DataNotFoundException.Property();
                        }

                        // Formula mode expects value.Value to identify a formula. The property
                        // switches to formula evaluation, and the loop moves on without assigning
                        // a value.
                        if (value.EvaluationMode == EvaluationMode.Formula)
                        {
                            var apiFormula = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IFormula>(value.Value!.ToApiIdentifier());
                            if (apiFormula == null)
                            {
                                throw DataNotFoundException.Formula();
                            }

                            property.EvaluationPropertyInfo.UsePropertyValue = false;
                            property.EvaluationPropertyInfo.Formula = apiFormula;
                            continue;
                        }
                        else if (value.EvaluationMode == EvaluationMode.Value)
                        {
                            // Value mode clears any formula and falls through to assign the
                            // value below.
                            property.EvaluationPropertyInfo.Formula = null;
                            property.EvaluationPropertyInfo.UsePropertyValue = true;
                        }
                        else if (value.EvaluationMode == EvaluationMode.Inherited)
                        {
                            // Inherited mode leaves the found property unchanged. It looks for an
                            // unlinked property with the same definition and contract, turns on
                            // that property's own value use, and still assigns the value below.
                            var unlinkedProperty = apiElement.Properties.FirstOrDefault(x => x.Definition == propertyDefinition &&
                                                                     x.Contract == property.Contract &&
                                                                     x.IsLinked == false);

                            if (unlinkedProperty != null) unlinkedProperty.EvaluationPropertyInfo.UsePropertyValue = true;
                        }
                    }
                }

                // Value data is built from request.Values using the definition and the entry's
                // value id. When apiContract is null, the assignment runs without a contract.
                var propValue = await AblePropertyHelper.GetPropertyValueDataAsync(Session, _fileManagerService, request.Values, propertyDefinition,
                    value.Value?.ObjectId);
                
                apiElement.AssignPropertyValue(propertyDefinition, apiContract, propValue);
            }
            
            // Evaluation failures are logged as warnings and not rethrown, so the element and its
            // assigned values are still read back and returned.
            try {
                apiElement.Evaluate();
            } catch (Exception e) {
                Logger.LogWarning(e.Message);
            }
            return await GetByIdAsync(apiElement.ToGetByIdRequest(), cancellationToken);
        });
    }

    /// <summary>
    /// Changes only the name, and only when the request carries one. The result is built with
    /// ElementMapper directly, so IsMaterial and IsAssortmentInstancesOwner are not computed here
    /// the way Map computes them.
    /// </summary>
    public async Task<IElement?> UpdateAsync(IUpdateElementRequest request, CancellationToken cancellationToken)
    {
        return Transaction(Session, () =>
        {
            var apiElement = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElement>(request.ToApiIdentifier());
            if (apiElement == null)
            {
                throw DataNotFoundException.Element();
            }

            if (request.Name.HasValue)
            {
                apiElement.Name = request.Name.Value;
            }

            return ElementMapper.ToElement(apiElement);
        });
    }

    /// <summary>
    /// Checks every permission before any change is made. These are delete rights in the element's
    /// group, write access to each linked document and viewpoint, and write access to the owner
    /// groups of linked elements. Any failed check throws with nothing deleted. The method returns
    /// the identifiers of viewpoints deleted along with the element, or an empty list.
    /// </summary>
    public async Task<List<IIdentifiableObject>> DeleteAsync(IDeleteElementRequest request, CancellationToken cancellationToken)
    {
        await Task.CompletedTask;

        var apiViewpointsToDelete = new List<IViewpoint>();

        var apiElement = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElement>(request.ToApiIdentifier());
        
        if (apiElement == null)
        {
            throw DataNotFoundException.Element();
        }

        if (!apiElement.OwnerGroup.Security.CurrentUserCanCreateAndDeleteChildItems)
        {
            throw AccessDeniedException.Delete(apiElement.Name);
        }

        foreach (var apiDocument in apiElement.Documents)
        {
            if (!apiDocument.WriteAccess)
            {
                throw AccessDeniedException.Delete(apiElement.Name);
            }
        }

        foreach (var apiViewpoint in apiElement.Viewpoints)
        {
            if (!apiViewpoint.WriteAccess)
            {
                throw AccessDeniedException.Delete(apiElement.Name);
            }

            // When requested, a viewpoint whose only element is this one is deleted with it,
            // provided the user may delete in the viewpoint's group. Otherwise the whole delete is
            // refused.
            if (request.DeleteWithViewpoints && apiViewpoint.Elements.Count == 1)
            {
                if (apiViewpoint.OwnerGroup.Security.CurrentUserCanCreateAndDeleteChildItems)
                {
                    apiViewpointsToDelete.Add(apiViewpoint);
                } 
                else
                {
                    throw AccessDeniedException.Delete(apiElement.Name);
                }
            }
        }

        // For a symmetric link the destination end is skipped, and for an inverse-symmetric link
        // the source end is skipped. Only the remaining ends have their linked items checked for
        // owner-group write access.
        foreach (var apiLink in apiElement.Links)
        {
            if (apiLink.LinkDefinitionEnd.Definition.Direction == LinkDefinitionDirection.Symmetric &&
                apiLink.LinkDefinitionEnd == apiLink.LinkDefinitionEnd.Definition.Destination)
            {
                continue;
            }
            if (apiLink.LinkDefinitionEnd.Definition.Direction == LinkDefinitionDirection.InverseSymmetric &&
                apiLink.LinkDefinitionEnd == apiLink.LinkDefinitionEnd.Definition.Source)
            {
                continue;
            }
            foreach (var apiItem in apiLink.LinkedItems)
            {
                if (!apiItem.LinkedElement.OwnerGroup.WriteAccess)
                {
                    throw AccessDeniedException.Delete(apiElement.Name);
                }
            }
        }


        // The element is deleted first and the collected viewpoints after it, all in one
        // transaction.
        Transaction(Session, () =>
        {
            apiElement.Delete();

            foreach (var apiViewpoint in apiViewpointsToDelete)
            {
                apiViewpoint.Delete();
            }
        });

        return apiViewpointsToDelete.Select(apiViewpoint => apiViewpoint.ToIdentifiableObject()).ToList();
    }

    /// <summary>
    /// Batch form of DeleteAsync. Instead of throwing, it sorts each identifier into not found,
    /// denied or deletable, then deletes all deletable elements and collected viewpoints in one
    /// transaction. The allDocumentsEditable flag gathers every refusal reason for the current
    /// element, covering documents, viewpoints and links.
    /// </summary>
    public async Task<IDeleteManyElementsResponse> DeleteManyAsync(IDeleteManyElementsRequest request, CancellationToken cancellationToken)
    {
        await Task.CompletedTask;

        var apiElementsToDelete = new List<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElement>();
        var apiViewpointsToDelete = new List<IViewpoint>();
        var result = new DeleteManyElementsResponse();

        // Unknown and refused identifiers are recorded and the loop moves on, so one bad entry
        // does not stop the rest of the batch.
        foreach (var identifier in request.Identifiers)
        {
            var apiElement = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElement>(identifier.ToApiIdentifier());
            
            if (apiElement == null)
            {
                result.ObjectsNotFound.Add(identifier);
                continue;
            }

            if (!apiElement.OwnerGroup.Security.CurrentUserCanCreateAndDeleteChildItems)
            {
                result.ObjectsDeleteDenied.Add(apiElement.ToNamedObject());
                continue;
            }

            var allDocumentsEditable = true;
            foreach (var document in apiElement.Documents)
            {
                if (!document.WriteAccess)
                {
                    allDocumentsEditable = false;
                    break;
                }
            }

            // A viewpoint without write access marks the element as denied and stops the viewpoint
            // checks for that element.
            foreach (var apiViewpoint in apiElement.Viewpoints)
            {
                if (!apiViewpoint.WriteAccess)
                {
                    allDocumentsEditable = false;
                    break;
                }
                if (request.DeleteWithViewpoints)
                {
                    // When the user cannot delete the viewpoint itself, the element passes only if
                    // the viewpoint will survive or another requested element sharing it comes
                    // later in the request. Example: viewpoint V holds E1 and E2, both requested
                    // in order [E1, E2]. E1 passes because E2 follows it, and E2 is denied because
                    // no later request shares V.
                    if (!apiViewpoint.OwnerGroup.Security.CurrentUserCanCreateAndDeleteChildItems)
                    {
                        var viewpointPass = false;
                        // Any element of the viewpoint that is outside the request keeps the
                        // viewpoint alive, so this element passes.
                        foreach (var apiOtherElement in apiViewpoint.Elements)
                        {
                            if (request.Identifiers.FirstOrDefault(x => x.ObjectId == apiOtherElement.ObjectId) == null)
                            {
                                viewpointPass = true;
                                break;
                            }
                        }

                        var thisElementPass = false;
                        foreach (var otherIdentifier in request.Identifiers)
                        {
                            if (identifier.ObjectId == otherIdentifier.ObjectId)
                            {
                                thisElementPass = true;
                            } 
                            else if (thisElementPass)
                            {
                                var otherElement = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElement>(otherIdentifier.ToApiIdentifier());
                                if (otherElement != null && otherElement.Viewpoints.FirstOrDefault(x => x.ObjectId == apiViewpoint.ObjectId) != null)
                                {
                                    viewpointPass = true;
                                    break;
                                }
                            }
                        }
                        if (!viewpointPass)
                        {
                            allDocumentsEditable = false;
                        }
                        // Skips the deletion branch below for this viewpoint, since the user
                        // cannot delete it.
                        continue;
                    }

                    // The viewpoint is queued only when every one of its elements is in the
                    // request. The ObjectId check stops a viewpoint shared by several requested
                    // elements from being queued or reported twice.
                    var hasElementToOtherGroups = true;
                    foreach(var apiOtherElement in apiViewpoint.Elements)
                    {
                        if (request.Identifiers.FirstOrDefault(x => x.ObjectId == apiOtherElement.ObjectId) == null)
                        {
                            hasElementToOtherGroups = false;
                            break;
                        }
                    }

                    if (hasElementToOtherGroups && apiViewpointsToDelete.FirstOrDefault(x => x.ObjectId == apiViewpoint.ObjectId) == null)
                    {
                        apiViewpointsToDelete.Add(apiViewpoint);
                        result.DeletedViewpoints.Add(apiViewpoint.ToIdentifiableObject());
                    }
                }
            }

            // Uses the same link-end skipping as DeleteAsync. The break leaves only the inner
            // loop, since the flag already records the refusal.
            foreach (var apiLink in apiElement.Links)
            {
                if (apiLink.LinkDefinitionEnd.Definition.Direction == LinkDefinitionDirection.Symmetric &&
                    apiLink.LinkDefinitionEnd == apiLink.LinkDefinitionEnd.Definition.Destination)
                {
                    continue;
                }
                if (apiLink.LinkDefinitionEnd.Definition.Direction == LinkDefinitionDirection.InverseSymmetric &&
                    apiLink.LinkDefinitionEnd == apiLink.LinkDefinitionEnd.Definition.Source)
                {
                    continue;
                }
                foreach (var apiItem in apiLink.LinkedItems)
                {
                    if (!apiItem.LinkedElement.OwnerGroup.WriteAccess)
                    {
                        allDocumentsEditable = false;
                        break;
                    }
                }
            }

            if (allDocumentsEditable)
            {
                apiElementsToDelete.Add(apiElement);
            }
            else
            {
                result.ObjectsDeleteDenied.Add(apiElement.ToNamedObject());
            }
        }


        // All deletable elements are deleted first and the collected viewpoints after them, in a
        // single transaction.
        Transaction(Session, () =>
        {
            foreach (var apiElement in apiElementsToDelete)
            {
                apiElement.Delete();
            }
            
            foreach (var apiViewpoint in apiViewpointsToDelete)
            {
                apiViewpoint.Delete();
            }
        });

        return result;
    }

    /// <summary>
    /// Finds the element at the given location and returns the default locations of the items
    /// linked through its first link whose definition has the given code. A location that is not an
    /// element, an unknown code or no matching link all throw not-found. An existing link with no
    /// items gives an empty list.
    /// </summary>
    public async Task<List<string>> GetLinkedElementsLocationsAsync(
        IGetLinkedElementsLocationsRequest request,
        CancellationToken cancellationToken)
    {
        await Task.CompletedTask;

        var apiElem = Session.Objects.Locate(request.ElementLocation, LocateOptions.None);
        if (!(apiElem is Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElement element))
        {
            throw DataNotFoundException.Element();
        }

        var apiLinkDef = Session.Objects.GetByCode<ILinkDefinition>(request.LinkDefCode);
        if (apiLinkDef == null)
        {
            throw DataNotFoundException.LinkDefinition();
        }

        var linkableObject = element.Links.FirstOrDefault(c => c.LinkDefinitionEnd.Definition == apiLinkDef);
        if (linkableObject != null)
        {
            return linkableObject.LinkedItems.Select(apiC => apiC.LinkedElement.GetDefaultLocation()).ToList();
        }

        throw new DataNotFoundException();
    }

    /// <summary>
    /// Links each listed element inside one transaction. An entry of the multi-cataloged element
    /// type is replaced by its group property owner after a write check on the item. Any unknown or
    /// unwritable element throws. The viewpoint's elements are read again after the transaction and
    /// returned.
    /// </summary>
    public async Task<List<IElement?>> LinkElementsToViewpointAsync(ILinkElementsToViewpointRequest request, CancellationToken cancellationToken)
    {
        await Task.CompletedTask;

        Transaction(Session, () =>
        {
            var apiViewpoint = Session.Objects.Get<IViewpoint>(request.Viewpoint.ToApiIdentifier());
            if (apiViewpoint == null)
            {
                throw DataNotFoundException.Viewpoint();
            }

            foreach (var element in request.Elements)
            {
                Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElement? apiElement = null;

                if (element.TypeId == IdentifiableObjectType.Element)
                {
                    apiElement = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElement>(element.ToApiIdentifier());
                }
                else if ((int)element.TypeId == (int)Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums.IdentifiableObjectType.PolynomMcoElement)
                {
                    var polynomElement = Session.Objects.Get<IMultiCatalogedItem>(element.ToApiIdentifier());
                    if (polynomElement == null)
                    {
                        throw DataNotFoundException.Element();
                    }
                    if (!polynomElement.WriteAccess)
                    {
                        throw new AccessDeniedException();
                    }
                    apiElement = polynomElement.GroupPropertyOwner as Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElement;
                }

                if (apiElement == null)
                {
                    throw DataNotFoundException.Element();
                }

                if (!apiElement.WriteAccess)
                {
                    throw new AccessDeniedException();
                }

                apiViewpoint.LinkElement(apiElement);
            }
        });

        return await GetByViewpointAsync(request.Viewpoint, cancellationToken);
    }

    /// <summary>
    /// Unlinks each listed element inside one transaction. An unknown viewpoint or element throws,
    /// and the viewpoint's refreshed element list is returned.
    /// </summary>
    public async Task<List<IElement?>> UnlinkElementFromViewpointAsync(IUnlinkElementsFromViewpointRequest request, CancellationToken cancellationToken)
    {
        await Task.CompletedTask;

        Transaction(Session, () =>
        {
            var apiViewpoint = Session.Objects.Get<IViewpoint>(request.Viewpoint.ToApiIdentifier());
            if (apiViewpoint == null)
            {
                throw DataNotFoundException.Viewpoint();
            }

            foreach (var element in request.Elements)
            {
                var apiElement = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElement>(element.ToApiIdentifier());
                if (apiElement == null)
                {
                    throw DataNotFoundException.Element();
                }

                apiViewpoint.UnlinkElement(apiElement);
            }
        });

        return await GetByViewpointAsync(request.Viewpoint, cancellationToken);
    }
}

/*
 * Serves the API's property-owner operations on top of a session object model. It reads owners,
 * single properties, group pages, tile images and linked-value previews into response models, and
 * it writes property values, table rows, linked and formula values, own properties and concepts.
 * Every lookup goes through Session.Objects by identifier, and writes run inside Transaction or
 * BackgroundTransaction from the DataService base. SetPropertyValuesAsync first resolves and
 * validates all request items into PropertyForEdit entries and delete lists outside the
 * transaction, then applies them in its local ProcessProperties, and sets download file names only
 * after that. Uploaded bytes go to the file manager through UploadBinaryPropertyValueAsync, which
 * returns the name the file manager gives them.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners;
using Welletec.Polynom.Web.Api.Data.Reflection.Responses.PropertyOwners;
using Welletec.Polynom.Web.Api.Data.Sources.Common;
using Welletec.Polynom.Web.Api.Data.Sources.Data.Files;
using Welletec.Polynom.Web.Api.Data.Sources.Extensions;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Welletec.Polynom.Web.Localization;
using Welletec.Polynom.Web.Localization.Resources;
using Welletec.Polynom.Web.Tools;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using IFileManagerService = Welletec.Polynom.Web.Api.Core.Interfaces.IFileManagerService;
using IImagePropertyValue = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IImagePropertyValue;
using IProperty = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IProperty;
using IContract = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IContract;
using IPropertyDefinition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyDefinition;
using IConcept = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IConcept;
using IContractPropertySource = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IContractPropertySource;
using IElement = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElement;
using IFormula = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IFormula;
using ISinglePropertyValueOwner = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ISinglePropertyValueOwner;
using ITablePropertyDefinition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITablePropertyDefinition;
using ITablePropertyValue = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITablePropertyValue;
using Applicability = Welletec.Polynom.Wrapper.FullMdm.Enums.Applicability;

namespace Welletec.Polynom.Web.Api.Data.Sources.Data.Properties;

/// <summary>
/// Session, Transaction and BackgroundTransaction come from the DataService base, which receives
/// the session in the constructor.
/// </summary>
public class PropertyOwnerDataService : DataService, IPropertyOwnerDataService
{
    #region private fields
    private readonly ILogger<PropertyOwnerDataService> _logger;
    /// <summary>
    /// Carries out linked and formula assignments that this class does not perform itself.
    /// </summary>
    private readonly IPropertyDataService _propertyDataService;
    /// <summary>
    /// Records owners as recent items after edits; which owner kinds are recorded differs between
    /// the write methods.
    /// </summary>
    private readonly IRecentItemDataService _recentItemDataService;
    private readonly IFileDataService _fileDataService;
    /// <summary>
    /// Sets and reads download names for file and image values, and stores uploaded bytes.
    /// </summary>
    private readonly IFileManagerService _fileManagerService;
    #endregion
    #region ctor
    /// <summary>
    /// The session goes to the base class, which exposes it as Session for every lookup in this
    /// class.
    /// </summary>
    public PropertyOwnerDataService(
        ILogger<PropertyOwnerDataService> logger,
        ISession session,
        IPropertyDataService propertyDataService,
        IRecentItemDataService recentItemDataService,
        IFileManagerService fileManagerService)
        : base(session)
    {
        _logger = logger;
        _propertyDataService = propertyDataService;
        _fileManagerService = fileManagerService;
        // This file service is built here from the session and file manager, with null as its
        // first argument.
        _fileDataService = new FileDataService(null, session, fileManagerService);
        _recentItemDataService = recentItemDataService;
    }
    #endregion
    #region methods

    /// <summary>
    /// A missing owner raises the owner-specific not-found error here, whereas GetByLocationAsync
    /// and GetPropertiesAsync return an empty response in the same case.
    /// </summary>
    public async Task<IPropertyOwnerResponse> GetByIdAsync(IGetByIdRequest request, CancellationToken cancellationToken = default)
    {
        // Awaiting a completed task only makes the method asynchronous; the session work below
        // runs synchronously, and the same pattern repeats in most methods of this class.
        await Task.CompletedTask;

        var apiPropertyOwner = Session.Objects.Get<IPropertyOwner>(request.ToApiIdentifier());
        if (apiPropertyOwner == null)
        {
            throw DataNotFoundException.PropertyOwner();
        }

        var response = apiPropertyOwner.ToPropertyOwnerResponse();
        return response;
    }

    public async Task<IPropertyOwnerResponse> GetByUidAsync(IGetByUidRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        // The id must be a Guid string; Guid.Parse throws on a malformed or null value before any
        // lookup is made.
        Guid guid = Guid.Parse(request.Id);
        var apiPropertyOwner = Session.Objects.Get<IPropertyOwner>(guid);
        if (apiPropertyOwner == null)
        {
            // This method throws the plain not-found exception rather than the owner-specific one
            // used by GetByIdAsync.
            throw new DataNotFoundException();
        }

        var response = apiPropertyOwner.ToPropertyOwnerResponse();
        return response;
    }

    public async Task<IPropertyOwnerResponse> GetByLocationAsync(string location, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        // The "as" cast makes an object found at the location that is not a property owner behave
        // the same as a missing one.
        var apiPropertyOwner = Session.Objects.Locate(location) as IPropertyOwner;
        // An unknown location gives an empty response instead of an error.
        var response = apiPropertyOwner == null ?
            new PropertyOwnerResponse() :
            apiPropertyOwner.ToPropertyOwnerResponse();
        return response;
    }

    /// <summary>
    /// Reads the full property set of one owner; an unknown owner gives an empty response instead
    /// of an error.
    /// </summary>
    public async Task<IPropertyOwnerResponse> GetPropertiesAsync(IGetPropertiesRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        var apiPropertyOwner = Session.Objects.Get<IPropertyOwner>(request.Owner.ToApiIdentifier());
        
        if (apiPropertyOwner == null)
        {
            return new PropertyOwnerResponse();
        }

        // A multi-catalogued item reports the properties of its group owner.
        IPropertyOwnerResponse? response = apiPropertyOwner switch
        {
            IMultiCatalogedItem multiCatalogedItem
                => multiCatalogedItem.GroupPropertyOwner.ToPropertyOwnerResponse(),
            _ => apiPropertyOwner.ToPropertyOwnerResponse()
        };

        // With no image properties the response is returned as is.
        if (response.Values.ImageProperties.Value is null)
        {
            return response;
        }

        foreach (var imageProperty in response.Values.ImageProperties.Value)
        {
            if (imageProperty.Value is not null && imageProperty.Body is not null)
            {
                // The download file name is looked up for each image with both a value and a body,
                // and the result is discarded.
                await _fileManagerService.GetDownloadExistFileNameAsync(
                        imageProperty.Value,
                        imageProperty.Body,
                        cancellationToken);
            }
        }

        return response;
    }

    /// <summary>
    /// Resolves one property by definition and contract; for a multi-catalogued item the group
    /// owner answers, as in GetPropertiesAsync.
    /// </summary>
    public async Task<IPropertyResponse> GetPropertyAsync(IGetPropertyRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        var apiPropertyOwner = Session.Objects.Get<IPropertyOwner>(request.Owner.ToApiIdentifier());
        if (apiPropertyOwner == null)
        {
            return new PropertyResponse();
        }

        // A missing contract defaults to the node with object id 1, which stands for no contract.
        request.Contract ??= new IdentifiableObject { TypeId = IdentifiableObjectType.Node, ObjectId = 1 };

        // Because the default contract is written back into the request object, a caller that
        // reuses the request afterwards sees that contract set.
        IPropertyResponse? response = apiPropertyOwner switch
        {
            IMultiCatalogedItem multiCatalogedItem
                => multiCatalogedItem.GroupPropertyOwner.ToPropertyResponse(request.Definition, request.Contract),
            _ => apiPropertyOwner.ToPropertyResponse(request.Definition, request.Contract)
        };

        return response;
    }

    /// <summary>
    /// Returns one page of the group's elements as owner references, together with the paging
    /// totals; an unknown group throws.
    /// </summary>
    public async Task<IGetPropertiesByGroupResponse> GetByGroupAsync(IGetPropertiesByGroupRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        var apiGroup = Session.Objects.Get<IGroup>(request.ParentGroup.ToApiIdentifier());
        if (apiGroup == null)
        {
            throw new DataNotFoundException();
        }

        // The count is read once here, and both the page arithmetic and the reported TotalCount
        // use this value.
        var totalCount = apiGroup.Elements.Count;
        if (totalCount == 0)
        {
            // An empty group returns a fresh response, and the paging fields are left unset.
            return new GetPropertiesByGroupResponse();
        }

        IReadOnlyList<IElement> entities;
        // Paging runs only when both page size and page number are positive; otherwise the whole
        // group is returned. Example: 25 elements, page size 10, page 3 gives skip 20 and take 25
        // - 20 = 5.
        if (request is { PageSize: > 0, PageNumber: > 0 })
        {
            // Page numbers start at 1, so page 1 gives skip 0, and with size 10, page 2 gives skip
            // 10.
            var skip = request.PageSize * (request.PageNumber - 1);
            // Take is cut to the remaining count only when the page end passes the total. With 25
            // elements, size 10 and page 4, skip is 30 and take is 0, so a page past the end is
            // empty.
            var take = request.PageSize * request.PageNumber > totalCount ?
                Math.Max(0, totalCount - skip) :
                request.PageSize;
            // Math.Min keeps the start index at or below the total, and together with the take
            // rule above, start plus take never goes past the total.
            entities = apiGroup.Elements.GetRange(Math.Min(skip, totalCount), take);
        }
        else
        {
            // Without paging, every element is copied into a list in group order.
            entities = apiGroup.Elements.ToList();
        }

        var response = new GetPropertiesByGroupResponse();
        foreach (var element in entities)
        {
            // The response is passed into each conversion together with the element, and items are
            // added in the order of the group.
            var propertyOwner = element.ToPropertyOwnerRef(response);
            response.Items.Add(propertyOwner);
        }

        // There is a next page only when the current page end is below the total, e.g. 25 elements
        // with size 10: page 2 ends at 20, so true; page 3 ends at 30, so false.
        var hasNextPage = request is { PageSize: > 0, PageNumber: > 0 }
                          && totalCount > request.PageSize * request.PageNumber;

        response.TotalCount = totalCount;
        // Page number and size are echoed back exactly as received, which includes zero or
        // negative values when paging was off.
        response.PageNumber = request.PageNumber;
        response.PageSize = request.PageSize;
        response.HasNextPage = hasNextPage;
        // Total pages is the ceiling of total over size, e.g. 25 / 10 gives 3. This test checks
        // only the page number, so a positive page number with size 0 divides by zero in double
        // and the int cast of infinity is undefined. Any other non-paged request reports 1.
        response.TotalPages = request.PageNumber > 0
            ? (int)Math.Ceiling(totalCount / (double)request.PageSize)
            : 1;

        return response;
    }

    /// <summary>
    /// Checks that the owner realizes every listed concept and changes nothing; concepts it lacks
    /// are collected and reported together in one not-found application error.
    /// </summary>
    public async Task Realizes(IRealizesRequest request, CancellationToken cancellationToken)
    {
        // An empty concept list passes without even looking up the owner.
        if (request.Concepts.Count == 0)
        {
            return;
        }

        await Task.CompletedTask;

        // A missing owner raises the plain not-found exception.
        var apiPropertyValue = Session.Objects.Get<IPropertyOwner>(request.Owner.ToApiIdentifier())
            ?? throw new DataNotFoundException();

        var realizedConcepts = new List<IConcept>();
        foreach (var conceptIdentifier in request.Concepts)
        {
            IConcept? apiConcept;
            // Each entry carries both an object identifier and an absolute code; a non-blank code
            // takes precedence and the identifier is then ignored.
            var conceptObject = conceptIdentifier.Identifier.Value;
            var concepptCode = conceptIdentifier.AbsoluteCode.Value;

            // A concept with no absolute code must carry a non-default identifier; otherwise the
            // request is invalid.
            if (string.IsNullOrWhiteSpace(concepptCode))
            {
                if (conceptObject is not null && !conceptObject.IsDefault())
                {
                    apiConcept = Session.Objects.Get<IConcept>(conceptObject.ToApiIdentifier());
                }
                else
                {
                    throw new BadRequestException(ErrorStrings.InvalidIdentifier);
                }
            }
            else
            {
                // Concepts given by absolute code are looked up by that string rather than by an
                // identifier.
                apiConcept = Session.Objects.Get<IConcept>(concepptCode);
            }

            // Concepts the owner already realizes are skipped; only missing ones are collected.
            if (apiPropertyValue.Realizes(apiConcept))
            {
                continue;
            }

            realizedConcepts.Add(apiConcept);
        }

        // When the owner realizes every listed concept, the method returns normally.
        if (realizedConcepts.Count == 0)
        {
            return;
        }

        // Names are joined with ", " and the leading separator is trimmed away, e.g. "A, B".
        var realizedConceptsNames = realizedConcepts
            .Aggregate(string.Empty, (current, filterConcept) => current + ", " + filterConcept.Name)
            .Trim(',', ' ');

        // The joined names fill the OneOrMoreObjectsMissingConcept message, and the exception
        // carries the NotFound error code.
        throw new AppException(ErrorCodes.NotFound, string.Format(ErrorStrings.OneOrMoreObjectsMissingConcept, realizedConceptsNames ));
    }

    /// <summary>
    /// Works in three phases. It resolves and validates each request item into propertiesForEdit or
    /// linkedProperties and collects own and dynamic properties to delete. It applies all of them
    /// in one Transaction through ProcessProperties. It then sets download names for file and image
    /// values and reports the owner's name and applicability.
    /// </summary>
    public async Task<ISetPropertyValuesResponse> SetPropertyValuesAsync(ISetPropertyValuesRequest request, CancellationToken cancellationToken = default)
    {
        var apiPropertyOwner = Session.Objects.Get<IPropertyOwner>(request.Owner.ToApiIdentifier());

        if (apiPropertyOwner == null)
        {
            throw DataNotFoundException.PropertyOwner();
        }

        // With no values the call changes nothing and only reports the owner's name and
        // applicability.
        if (request.Values == null)
        {
            // A multi-catalogued item takes its applicability from its group owner; an owner with
            // none is reported as prohibited.
            var applicability = apiPropertyOwner switch
            {
                IApplicableApiObject applicableApiObject => applicableApiObject.Applicability,
                IMultiCatalogedItem multiCatalogedItem => multiCatalogedItem.GroupPropertyOwner switch
                {
                    IApplicableApiObject applicableGroup => applicableGroup.Applicability,
                    _ => Applicability.Forbidden
                },
                _ => Applicability.Forbidden
            };

            // The cast converts the wrapper's Applicability into the API enum by underlying
            // number, so the two enums must keep matching values.
            return new SetPropertyValuesResponse()
            {
                Name = apiPropertyOwner.GetName(),
                Applicability = (Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums.Applicability)applicability
            };
        }

        // The applicability check runs before any lookup or write, so a rejected group is never
        // partly saved.
        ValidateApplicabilityForGroup(request.Values, request.Properties, apiPropertyOwner);

        // propertiesForEdit is applied through evaluation settings or AssignPropertyValue;
        // linkedProperties is applied through the property data service using the original request
        // items.
        var propertiesForEdit = new List<PropertyForEdit>();
        var linkedProperties = new List<PropertyForEdit>();
        foreach (var property in request.Properties)
        {
            // Items are resolved one at a time in request order, so the first failing item stops
            // the request.
            var apiPropertyDefinition = Session.Objects.Get<IPropertyDefinition>(property.Definition.ToApiIdentifier());
            
            IConcept? apiContract = null;
            // A contract with object id 1 means no contract; GetPropertyAsync uses the same id as
            // its default.
            if (property.Contract is not null && property.Contract.ObjectId != 1)
            {
                apiContract = Session.Objects.Get<IConcept>(property.Contract.ToApiIdentifier());
            }
            
            // Concepts added in this same request are not checked against their property sources,
            // since the owner does not realize them until the transaction runs.
            if (apiContract != null && !request.AddedOwnConcepts.Contains(apiContract.ToIdentifiableObject()))
            {
                var apiSource = apiContract.GetConceptPropertySource(apiPropertyDefinition);
                // With no direct source, a linked source for the same definition sends the
                // property to the linked list; with neither, the request fails.
                if (apiSource == null)
                {
                    var conceptPropertySource = apiContract.AllPropertySources
                        .FirstOrDefault(x => x.GetPropertyDefinition() == apiPropertyDefinition
                                             && x.IsLinked);

                    if (conceptPropertySource is not null)
                    {
                        // Linked entries carry no value data; ProcessProperties later matches each
                        // one back to its request item by definition and contract to find the link
                        // target.
                        linkedProperties.Add(new PropertyForEdit(apiPropertyDefinition, apiContract, null, EvaluationMode.Value));
                        continue;
                    }

                    throw DataNotFoundException.ConceptPropertySource();
                }

                // Non-dynamic sources go through the read-only processing first; dynamic ones skip
                // it.
                if (!apiSource.IsDynamic)
                {
                    AblePropertyHelper.ProcessReadonlyProperties(Session, apiPropertyOwner, apiPropertyDefinition, apiContract);
                }
            }
            
            // Non-value modes keep the request value as the formula identifier and need no value
            // data.
            if (property.EvaluationMode != EvaluationMode.Value)
            {
                // Only formula mode later resolves this identifier as an IFormula; function mode
                // ignores it.
                propertiesForEdit.Add(new PropertyForEdit(apiPropertyDefinition, apiContract, null, property.EvaluationMode, property.Value));
                continue;
            }

            // A value that points to a catalogue item, group, organisation structure or
            // multi-catalogued item under a contract is treated as a link, not as plain value
            // data.
            if (apiContract != null && property.Value != null && 
                property.Value.TypeId is IdentifiableObjectType.CatalogItem 
                or IdentifiableObjectType.Group 
                or IdentifiableObjectType.OrganusationStructure
                or IdentifiableObjectType.MultiCatalogedItem)
            {
                // These entries use the default Value mode, and the request item with its value is
                // read again from request.Properties inside the transaction.
                linkedProperties.Add(new PropertyForEdit(apiPropertyDefinition, apiContract, null));
                continue;
            }

            // The value data is built from the request's value collections, picked by the item's
            // value object id, which can be null when the item has no value.
            var apiPropertyValueData = await AblePropertyHelper.GetPropertyValueDataAsync(
                Session,
                _fileManagerService,
                request.Values,
                apiPropertyDefinition,
                property.Value?.ObjectId);

            // Plain value edits keep the default Value mode and an empty formula identifier.
            propertiesForEdit.Add(new PropertyForEdit(apiPropertyDefinition, apiContract, apiPropertyValueData));
        }

        // Own properties to delete are resolved before the transaction, so an unknown definition
        // fails before anything is changed; a null list counts as empty.
        var ownPropertiesToDelete = new List<IPropertyDefinition>();
        foreach (var ownPropertyToDelete in request.DeletedOwnProperties
                     ?? new List<IIdentifiableObject>())
        {
            var deletedOwnerPropertyDefinition = Session.Objects.Get<IPropertyDefinition>(ownPropertyToDelete.ToApiIdentifier());
            if (deletedOwnerPropertyDefinition is null)
            {
                throw DataNotFoundException.PropertyDefinition();
            }
            
            ownPropertiesToDelete.Add(deletedOwnerPropertyDefinition);
        }
        
        var dynamicPropertiesToDelete = new List<IContractPropertySource>();
        foreach (var dynamicPropertyToDelete in request.DeletedDynamicProperties 
                                                ?? new List<IIdentifiableObject>())
        {
            // Each dynamic property to delete must resolve to a contract property source marked
            // dynamic; anything else raises a not-found error with a fixed message.
            var dynamicProperty = Session.Objects.Get<IContractPropertySource>(dynamicPropertyToDelete.ToApiIdentifier());
            if (!dynamicProperty.IsDynamic)
            {
                throw new DataNotFoundException("Удаляемое свойство не является дополнительным");
            }
            
            dynamicPropertiesToDelete.Add(dynamicProperty);
        }

        // All validation and lookups run before the transaction, so a missing definition, contract
        // source or formula found during lookup aborts the request before any concept or value is
        // changed.
        await Transaction(Session, ProcessProperties);

        // File names are set after the transaction commits, because the owner's property objects
        // are looked up from the saved state.
        foreach (var property in  request.Properties.Where(x =>  x.Definition.TypeId is IdentifiableObjectType.FileDataProperty or IdentifiableObjectType.Image))
        {
            // если файла нет, то не трогаем существующее имя файла
            if(property.Definition.TypeId == IdentifiableObjectType.Image && property.Value == null)
                continue;

            // The uploaded name is chosen from the request values by the definition's type id and
            // the item's value object id; an empty result leaves the stored name untouched.
            var temporaryFileName = AblePropertyHelper.GetTemporaryFileName(request.Values, property.Definition.TypeId, property.Value?.ObjectId);

            if (string.IsNullOrEmpty(temporaryFileName))
                continue;

            // The match uses the definition only, so when the owner has that definition under
            // several contracts, the first property found receives the name.
            var apiProperty = apiPropertyOwner.Properties.FirstOrDefault(p => p.Definition.IsEquals(property.Definition));

            await _fileManagerService.SetDownloadPropertyNameAsync(apiProperty, temporaryFileName, cancellationToken);
        }
        
        // Computed the same way as in the no-values branch, but read after the transaction.
        var propertyOwnerApplicability = (apiPropertyOwner switch
                {
                    IApplicableApiObject applicableApiObject => applicableApiObject.Applicability,
                    IMultiCatalogedItem multiCatalogedItem => multiCatalogedItem.GroupPropertyOwner switch
                    {
                        IApplicableApiObject applicableGroup => applicableGroup.Applicability,
                        _ => Applicability.Forbidden
                    },
                    _ => Applicability.Forbidden
                
        });

        return new SetPropertyValuesResponse()
        {
            Name = apiPropertyOwner.GetName(),
            Applicability =  (Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums.Applicability)propertyOwnerApplicability
        };

        // Runs inside the transaction and reads the lists built above through the closure, so
        // those lists must be complete before Transaction is called.
        async Task ProcessProperties()
        {
            // Added concepts are realized first and deleted ones derealized next; a null list of
            // either kind counts as empty.
            foreach (var ownedConcept in request.AddedOwnConcepts ?? new List<IIdentifiableObject>())
            {
                var apiOwnedContract = Session.Objects.Get<IConcept>(ownedConcept.ToApiIdentifier());
                apiPropertyOwner.RealizeContract(apiOwnedContract);
            };

            foreach (var deletedOwnedConcept in request.DeletedOwnConcepts ?? new List<IIdentifiableObject>())
            {
                var apiDeletedOwnedContract = Session.Objects.Get<IConcept>(deletedOwnedConcept.ToApiIdentifier());
                apiPropertyOwner.DerealizeContract(apiDeletedOwnedContract);
            };

            // Concepts are realized and derealized before values are assigned, so properties that
            // only exist through a newly added concept can be found below.
            foreach (var propertyForEdit in propertiesForEdit)
            {
                // Formula mode turns off the stored value and attaches the formula; function mode
                // clears the formula and also turns the stored value off. Any other mode falls
                // through to a plain value assignment.
                if(propertyForEdit.EvaluationMode == EvaluationMode.Formula)
                {
                    // Definition and contract are compared with == on interface types, that is by
                    // reference, unlike the definition-only IsEquals match used for file names.
                    var apiPropertyToEval = apiPropertyOwner.Properties
                        .FirstOrDefault(x => x.Definition == propertyForEdit.PropertyDefinition
                            && x.Contract == propertyForEdit.Contract);

                    if (apiPropertyToEval == null)
                    {
                        throw DataNotFoundException.Property();
                    }

                    // The Formula field holds the request value carried over from the resolve
                    // phase; a missing formula aborts inside the transaction.
                    var apiFormula = Session.Objects.Get<IFormula>(propertyForEdit.Formula.ToApiIdentifier());
                    if (apiFormula == null)
                    {
                        throw DataNotFoundException.Formula();
                    }

                    apiPropertyToEval.EvaluationPropertyInfo.UsePropertyValue = false;
                    apiPropertyToEval.EvaluationPropertyInfo.Formula = apiFormula;

                    continue;
                }

                // Function mode needs only the property itself; the formula identifier is not
                // read.
                if (propertyForEdit.EvaluationMode == EvaluationMode.Function)
                {
                    var apiPropertyToEval = apiPropertyOwner.Properties
                        .FirstOrDefault(x => x.Definition == propertyForEdit.PropertyDefinition
                            && x.Contract == propertyForEdit.Contract);

                    if (apiPropertyToEval == null)
                    {
                        throw DataNotFoundException.Property();
                    }

                    apiPropertyToEval.EvaluationPropertyInfo.Formula = null;
                    apiPropertyToEval.EvaluationPropertyInfo.UsePropertyValue = false;

                    continue;
                }

                // Only a non-linked property is switched back to its stored value before the
                // assignment; linked properties keep their evaluation settings.
                var apiPropertyForReset = apiPropertyOwner.Properties
                    .FirstOrDefault(x => x.Definition == propertyForEdit.PropertyDefinition
                        && x.Contract == propertyForEdit.Contract && !x.IsLinked);
                // When no non-linked property matches, nothing is reset, and the value is still
                // assigned below.
                if (apiPropertyForReset is not null)
                {
                    apiPropertyForReset.EvaluationPropertyInfo.UsePropertyValue = true;
                }

                // The definition, the optional contract and the value data all come from the
                // resolve phase; nothing is looked up again here.
                apiPropertyOwner.AssignPropertyValue(
                    propertyForEdit.PropertyDefinition,
                    propertyForEdit.Contract,
                    propertyForEdit.PropertyValueData);
            }

            foreach (var linkedProperty in linkedProperties)
            {
                // Each linked entry is matched back to its request item by comparing definition
                // and contract identifiers with Equals; an entry with no match is skipped.
                var apiLinkedProperty = request.Properties.FirstOrDefault(x =>
                    linkedProperty.PropertyDefinition.ToIdentifiableObject().Equals(x.Definition) &&
                    linkedProperty.Contract.ToIdentifiableObject().Equals(x.Contract));

                if (apiLinkedProperty is null)
                    continue;

                // The request value, which is the link target, is passed on together with the
                // owner, definition and contract identifiers.
                _propertyDataService.AssignLinkedPropertyValue(
                    apiLinkedProperty.Value,
                    request.Owner,
                    apiLinkedProperty.Definition,
                    apiLinkedProperty.Contract);
                
                // For a linked image the request value is cleared after assignment, which makes
                // the file-name loop after the transaction skip it.
                if(apiLinkedProperty.Definition.TypeId == IdentifiableObjectType.Image)
                    apiLinkedProperty.Value = null;
            }
            
            // Deletions run after every assignment and link above.
            foreach (var ownPropertyToDelete in ownPropertiesToDelete)
            {
                apiPropertyOwner.DeleteOwnProperty(ownPropertyToDelete);
            }
            foreach (var dynamicPropertyToDelete in dynamicPropertiesToDelete)
            {
                // The owner's property is found through its contract property source, compared by
                // reference; a dynamic source the owner has no property for aborts inside the
                // transaction.
                var propertyToDelete = apiPropertyOwner.Properties
                    .FirstOrDefault(x => x.ContractPropertySource == dynamicPropertyToDelete);
                
                if (propertyToDelete == null)
                {
                    throw DataNotFoundException.Property();
                }

                // A deleted dynamic property that is being evaluated by a formula, own or
                // appointed, is switched back to its stored value before that value is reset.
                if (propertyToDelete.EvaluationPropertyInfo != null && 
                    ((propertyToDelete.EvaluationPropertyInfo.Formula != null && !propertyToDelete.EvaluationPropertyInfo.UsePropertyValue) 
                     || propertyToDelete.EvaluationPropertyInfo.AppointedFormula != null && propertyToDelete.EvaluationPropertyInfo.Formula == null 
                                                                                        && !propertyToDelete.EvaluationPropertyInfo.UsePropertyValue))
                {
                    propertyToDelete.EvaluationPropertyInfo.UsePropertyValue = true;
                }

                // A linked dynamic property loses its link; a plain one has its value reset by
                // assigning with no value data.
                if (dynamicPropertyToDelete.IsLinked)
                {
                    propertyToDelete.LinkedPropertyInfo.LinkableItem = null;
                }
                else
                {
                    apiPropertyOwner.AssignPropertyValue(dynamicPropertyToDelete.GetPropertyDefinition(), dynamicPropertyToDelete.Contract as IConcept, null);
                }
            }

            // Evaluation failures are only logged, so a broken formula does not roll back the
            // values saved above.
            try
            {
                // Evaluation runs once, after every edit and deletion, so formulas see the values
                // written in this request.
                apiPropertyOwner.Evaluate();
            }
            catch (Exception e)
            {
                // Only the exception message is logged, as a warning; the exception object is not
                // passed to the logger.
                _logger.LogWarning(e.Message);
            }
           
            // Only these owner kinds are recorded as recent items.
            if (request.Owner.TypeId == IdentifiableObjectType.CatalogItem ||
                request.Owner.TypeId == IdentifiableObjectType.Group ||
                request.Owner.TypeId == IdentifiableObjectType.OrganusationStructure ||
                request.Owner.TypeId == IdentifiableObjectType.MultiCatalogedItem)
            {
                // The recent-item record is written inside the same transaction callback as the
                // edits.
                await _recentItemDataService.AddRecentItem(request.Owner, cancellationToken);
            }
        }
    }

    /// <summary>
    /// Adds one row to an owner's table property. Owner, table definition and optional concept are
    /// resolved first, each with its own not-found error, then read-only processing runs, and the
    /// row is added in a transaction.
    /// </summary>
    public async Task AddTableRowAsync(IAddTablePropertyRowRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        var apiOwner = Session.Objects.Get<IPropertyOwner>(request.Owner.ToApiIdentifier());
        if (apiOwner == null)
        {
            throw DataNotFoundException.PropertyOwner();
        }

        var apiTablePropertyDefinition = Session.Objects.Get<ITablePropertyDefinition>(request.Definition.ToApiIdentifier());
        if (apiTablePropertyDefinition == null)
        {
            throw DataNotFoundException.PropertyDefinition();
        }

        IConcept? apiConcept = null;
        if (request.Concept != null)
        {
            apiConcept = Session.Objects.Get<IConcept>(request.Concept.ToApiIdentifier());
            if (apiConcept == null)
            {
                throw DataNotFoundException.Concept();
            }
        }

        // The concept passed here is null when the request names none.
        AblePropertyHelper.ProcessReadonlyProperties(Session, apiOwner, apiTablePropertyDefinition, apiConcept);

        // The property is matched by definition alone; SingleOrDefault throws
        // InvalidOperationException if the owner holds more than one property of that definition,
        // for example under different contracts.
        var apiProperty = apiOwner.Properties.SingleOrDefault(x => x.Definition == apiTablePropertyDefinition);
        if (apiProperty == null)
        {
            throw DataNotFoundException.Property();
        }

        // A property value that is not a table value makes this cast throw.
        var apiTablePropertyValue = (ITablePropertyValue)apiProperty.Value;

        Transaction(Session, ProcessProperty);

        return;

        void ProcessProperty() =>
            apiTablePropertyValue.AddRow();
    }

    /// <summary>
    /// Follows the same lookup sequence as AddTableRowAsync, then deletes the row whose Position
    /// equals TargetRow inside a transaction.
    /// </summary>
    public async Task RemoveTableRowAsync(IRemoveTablePropertyRowRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        
        var apiOwner = Session.Objects.Get<IPropertyOwner>(request.Owner.ToApiIdentifier());
        if (apiOwner == null)
        {
            throw DataNotFoundException.PropertyOwner();
        }

        var apiTablePropertyDefinition = Session.Objects.Get<ITablePropertyDefinition>(request.Definition.ToApiIdentifier());
        if (apiTablePropertyDefinition == null)
        {
            throw DataNotFoundException.PropertyDefinition();
        }

        IConcept? apiConcept = null;
        if (request.Concept != null)
        {
            apiConcept = Session.Objects.Get<IConcept>(request.Concept.ToApiIdentifier());
            if (apiConcept == null)
            {
                throw DataNotFoundException.Concept();
            }
        }

        AblePropertyHelper.ProcessReadonlyProperties(Session, apiOwner, apiTablePropertyDefinition, apiConcept);

        var apiProperty = apiOwner.Properties.SingleOrDefault(x => x.Definition == apiTablePropertyDefinition);
        if (apiProperty == null)
        {
            throw DataNotFoundException.Property();
        }

        var apiTablePropertyValue = (ITablePropertyValue)apiProperty.Value;
        // Rows are matched by their Position value, not by list index.
        var rowToDelete = apiTablePropertyValue.Rows.SingleOrDefault(x => x.Position == request.TargetRow);
        if (rowToDelete == null)
        {
            // The message includes the requested position; a missing row fails before any
            // transaction starts.
            throw new DataNotFoundException($"Строки с указанной позицией [{request.TargetRow}] в таблице не существует.");
        }

        Transaction(Session, ProcessProperty);

        return;

        void ProcessProperty() =>
            rowToDelete.Delete();
    }

    /// <summary>
    /// Moves a row by giving it a new Position, then writes the whole table value back to the owner
    /// under the same definition and concept.
    /// </summary>
    public async Task ReplaceTableRowAsync(IReplaceTablePropertyRowRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        
        var apiOwner = Session.Objects.Get<IPropertyOwner>(request.Owner.ToApiIdentifier());
        if (apiOwner == null)
        {
            throw DataNotFoundException.PropertyOwner();
        }

        var apiTablePropertyDefinition = Session.Objects.Get<ITablePropertyDefinition>(request.Definition.ToApiIdentifier());
        if (apiTablePropertyDefinition == null)
        {
            throw DataNotFoundException.PropertyDefinition();
        }

        IConcept? apiConcept = null;
        if (request.Concept != null)
        {
            apiConcept = Session.Objects.Get<IConcept>(request.Concept.ToApiIdentifier());
            if (apiConcept == null)
            {
                throw DataNotFoundException.Concept();
            }
        }

        AblePropertyHelper.ProcessReadonlyProperties(Session, apiOwner, apiTablePropertyDefinition, apiConcept);

        var apiProperty = apiOwner.Properties.SingleOrDefault(x => x.Definition == apiTablePropertyDefinition);
        if (apiProperty == null)
        {
            throw DataNotFoundException.Property();
        }

        var apiTablePropertyValue = (ITablePropertyValue)apiProperty.Value;
        // SingleOrDefault throws InvalidOperationException if two rows share the target position.
        var rowForReplace = apiTablePropertyValue.Rows.SingleOrDefault(x => x.Position == request.TargetRow);
        if (rowForReplace == null)
        {
            throw new DataNotFoundException($"Строки с указанной позицией [{request.TargetRow}] в таблице не существует.");
        }
        
        Transaction(Session, ProcessProperty);

        return;

        void ProcessProperty()
        {
            // The row's position is changed before the whole table value is assigned back to the
            // owner.
            rowForReplace.Position = request.NewPosition;
            apiOwner.AssignPropertyValue(apiTablePropertyDefinition, apiConcept, apiTablePropertyValue);
        }
    }

    /// <summary>
    /// Writes individual cells of a table property. Each cell's value data is built and stored into
    /// the table value first, then the whole table is assigned in a transaction, and download names
    /// for image and binary values are set afterwards.
    /// </summary>
    public async Task SetTablePropertyValuesAsync(ISetTablePropertyValuesRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        var apiOwner = Session.Objects.Get<IPropertyOwner>(request.Owner.ToApiIdentifier());
        if (apiOwner == null)
        {
            throw DataNotFoundException.PropertyOwner();
        }

        var apiTablePropertyDefinition = Session.Objects.Get<ITablePropertyDefinition>(request.Definition.ToApiIdentifier());
        if (apiTablePropertyDefinition == null)
        {
            throw DataNotFoundException.PropertyDefinition();
        }
        
        IConcept? apiConcept = null;
        if (request.Concept != null)
        {
            apiConcept = Session.Objects.Get<IConcept>(request.Concept.ToApiIdentifier());
            if (apiConcept == null)
            {
                throw DataNotFoundException.Concept();
            }
        }
        
        AblePropertyHelper.ProcessReadonlyProperties(Session, apiOwner, apiTablePropertyDefinition, apiConcept);

        var apiProperty = apiOwner.Properties.SingleOrDefault(x => x.Definition == apiTablePropertyDefinition);
        
        if (apiProperty == null)
        {
            throw DataNotFoundException.Property();
        }
        
        var apiTablePropertyValue = (ITablePropertyValue)apiProperty.Value;
        
        // Each cell names a zero-based row index and a column Position, and the cell value's
        // object id selects its data from request.Values.
        foreach (var cell in request.Cells)
        {
            // Row indexes are zero-based: a table with 3 rows accepts rows 0 to 2 only.
            if (apiTablePropertyValue.Rows.Count < cell.Row + 1)
            {
                throw new DataNotFoundException($"Строки с указанной позицией [{cell.Row}] в таблице не существует.");
            }

            // Columns are matched by their Position in the table definition, while rows are
            // addressed by list index.
            var apiTablePropertyDefinitionColumn = apiTablePropertyDefinition.Columns.SingleOrDefault(x => x.Position == cell.Column);
            
            if (apiTablePropertyDefinitionColumn == null)
            {
                throw new DataNotFoundException($"Столбца с указанной позицией [{cell.Column}] в таблице не существует.");
            }

            // The column's own property definition decides how the cell value data is built.
            var apiPropertyValueData = await AblePropertyHelper.GetPropertyValueDataAsync(
                Session,
                _fileManagerService,
                request.Values,
                apiTablePropertyDefinitionColumn.GetPropertyDefinition(),
                cell.Value.ObjectId);

            // Cells are written into the value before the transaction, so a missing row or column
            // fails before anything is assigned.
            apiTablePropertyValue.Value[cell.Row][cell.Column] = apiPropertyValueData;
        }

        // This transaction assigns the edited table value as a whole.
        await Transaction(Session, ProcessProperty);

        // File names are set with no property, since the cells are not resolved to a single
        // property here.
        if (request.Values.ImageProperties.HasValue)
        {
            foreach (var imageProperty in request.Values.ImageProperties.Value)
            {
                // Image values are handled first, then binary values; each non-empty value is a
                // file name handed to the file manager.
                if (string.IsNullOrEmpty(imageProperty.Value))
                    continue;
                
                await _fileManagerService.SetDownloadPropertyNameAsync(null, imageProperty.Value, cancellationToken);
            }
        }

        if (request.Values.BinaryProperties.HasValue)
        {
            foreach (var binaryProperty in request.Values.BinaryProperties.Value)
            {
                if (string.IsNullOrEmpty(binaryProperty.Value))
                    continue;
                
                await _fileManagerService.SetDownloadPropertyNameAsync(null, binaryProperty.Value, cancellationToken);
            }
        }
        
        return;

        async Task ProcessProperty()
        {
            apiOwner.AssignPropertyValue(apiTablePropertyDefinition, apiConcept, apiTablePropertyValue);
            
            // Only catalogue-item owners are recorded as recent items here, whereas
            // SetPropertyValuesAsync also records groups, organisation structures and
            // multi-catalogued items.
            if (request.Owner.TypeId == IdentifiableObjectType.CatalogItem)
            {
                await _recentItemDataService.AddRecentItem(request.Owner, cancellationToken);
            }
        }
    }
    
    /// <summary>
    /// Builds the value a property would show when linked to another element, without assigning
    /// anything; the container returned by the lambda passed to Transaction becomes the result.
    /// </summary>
    public async Task<IPropertyValueContainer> GetLinkedPropertyPreviewAsync(IGetLinkedPropertyRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        
        return Transaction(Session, () =>
        {
            var apiOwner = Session.Objects.Get<IPropertyOwner>(request.Owner.ToApiIdentifier());
            if (apiOwner == null)
            {
                throw DataNotFoundException.PropertyOwner();
            }

            // The linked element must also be a property owner; otherwise the same owner not-found
            // error is thrown.
            var apiLinkedElement = Session.Objects.Get<IPropertyOwner>(request.LinkedElement.ToApiIdentifier());
            if (apiLinkedElement == null)
            {
                throw DataNotFoundException.PropertyOwner();
            }
            
            // The owner's property is matched against the requested definition with IsEquals,
            // ignoring the contract.
            var apiProperty = apiOwner.Properties
                .FirstOrDefault(p => p.Definition.IsEquals(request.Definition));
            // When the owner lacks the property, the linked element's own value of that definition
            // is returned.
            if (apiProperty == null)
            {
                apiProperty = apiLinkedElement.Properties
                    .FirstOrDefault(p => p.Definition.IsEquals(request.Definition));
                
                if (apiProperty == null)
                {
                    throw DataNotFoundException.Property();
                }

                var propertyValueContainer = new PropertyValueContainer();
                // ToPropertyValueRef fills the container it is given.
                apiProperty.Value.ToPropertyValueRef(propertyValueContainer);

                return propertyValueContainer;
            }
            
            // Otherwise the definition comes from the owner's property source and the linked
            // element's property with that definition is taken by reference; if none matches, an
            // empty container is returned.
            var propertyDefinition = apiProperty.ContractPropertySource.GetPropertyDefinition();
            
            var apiLinkedProperty = new PropertyValueContainer();
            foreach (var linkedProperty in apiLinkedElement.Properties)
            {
                // ReferenceEquals demands the very same definition object, so a separate instance
                // describing the same definition does not match.
                if (ReferenceEquals(linkedProperty.Definition, propertyDefinition))
                {
                    linkedProperty.Value.ToPropertyValueRef(apiLinkedProperty);
                    break;
                }
            }

            return apiLinkedProperty;
        });
    }
    
    /// <summary>
    /// Assigns each requested link through the property data service and records the owner as a
    /// recent item, all within one BackgroundTransaction.
    /// </summary>
    public async Task SetLinkedPropertyValuesAsync(ISetLinkedPropertyValuesRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        
        BackgroundTransaction(Session, 
            () =>
            {
                foreach (var property in request.Properties)
                {
                    _propertyDataService.AssignLinkedPropertyValue(
                        property.LinkedProperty,
                        request.Owner,
                        property.Definition,
                        property.Contract);
                }
                
                // Here the owner is recorded whatever its kind.
                _recentItemDataService.AddRecentItem(request.Owner, cancellationToken);
            },
            cancellationToken);
    }
    
    /// <summary>
    /// Assigns formula info for each property, then evaluates the owner so the new formulas take
    /// effect, and records the owner as a recent item.
    /// </summary>
    public async Task SetFormulaPropertyValuesAsync(ISetFormulaPropertyValueRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        
        BackgroundTransaction(Session, 
            () =>
            {
                foreach (var property in request.Properties)
                {
                    _propertyDataService.AssignFormulaPropertyValue(
                        property.PropertyFormulaInfo,
                        request.Owner,
                        property.Definition,
                        property.Contract);
                }
                // The owner is looked up only after the assignments, and only for evaluation.
                var apiPropertyOwner = Session.Objects.Get<IPropertyOwner>(request.Owner.ToApiIdentifier());
                apiPropertyOwner.Evaluate();
                
                _recentItemDataService.AddRecentItem(request.Owner, cancellationToken);
            },
            cancellationToken);
    }

    /// <summary>
    /// Evaluates every property of each element in the group, then the element itself, in group
    /// order.
    /// </summary>
    public async Task ReevaluateGroupFormulasAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        
        BackgroundTransaction(Session, () =>
        {
            var apiGroup = Session.Objects.Get<IGroup>(request.ToApiIdentifier());

            foreach (var element in apiGroup.Elements)
            {
                foreach (var property in element.Properties)
                {
                    property.Evaluate();
                }

                element.Evaluate();
            }
        },
        cancellationToken);
    }

    /// <summary>
    /// Applies the same evaluation order to a single element, then reuses the request identifier as
    /// the owner when reading the properties back.
    /// </summary>
    public async Task<IPropertyOwnerResponse> ReevaluateElementFormulasAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        BackgroundTransaction(Session, () =>
            {
                var apiElement = Session.Objects.Get<IElement>(request.ToApiIdentifier());

                foreach (var property in apiElement.Properties)
                {
                    property.Evaluate();
                }
                apiElement.Evaluate();
            },
            cancellationToken);
                
        // Properties are read back right after the background transaction is started.
        return await GetPropertiesAsync(new GetPropertiesRequest { Owner = request }, cancellationToken);
    }
    
    public async Task<IPropertyResponse> SetExternalFormulaAsync(ISetExternalFormulaRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        // The property is read back afterwards with no contract set, so GetPropertyAsync applies
        // its no-contract default.
        BackgroundTransaction(Session, () =>
                {
                    // The definition match uses IsEquals and ignores the contract, so the first
                    // property with that definition is taken.
                    var apiPropertyToEval = Session.Objects
                        .Get<IPropertyOwner>(request.Owner.ToApiIdentifier())
                        .Properties
                        .FirstOrDefault(x => x.Definition.IsEquals(request.Definition));

                    // A missing property ends the lambda quietly, and the method still returns the
                    // property read below.
                    if (apiPropertyToEval == null)
                    {
                        return;
                    }
                   
                    apiPropertyToEval.EvaluationPropertyInfo.Formula = null;
                    apiPropertyToEval.EvaluationPropertyInfo.UsePropertyValue = false;
                    apiPropertyToEval.Evaluate();
                },
                cancellationToken);

        // Formula and stored value are both turned off before evaluation, so the property is
        // evaluated in external mode.
        return await GetPropertyAsync(
            new GetPropertyRequest
            {
                Owner = request.Owner,
                Definition = request.Definition
            },
            cancellationToken);
    }

    /// <summary>
    /// Deletes own properties one by one in list order; the first unknown owner or definition
    /// throws from inside the transaction callback.
    /// </summary>
    public async Task RemoveManyOwnPropertiesAsync(IRemoveManyOwnPropertiesRequest request, CancellationToken cancellationToken)
    {
        await Task.CompletedTask;

        BackgroundTransaction(
            Session,
            () =>
            {
                var propertyOwner = Session.Objects.Get<IPropertyOwner>(request.Owner.ToApiIdentifier())
                                    ?? throw DataNotFoundException.PropertyOwner();

                foreach (var item in request.Identifiers)
                {
                    var propertyDefinition = Session.Objects.Get<IPropertyDefinition>(item.ToApiIdentifier())
                                             ?? throw DataNotFoundException.PropertyDefinition();
                    
                    propertyOwner.DeleteOwnProperty(propertyDefinition);
                }
            }, 
            cancellationToken);
    }

    /// <summary>
    /// Adds own properties one by one in list order; the first unknown owner or definition throws
    /// from inside the transaction callback.
    /// </summary>
    public async Task AddManyOwnPropertiesAsync(IAddManyToRequest request, CancellationToken cancellationToken)
    {
        await Task.CompletedTask;

        BackgroundTransaction(
            Session,
            () =>
            {
                var propertyOwner = Session.Objects.Get<IPropertyOwner>(request.Owner.ToApiIdentifier())
                                    ?? throw DataNotFoundException.PropertyOwner();

                foreach (var item in request.Items)
                {
                    var propertyDefinition = Session.Objects.Get<IPropertyDefinition>(item.ToApiIdentifier())
                                             ?? throw DataNotFoundException.PropertyDefinition();
                    
                    // Adding an own property assigns the definition's default value with no
                    // contract.
                    propertyOwner.AssignPropertyValue(propertyDefinition, null, propertyDefinition.DefaultPropertyValue);
                }
            }, 
            cancellationToken);
    }

    /// <summary>
    /// Derealizes each listed concept on the owner in list order; an unknown owner or concept
    /// throws from inside the transaction callback.
    /// </summary>
    public async Task RemoveManyOwnConceptsAsync(IRemoveManyOwnConceptsRequest request, CancellationToken cancellationToken)
    {
        await Task.CompletedTask;

        BackgroundTransaction(
            Session,
            () =>
            {
                var propertyOwner = Session.Objects.Get<IPropertyOwner>(request.Owner.ToApiIdentifier())
                                    ?? throw DataNotFoundException.PropertyOwner();

                foreach (var item in request.Identifiers)
                {
                    var concept = Session.Objects.Get<IConcept>(item.ToApiIdentifier())
                                    ?? throw DataNotFoundException.Concept();
                    
                    propertyOwner.DerealizeContract(concept);
                }
            }, 
            cancellationToken);
    }

    /// <summary>
    /// Realizes each listed concept on the owner in list order; an unknown owner or concept throws
    /// from inside the transaction callback.
    /// </summary>
    public async Task AddManyOwnConceptsAsync(IAddManyToRequest request, CancellationToken cancellationToken)
    {
        await Task.CompletedTask;

        BackgroundTransaction(
            Session,
            () =>
            {
                var propertyOwner = Session.Objects.Get<IPropertyOwner>(request.Owner.ToApiIdentifier())
                                    ?? throw DataNotFoundException.PropertyOwner();

                foreach (var item in request.Items)
                {
                    var concept = Session.Objects.Get<IConcept>(item.ToApiIdentifier())
                                    ?? throw DataNotFoundException.Concept();
                    
                    propertyOwner.RealizeContract(concept);
                }
            }, 
            cancellationToken);
    }
    
    #endregion
    #region private methods
    
    /// <summary>
    /// Holds one resolved edit: definition, optional contract, value data and evaluation mode.
    /// </summary>
    private struct PropertyForEdit
    {
        public IPropertyDefinition PropertyDefinition;

        /// <summary>
        /// Null when the edit has no contract.
        /// </summary>
        public IContract? Contract;

        /// <summary>
        /// Null for linked edits and for formula or function modes.
        /// </summary>
        public IPropertyValueData? PropertyValueData;
        
        /// <summary>
        /// Value for plain and linked edits; otherwise the mode taken from the request.
        /// </summary>
        public EvaluationMode? EvaluationMode;
        
        /// <summary>
        /// Read only for formula mode, where it is resolved as an IFormula.
        /// </summary>
        public IIdentifiableObject Formula;

        /// <summary>
        /// The default is written with the fully qualified enum name because, inside the struct,
        /// EvaluationMode names the field.
        /// </summary>
        public PropertyForEdit(
            IPropertyDefinition apiPropertyDefinition,
            IContract? apiContract,
            IPropertyValueData? apiPropertyValueData,
            EvaluationMode? evaluationMode = Welletec.Polynom.Web.Api.Client.Enums.EvaluationMode.Value,
            IIdentifiableObject? formula = null)
        {
            PropertyDefinition = apiPropertyDefinition;
            Contract = apiContract;
            PropertyValueData = apiPropertyValueData;
            EvaluationMode = evaluationMode;
            // Formula is never null; a property with no formula gets an empty identifier.
            Formula = formula ?? new IdentifiableObject();
        }
    }

    /// <summary>
    /// Throws a bad-request error when a group is saved with its applicability set to the
    /// prohibited value while the user shows only applicable items; other owners and properties
    /// pass unchanged.
    /// </summary>
    private void ValidateApplicabilityForGroup(IAblePropertyValuesRequest values, List<IPropertyValueItem> properties, IPropertyOwner apiPropertyOwner)
    {
        // The check applies only while the current user's view-applicable-only option is on.
        if(!Session.SecurityManager.CurrentUser.Options.ViewApplicableOnly)
            return;

        // The known applicability definition and the product concept are fetched once per call and
        // reused for every item.
        var apiApplicabilityProperty = Session.Objects.GetKnownPropertyDefinition(KnownPropertyDefinitionKind.Applicability);
        var apiProductConcept = Session.Objects.GetKnownConcept(KnownConceptKind.Product);

        foreach (var propertyValueItem in properties)
        {
            // Properties under a concept that is not a kind of the product concept are skipped; a
            // contract that is not a concept is still checked.
            if (propertyValueItem.Contract != null)
            {
                // The contract is looked up as IContract; a result that is not an IConcept skips
                // the kind check.
                var apiContract = Session.Objects.Get<IContract>(propertyValueItem.Contract.ToApiIdentifier());
                if (apiContract is IConcept concept && !concept.IsKindOf(apiProductConcept))
                {
                    continue;
                }
            }

            // Only items whose definition is the known applicability property are examined
            // further.
            if (apiApplicabilityProperty.IsEquals(propertyValueItem.Definition))
            {
                // A group is rejected only when the chosen enum value of the applicability
                // property has exactly this display text.
                if (values is not null
                    && values.EnumProperties.HasValue
                    && values.EnumProperties.Value.FirstOrDefault(x => x.ObjectId == propertyValueItem.Value?.ObjectId)?.Value == "Запрещен к применению"
                    && apiPropertyOwner is IBaseGroup)
                {
                    throw new BadRequestException("Сохраняемая группа запрещена к применению и включен фильтр \"Показывать только разрешенные к применению\". Выключите фильтр для отображения группы.");
                }
            }
        }
    }

    #endregion

    /// <summary>
    /// Returns the owner's tile image as a data URL string; a multi-catalogued item uses its group
    /// owner's tile image.
    /// </summary>
    public async Task<string> GetTileImage(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        await Task.CompletedTask;

        // Catalogue items, elements, groups and organisation structures are read directly as
        // property owners, and a missing one throws the owner not-found error.
        IImagePropertyValue? tileImage = request.TypeId switch
        {
            IdentifiableObjectType.CatalogItem or
            IdentifiableObjectType.Element or
            IdentifiableObjectType.Group or
            IdentifiableObjectType.OrganusationStructure => (Session.Objects.Get<IPropertyOwner>(request.ToApiIdentifier()) ?? 
                                                             throw DataNotFoundException.PropertyOwner()).TileImage,
            IdentifiableObjectType.MultiCatalogedItem => (Session.Objects.Get<IMultiCatalogedItem>(request.ToApiIdentifier()) ??
                                                          throw DataNotFoundException.PropertyOwner()).GroupPropertyOwner.TileImage,

            _ => null
        };

        if (tileImage == null)
        {
            // An unknown owner kind or an owner without a tile image yields an empty string, not
            // an error.
            return string.Empty;
        }

        // Example: bytes detected as image/png give "data:image/png;base64," followed by their
        // Base64 text.
        byte[] value = tileImage.Value;
        string mimeType = MimeTypeTools.GetMimeType(value);

        // Returns a data URL, with the MIME type sniffed from the image bytes.
        return $"data:{mimeType};base64,{Convert.ToBase64String(value)}";
    }

    /// <summary>
    /// Returns the stored download name of one binary property; owner, definition and property must
    /// all exist, and each has its own not-found error.
    /// </summary>
    public async Task<string> GetBinaryContentFileNameAsync(IGetPropertyRequest request, CancellationToken cancellationToken = default)
    {
        var apiPropertyOwner = Session.Objects.Get<IPropertyOwner>(request.Owner.ToApiIdentifier()) ??
                               throw DataNotFoundException.PropertyOwner();

        var sourcePropertyDefinition = Session.Objects.Get<IPropertyDefinition>(request.Definition.ToApiIdentifier()) ??
                                       throw DataNotFoundException.PropertyDefinition();

        // Only properties the owner directly affects are searched.
        var property = apiPropertyOwner.GetProperties(PropertyCollectionOptions.OwnerHasDirectEffect)
            .FirstOrDefault(x => x.Definition == sourcePropertyDefinition) ?? 
                       throw DataNotFoundException.Property();
        
        // The file manager maps the property object to its download name.
        return await _fileManagerService.GetDownloadPropertyNameAsync(property, cancellationToken);
    }

    /// <summary>
    /// Keeps an uploaded binary or image value until a set call names it; returns the name it is kept under.
    /// </summary>
    public async Task<string> UploadBinaryPropertyValueAsync(Stream file, CancellationToken cancellationToken = default)
    {
        // The stream is copied into memory so the file manager receives a single byte array; the
        // caller's stream is not disposed here.
        using var content = new MemoryStream();
        await file.CopyToAsync(content, cancellationToken);

        // The returned string is the name under which the file manager keeps the bytes.
        return await _fileManagerService.AddAsync(content.ToArray(), cancellationToken);
    }
}

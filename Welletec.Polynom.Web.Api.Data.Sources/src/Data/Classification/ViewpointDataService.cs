/*
 * Reads and changes viewpoints held in the session's object store and maps them to client models.
 * Each method turns a request identifier into a store identifier with ToApiIdentifier and fetches
 * the object from Session.Objects. A missing object raises DataNotFoundException and an object of
 * the wrong kind raises BadRequestException. Changes run inside DataService.Transaction on the
 * same Session. The create, link and unlink methods build their result by calling GetByIdAsync or
 * GetByElementAsync, so a write returns data mapped the same way as a plain read. Deletion checks
 * rights on the viewpoint's owner group and on the owner group of every element that uses the
 * viewpoint.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.ComponentConstructorTools;
using Welletec.Polynom.Tools;
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;
using Welletec.Polynom.Web.Api.Data.Reflection.Responses.PropertyOwners;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Requests.Base;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Sources.Common;
using Welletec.Polynom.Web.Api.Data.Sources.Extensions;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;
using IApiViewpoint = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IViewpoint;
using IApiElement = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElement;
using IViewpoint = Welletec.Polynom.Web.Api.Client.Interfaces.IViewpoint;
using IViewpointGroup = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IViewpointGroup;
using IConcept = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IConcept;
using ISerialNumberOwner = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ISerialNumberOwner;
using IPropertyDefinition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyDefinition;
using IFormula = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IFormula;
using IStructureSecurity = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IStructureSecurity;
using Applicability = Welletec.Polynom.Wrapper.FullMdm.Enums.Applicability;

namespace Welletec.Polynom.Web.Api.Data.Sources.Data.Classification;

/// <summary>
/// Gives viewpoint lookup by identifier, uid and location on top of the locateable-object base
/// class, and adds group, element, serial-number, usage, create, update, delete and link operations
/// for viewpoints.
/// </summary>
public class ViewpointDataService : LocateableObjectDataService<IViewpoint>, IViewpointDataService
{
    /// <summary>
    /// Only stored here; no method shown writes log entries through it.
    /// </summary>
    private readonly ILogger<ViewpointDataService> _logger;
    /// <summary>
    /// Passed to AblePropertyHelper when property values are built in CreateWithValuesAsync.
    /// </summary>
    private readonly IFileManagerService _fileManagerService;

    /// <summary>
    /// The session goes to the base class, and every method reaches it as Session; the object
    /// lookups, the security checks and the transactions all use that one session.
    /// </summary>
    public ViewpointDataService(ILogger<ViewpointDataService> logger, ISession session,
        IFileManagerService fileManagerService)
        : base(session)
    {
        _logger = logger;
        _fileManagerService = fileManagerService;
    }

    /// <inheritdoc />
    public async Task<IPropertyOwnerResponse> GetTemplateAsync(IIdentifierRequest request,
        CancellationToken cancellationToken = default)
    {
        // The method does no asynchronous work; awaiting a completed task only lets it keep the
        // async signature, so it runs synchronously on the caller's thread.
        await Task.CompletedTask;

        // The request names a viewpoint group rather than a viewpoint, because the template is
        // built from what the group prescribes for its viewpoints.
        var viewpointGroup = Session.Objects.Get<IViewpointGroup>(request.ToApiIdentifier());
        if (viewpointGroup is null)
        {
            throw DataNotFoundException.ViewpointGroup();
        }

        // Each appointed concept is unwrapped to its Concept, so the template covers the
        // properties of all concepts appointed to the group.
        var concepts = new List<IConcept>();
        foreach (var appointedConcept in viewpointGroup.AllAppointedConcepts)
        {
            concepts.Add(appointedConcept.Concept);
        }

        // The response must exist before the three mapper calls below, because each of them adds
        // to this same object.
        var propertyOwnerResponse = PropertyOwnerResponseMapper.ToPropertyOwnerResponse(concepts);

        // The default name value depends on request.TypeId; the formula evaluation info comes from
        // the group's appointed formulas, and write access is judged against the current session
        // for this group.
        PropertyOwnerResponseMapper.AddDefaultNameValue(propertyOwnerResponse, request.TypeId);
        PropertyOwnerResponseMapper.AddEvaluationInfo(propertyOwnerResponse, viewpointGroup.AllAppointedFormulas);
        PropertyOwnerResponseMapper.MapWriteAccess(propertyOwnerResponse, Session, viewpointGroup);

        return propertyOwnerResponse;
    }

    /// <inheritdoc />
    public override async Task<IViewpoint> GetByIdAsync(IGetByIdRequest request,
        CancellationToken cancellationToken = default)
    {
        // The base helper resolves the request and maps the store object with ToViewpoint; a null
        // result becomes a viewpoint-not-found error instead of a null return.
        var result = await GetByIdentifierAsync<IApiViewpoint>(request,
            source => source.ToViewpoint(),
            cancellationToken);

        if (result is null)
        {
            throw DataNotFoundException.Viewpoint();
        }

        return result;
    }

    /// <inheritdoc />
    public async Task<IViewpoint> GetByUidAsync(string uid, CancellationToken cancellationToken = default)
    {
        // The same lookup as GetByIdAsync, keyed by uid; a null result becomes a not-found error.
        var result = await GetByUidAsync<IApiViewpoint>(uid,
            source => source.ToViewpoint(),
            cancellationToken);

        if (result is null)
        {
            throw DataNotFoundException.Viewpoint();
        }

        return result;
    }

    /// <inheritdoc />
     public async Task<string> GetKkLocationAsync(IIdentifiableObject identifier, 
        CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        var apiObject = Session.Objects.Get(identifier.ToApiIdentifier());
        
        // The null arm has to come before the discard arm, otherwise a missing object would be
        // reported as a wrong type. Any object found that is not a viewpoint gives a bad-request
        // error.
        var viewpoint = apiObject switch
        {
            null => throw DataNotFoundException.Viewpoint(),
            IApiViewpoint v => v,
            _ => throw BadRequestException.IncorrectType()
        };
        
        var kkLocation = viewpoint.GetConstructorLocationString();
        
        return kkLocation;
    }
    
    /// <inheritdoc />
    public async Task<ISerialNumbersResponse> GetSerialNumbers(IIdentifiableObject identifier, 
        CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        // Any ISerialNumberOwner is accepted, not only viewpoints, but a missing object is still
        // reported as a missing viewpoint.
        var apiObject = Session.Objects.Get(identifier.ToApiIdentifier());
        
        if (apiObject is null)
        {
            throw DataNotFoundException.Viewpoint();
        }

        if (apiObject is not ISerialNumberOwner viewpoint)
        {
            throw BadRequestException.IncorrectType();
        }
        
        var serialNumbers = viewpoint.SerialNumbers.ToSerialNumbers();
        
        // ToSerialNumbers converts the owner's serial numbers into the client model that the
        // response wraps.
        return new SerialNumbersResponse { SerialNumbers = serialNumbers };
    }
    
    /// <inheritdoc />
    public async Task UpdateSerialNumbers(IUpdateSerialNumbersRequest request, 
        CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        // The lookup and the type checks run inside the same transaction call as the write, so an
        // error stops the call before DirectSetSerialNumbers runs.
        DataService.Transaction(Session, () =>
        {
            var apiObject = Session.Objects.Get(request.Identifier.ToApiIdentifier());
        
            if (apiObject is null)
            {
                throw DataNotFoundException.Viewpoint();
            }

            if (apiObject is not ISerialNumberOwner viewpoint)
            {
                throw BadRequestException.IncorrectType();
            }
            
            // The four numbers are passed by position in the order vault, reference, catalog,
            // group, so a change to the parameter order of DirectSetSerialNumbers would silently
            // swap values.
            viewpoint.DirectSetSerialNumbers(
                request.SerialNumbers.VaultNumber,
                request.SerialNumbers.ReferenceNumber,
                request.SerialNumbers.CatalogNumber,
                request.SerialNumbers.GroupNumber);
        });
    }

    /// <inheritdoc />
    public override async Task<IViewpoint> GetByLocationAsync(string location,
        CancellationToken cancellationToken = default)
    {
        // Resolves the viewpoint by its location string through the base helper; a null result
        // becomes a not-found error.
        var result = await GetLocateableObjectAsync<IApiViewpoint>(location,
            source => source.ToViewpoint(),
            cancellationToken);

        if (result is null)
        {
            throw DataNotFoundException.Viewpoint();
        }

        return result;
    }

    /// <inheritdoc />
    public async Task<List<IViewpoint>> GetByGroupAsync(IIdentifierRequest request,
        CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        var constructorGroup = Session.Objects.Get<IViewpointGroup>(request.ToApiIdentifier());
        if (constructorGroup is null)
        {
            throw DataNotFoundException.ViewpointGroup();
        }

        // A group that exists but has a null or empty Viewpoints collection gives an empty list,
        // while a missing group is an error.
        if (constructorGroup.Viewpoints is null || constructorGroup.Viewpoints.Count == 0)
        {
            return [];
        }

        var viewpointsResult = new List<IViewpoint>();
        // Each viewpoint of the group is mapped on its own, and the result keeps the group's
        // order.
        foreach (var viewpoint in constructorGroup.Viewpoints)
        {
            var resultItem = viewpoint.ToViewpoint();
            viewpointsResult.Add(resultItem);
        }

        return viewpointsResult;
    }

    /// <inheritdoc />
    public async Task<List<IViewpoint>> GetByElementAsync(IIdentifierRequest request,
        CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        var element = Session.Objects.Get<IApiElement>(request.ToApiIdentifier());
        if (element is null)
        {
            throw DataNotFoundException.Element();
        }

        // As in GetByGroupAsync, an element with no viewpoints gives an empty list rather than an
        // error.
        if (element.Viewpoints is null || element.Viewpoints.Count == 0)
        {
            return [];
        }

        var viewpointsResult = new List<IViewpoint>();
        foreach (var viewpoint in element.Viewpoints)
        {
            var resultItem = viewpoint.ToViewpoint();
            viewpointsResult.Add(resultItem);
        }

        return viewpointsResult;
    }
    
    /// <inheritdoc />
    public async Task<List<IClassificationObject>> GetUsages(IIdentifierRequest request, 
        CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        // Although the variable is named constructorGroup, it holds the viewpoint itself, and its
        // Elements are the classification objects that use this viewpoint.
        var constructorGroup = Session.Objects.Get<IApiViewpoint>(request.ToApiIdentifier());
        if (constructorGroup is null)
        {
            throw DataNotFoundException.Viewpoint();
        }
        
        if (constructorGroup.Elements is null || constructorGroup.Elements.Count == 0)
        {
            return [];
        }
        
        // With the current user's ViewApplicableOnly option on, elements whose Applicability is
        // Forbidden are left out. For example, of three elements with one Forbidden, two are
        // returned when the option is on and all three when it is off.
        var viewApplicableOnly = Session.SecurityManager.CurrentUser.Options.ViewApplicableOnly;
        var viewpointsResult = new List<IClassificationObject>();
        foreach (var viewpoint in constructorGroup.Elements)
        {
            if (viewApplicableOnly && viewpoint.Applicability == Applicability.Forbidden)
            {
                continue;
            }
            var resultItem = viewpoint.ToClassificationObject();
            viewpointsResult.Add(resultItem);
        }

        return viewpointsResult;
    }

    /// <inheritdoc />
    public async Task<IViewpoint> CreateAsync(ICreateViewpointRequest request,
        CancellationToken cancellationToken = default)
    {
        // The viewpoint is created in the parent group under request.Name. It is then read back
        // through GetByIdAsync inside the same transaction, so the caller gets the fully mapped
        // new object.
        var result = await DataService.Transaction(Session, async () =>
        {
            var apiViewpointGroup = Session.Objects.Get<IViewpointGroup>(request.ParentGroup.ToApiIdentifier());
            if (apiViewpointGroup is null)
            {
                throw DataNotFoundException.ViewpointGroup();
            }

            var apiViewpoint = apiViewpointGroup.CreateViewpoint(request.Name);

            return await GetByIdAsync(apiViewpoint.ToGetByIdRequest(), cancellationToken);
        });

        return result;
    }

    /// <inheritdoc />
    public async Task<IViewpoint> CreateWithValuesAsync(ICreateViewpointWithValuesRequest request,
        CancellationToken cancellationToken = default)
    {
        var result = await DataService.Transaction(Session, async () =>
        {
            var apiViewpointGroup = Session.Objects.Get<IViewpointGroup>(request.ViewpointGroup.ToApiIdentifier());
            if (apiViewpointGroup is null)
            {
                throw DataNotFoundException.ViewpointGroup();
            }

            // The viewpoint is created with no name and before Values is checked, so a request
            // without Values still produces a new, empty viewpoint.
            var apiViewpoint = apiViewpointGroup.CreateViewpoint(null);

            if (request.Values is null)
            {
                return await GetByIdAsync(apiViewpoint.ToGetByIdRequest(), cancellationToken);
            }

            // Each entry names a property definition and may name the concept (Contract) through
            // which the value applies. Without a Contract the value is assigned with a null
            // concept.
            foreach (var value in request.Properties)
            {
                var apiPropertyDefinition = Session.Objects.Get<IPropertyDefinition>(value.Definition.ToApiIdentifier());

                IConcept? apiCurrentConcept = null;
                if (value.Contract is not null)
                {
                    apiCurrentConcept = Session.Objects.Get<IConcept>(value.Contract.ToApiIdentifier());
                }

                // A concept listed in AddedOwnConcepts is realized on the new viewpoint before its
                // properties are looked up, so those properties exist when values are assigned
                // below.
                if (request.AddedOwnConcepts.Contains(apiCurrentConcept.ToIdentifiableObject()))
                {
                    apiViewpoint.RealizeContract(apiCurrentConcept);
                }

                if (apiCurrentConcept is not null)
                {
                    // The concept must provide a visible source for the definition. If it has
                    // none, an entry whose source is only linked is skipped without error, and any
                    // other case is rejected.
                    var concreteVisiblePropertySource = apiCurrentConcept.GetConceptPropertySource(apiPropertyDefinition);

                    if (concreteVisiblePropertySource is null)
                    {
                        if (apiCurrentConcept.AllPropertySources.FirstOrDefault(x =>
                                x.GetPropertyDefinition() == apiPropertyDefinition &&
                                x.IsLinked) is not null)
                        {
                            continue;
                        }

                        // если и в значениях его нет и нет связанных, то исключение
                        throw DataNotFoundException.ConceptPropertySource();
                    }

                    // Для динамических расширений это проверка уже не нужна
                    if (!concreteVisiblePropertySource.IsDynamic)
                    {
                        // Readonly handling runs first, and only then is the viewpoint's property
                        // found by comparing its Definition reference with the requested
                        // definition.
                        AblePropertyHelper.ProcessReadonlyProperties(Session,
                            apiViewpoint,
                            apiPropertyDefinition,
                            apiCurrentConcept);

                        var apiProperty = apiViewpoint.Properties.FirstOrDefault(p => p.Definition == apiPropertyDefinition);
                        if (apiProperty is null)
                        {
                            throw DataNotFoundException.Property();
                        }

                        // In Formula mode the entry's Value identifies a formula rather than a
                        // data value. The property is switched to that formula, and continue skips
                        // value assignment for this entry.
                        if (value.EvaluationMode == EvaluationMode.Formula)
                        {
                            var apiFormula = Session.Objects.Get<IFormula>(value.Value!.ToApiIdentifier());
                            if (apiFormula is null)
                            {
                                throw DataNotFoundException.Formula();
                            }

                            apiProperty.EvaluationPropertyInfo.UsePropertyValue = false;
                            apiProperty.EvaluationPropertyInfo.Formula = apiFormula;
                            continue;
                        }
                        else if (value.EvaluationMode == EvaluationMode.Value)
                        {
                            apiProperty.EvaluationPropertyInfo.Formula = null;
                            apiProperty.EvaluationPropertyInfo.UsePropertyValue = true;
                        }
                    }
                }

                // A property entry without Value is assigned no value.
                var apiPropertyValueData = await AblePropertyHelper.GetPropertyValueDataAsync(
                    Session,
                    _fileManagerService,
                    request.Values,
                    apiPropertyDefinition,
                    value.Value?.ObjectId);

                // The value is assigned in the context of the concept, so the same definition
                // reached through different concepts is written separately.
                apiViewpoint.AssignPropertyValue(apiPropertyDefinition, apiCurrentConcept, apiPropertyValueData!);
                apiCurrentConcept = null;
            }

            // The result is read back after all entries are processed, inside the transaction, so
            // it reflects the realized contracts and the assigned values.
            return await GetByIdAsync(apiViewpoint.ToGetByIdRequest(), cancellationToken);
        });

        return result;
    }

    /// <inheritdoc />
    public async Task<IViewpoint> UpdateAsync(IUpdateViewpointRequest request,
        CancellationToken cancellationToken)
    {
        await Task.CompletedTask;

        var result = DataService.Transaction(Session, () =>
        {
            var apiViewpoint = Session.Objects.Get<IApiViewpoint>(request.ToApiIdentifier());
            if (apiViewpoint is null)
            {
                throw DataNotFoundException.Viewpoint();
            }

            // Name is an optional wrapper, so a request without a name leaves the current name
            // unchanged; the viewpoint is mapped inside the transaction after the change.
            if (request.Name.HasValue)
            {
                apiViewpoint.Name = request.Name.Value;
            }

            return apiViewpoint.ToViewpoint();
        });

        return result;
    }

    /// <inheritdoc />
    public async Task DeleteAsync(IDeleteRequest request, CancellationToken cancellationToken)
    {
        await Task.CompletedTask;
        // The lookup and the permission checks run outside the transaction; only the Delete call
        // itself runs inside it.
        var apiViewpoint = Session.Objects.Get<IApiViewpoint>(request.ToApiIdentifier());
        if (apiViewpoint is null)
        {
            throw DataNotFoundException.Viewpoint();
        }

        // The first check is the right to create and delete child items in the viewpoint's owner
        // group.
        var canDelete = apiViewpoint.OwnerGroup.Security.CurrentUserCanCreateAndDeleteChildItems;
        if (!canDelete) //1) Прав на удаление сущности
        {
            throw AccessDeniedException.Delete(apiViewpoint.Name);
        }

        //2) Прав на изменение содержимого
        //3) На изменение связанных сущностей
        foreach (var apiConcept in apiViewpoint.Elements)
        {
            if (apiConcept.OwnerGroup.Security.WriteAccess == false)
            {
                throw AccessDeniedException.Delete(apiViewpoint.Name);
            }
        }

        DataService.Transaction(Session, () => apiViewpoint.Delete());
    }

    /// <inheritdoc />
    public async Task<IDeleteManyResponse> DeleteManyAsync(IDeleteManyRequest request,
        CancellationToken cancellationToken)
    {
        await Task.CompletedTask;
        // Viewpoints that pass their checks are collected first and deleted together in one
        // transaction after the loop. A failure on one identifier is recorded in the response and
        // does not stop the others.
        List<IApiViewpoint> viewpointsToDelete = new List<IApiViewpoint>();

        var response = new DeleteManyResponse();

        foreach (var requestElement in request.Identifiers)
        {
            var apiViewpoint = Session.Objects.Get<IApiViewpoint>(requestElement.ToApiIdentifier());
            if (apiViewpoint is null)
            {
                // Missing identifiers are reported as given in the request, because there is no
                // store object to name them by.
                response.ObjectsNotFound.Add(requestElement);
                continue;
            }

            var canDelete = apiViewpoint.OwnerGroup.Security.CurrentUserCanCreateAndDeleteChildItems;
            if (!canDelete) //1) Прав на удаление сущности
            {
                response.ObjectsDeleteDenied.Add(apiViewpoint.ToNamedObject());
                continue;
            }

            var deleteViewpoint = true;
            //2) Прав на изменение содержимого
            //3) На изменение связанных сущностей
            foreach (var apiElement in apiViewpoint.Elements)
            {
                // The break stops at the first read-only element, so a denied viewpoint appears in
                // ObjectsDeleteDenied only once. For identifiers A missing, B lacking the group
                // right, C with a read-only element and D passing, A is not found, B and C are
                // denied, and D is deleted.
                if (apiElement.OwnerGroup.Security.WriteAccess == false)
                {
                    response.ObjectsDeleteDenied.Add(apiViewpoint.ToNamedObject());
                    deleteViewpoint = false;
                    break;
                }
            }

            if (deleteViewpoint)
            {
                viewpointsToDelete.Add(apiViewpoint);
            }
            
        }

        // Only viewpoints that passed both checks reach this point.
        DataService.Transaction(Session, () =>
        {
            foreach (var viewpoint in viewpointsToDelete)
            {
                viewpoint.Delete();
            }
        });
        
        return response;
    }

    /// <inheritdoc />
    public async Task<List<IViewpoint>> LinkViewpointsToElementAsync(ILinkViewpointsToElementRequest request, 
        CancellationToken cancellationToken)
    {
        await Task.CompletedTask;
        
        // The element and each listed viewpoint must exist; the first missing viewpoint raises an
        // error inside the transaction call, before the remaining viewpoints are processed.
        DataService.Transaction(Session, () =>
        {
            var element = Session.Objects.Get<IApiElement>(request.Element.ToApiIdentifier());
            if (element is null)
            {
                throw DataNotFoundException.Element();
            }
            
            foreach (var viewpointIdentifier in request.Viewpoints)
            {
                var viewpoint = Session.Objects.Get<IApiViewpoint>(viewpointIdentifier.ToApiIdentifier());
                if (viewpoint is null)
                {
                    throw DataNotFoundException.Viewpoint();
                }

                element.LinkViewpoint(viewpoint);
            }
        });
        
        // The result is the full list of the element's viewpoints after linking, not just the ones
        // added by this request.
        return await GetByElementAsync(Web.Api.Client.Models.IdentifierRequest.Create(request.Element), cancellationToken);
    }
    
    /// <inheritdoc />
    public async Task<List<IViewpoint>> UnlinkViewpointsFromElementAsync(IUnlinkViewpointsFromElementRequest request, 
        CancellationToken cancellationToken)
    {
        // Unlinking mirrors LinkViewpointsToElementAsync: the same existence checks, and the same
        // read-back of the element's remaining viewpoints after the transaction.
        DataService.Transaction(Session, () =>
        {
            var element = Session.Objects.Get<IApiElement>(request.Element.ToApiIdentifier());
            if (element is null)
            {
                throw DataNotFoundException.Element();
            }
            
            foreach (var viewpointIdentifier in request.Viewpoints)
            {
                var viewpoint = Session.Objects.Get<IApiViewpoint>(viewpointIdentifier.ToApiIdentifier());
                if (viewpoint is null)
                {
                    throw DataNotFoundException.Viewpoint();
                }

                element.UnlinkViewpoint(viewpoint);
            }
        });
        
        return await GetByElementAsync(Web.Api.Client.Models.IdentifierRequest.Create(request.Element), cancellationToken);
    }
}

/*
 * Serves property-owner data from the session's object store. It reads owners and their properties
 * into response models, pages a group's elements, and writes, links, computes or removes property
 * values and contract realizations. Reads go through the base class Run helper, while most changes
 * go through Repository.TransactionAsync on the same Session. Writing plain values happens in two
 * phases: SetPropertyValuesAsync first validates every requested property (applicability filter,
 * read-only and inheritance rules, formula flags) and builds its value data, then assigns all of
 * them in one transaction, and only afterwards hands temporary file names to the file manager
 * service. Multi-cataloged items are read through their GroupPropertyOwner, and several writes
 * also record the owner as a recent item.
 */
using System.Linq.Expressions;
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Common;
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.PropertyOwners;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.PropertyOwners.Container;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Properties.Values;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Data;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.PropertyOwner;
using Welletec.Polynom.Web.Api.Data.Interfaces.Responses.PropertyOwner;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners;
using Welletec.Polynom.Web.Api.Data.Reflection.Responses.PropertyOwners;
using Welletec.Polynom.Web.Api.Data.Reflection.Responses.Search;
using Welletec.Polynom.Web.Api.Data.Requests.Data;
using Welletec.Polynom.Web.Api.Data.Requests.PropertyOwner;
using Welletec.Polynom.Web.Api.Data.Responses;
using Welletec.Polynom.Web.Api.Data.Responses.PropertyOwner;
using Welletec.Polynom.Web.Api.Data.Sources.Common;
using Welletec.Polynom.Web.Api.Data.Sources.Extensions;
using Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.Files;
using Welletec.Polynom.Web.Exceptions;
using Welletec.Polynom.Web.Localization.Resources;
using Microsoft.Extensions.Logging;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.Properties
{
    /// <summary>
    /// Репозиторий для работы с сущностями, реализующими IPropertyOwner.
    /// </summary>
    public class PropertyOwnerRepository : Repository, IPropertyOwnerRepository
    {
        private readonly ILogger<PropertyOwnerRepository> _logger;
        private readonly IPropertyRepository _propertyRepository;
        private readonly IRecentItemRepository _recentItemRepository;
        private readonly IFileRepository _fileRepository;
        private readonly IFileManagerService _fileManagerService;

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="PropertyOwnerRepository"/>.
        /// </summary>
        /// <param name="logger">Логгер.</param>
        /// <param name="session">Сессия.</param>
        /// <param name="propertyRepository">Репозиторий свойств.</param>
        /// <param name="recentItemRepository">Репозиторий недавних объектов.</param>
        /// <param name="fileManagerService">Сервис для работы с файлами.</param>
        public PropertyOwnerRepository
        (
            ILogger<PropertyOwnerRepository> logger,
            ISession session,
            IPropertyRepository propertyRepository,
            IRecentItemRepository recentItemRepository,
            IFileManagerService fileManagerService
        ) : base(session)
        {
            _logger = logger;
            _propertyRepository = propertyRepository;
            _fileManagerService = fileManagerService;
            // Builds its own FileRepository over the same session and file manager service rather
            // than receiving one from the caller.
            _fileRepository = new FileRepository(null, session, fileManagerService);
            _recentItemRepository = recentItemRepository;
        }

        /// <inheritdoc />
        public async Task<IPropertyOwnerResponse> GetByUidAsync(IGetByUidRequest request, CancellationToken cancellationToken = default) =>
            await Run(() =>
            {
                // Guid.Parse throws FormatException when request.Id is not a valid GUID, so a
                // malformed id fails before any lookup.
                var uid = Guid.Parse(request.Id);

                var propertyOwner = Session.Objects.Get<IPropertyOwner>(uid);

                // A missing owner throws DataNotFoundException here, whereas GetByLocationAsync
                // and GetPropertiesAsync return an empty response for the same case.
                if (propertyOwner == null)
                {
                    throw new DataNotFoundException();
                }

                return propertyOwner.ToPropertyOwnerResponse();
            }, cancellationToken);

        /// <inheritdoc />
        public async Task<IPropertyOwnerResponse> GetByLocationAsync(string location, CancellationToken cancellationToken = default) => 
            await Run(() => Session.Objects.Locate(location) is IPropertyOwner propertyOwner
                ? propertyOwner.ToPropertyOwnerResponse()
                : new PropertyOwnerResponse(), cancellationToken);

        /// <inheritdoc />
        public async Task<IPropertyOwnerResponse> GetPropertiesAsync(IGetPropertiesRequest request, CancellationToken cancellationToken = default) =>
            await Run(async () =>
            {
                // The owner identifier is converted to the API identifier form before the lookup;
                // a null result yields an empty PropertyOwnerResponse instead of an error.
                var propertyOwner = Session.Objects.Get<IPropertyOwner>(request.Owner.ToApiIdentifier());

                if (propertyOwner == null)
                {
                    return new PropertyOwnerResponse();
                }

                // A multi-cataloged item exposes its values through GroupPropertyOwner, so the
                // response is built from that owner rather than from the item itself;
                // GetPropertyAsync and GetTileImage follow the same rule.
                IPropertyOwnerResponse result = propertyOwner is IMultiCatalogedItem multiCataloged 
                    ? multiCataloged.GroupPropertyOwner.ToPropertyOwnerResponse()
                    : propertyOwner.ToPropertyOwnerResponse();

                // Image properties that have both a Value and a Body are passed one at a time, in
                // order, to the file manager's GetDownloadExistFileNameAsync; its result is not
                // placed into the response by this method.
                if (result.Values.ImageProperties.Value != null)
                {
                    foreach (var imageProperty in result.Values.ImageProperties.Value)
                    {
                        if (imageProperty.Value != null && imageProperty.Body != null)
                        {
                            await _fileManagerService.GetDownloadExistFileNameAsync(imageProperty.Value, imageProperty.Body, cancellationToken);
                        }
                    }
                }

                return result;
            }, cancellationToken);

        /// <inheritdoc />
        public async Task<IPropertyResponse> GetPropertyAsync(IGetPropertyRequest request, CancellationToken cancellationToken = default) => 
            await Run(() =>
            {
                // Uses the same lookup and multi-cataloged redirection as GetPropertiesAsync, but
                // converts only the single property for request.Definition; a missing owner gives
                // an empty PropertyResponse.
                var propertyOwner = Session.Objects.Get<IPropertyOwner>(request.Owner.ToApiIdentifier());
                if (propertyOwner == null)
                {
                    return new PropertyResponse();
                }

                return propertyOwner is IMultiCatalogedItem multiCataloged
                    ? multiCataloged.GroupPropertyOwner.ToPropertyResponse(request.Definition.ToApiIdentifier())
                    : propertyOwner.ToPropertyResponse(request.Definition.ToApiIdentifier());
            }, cancellationToken);
        
        /// <inheritdoc />
        public async Task<IGetPropertiesByGroupResponse> GetByGroupAsync(IGetPropertiesByGroupRequest request, CancellationToken cancellationToken = default) =>
            await Run(() =>
            {
                // Unlike the single-owner reads, an unknown parent group is an error, not an empty
                // response.
                var parentGroup = Session.Objects.Get<IGroup>(request.ParentGroup.ToApiIdentifier());
                if (parentGroup == null)
                {
                    throw new DataNotFoundException();
                }

                var totalCount = parentGroup.Elements.Count;
                // An empty group returns a default response before paging, so TotalCount,
                // PageNumber and the other paging fields keep their defaults for it.
                if (totalCount == 0)
                {
                    return new GetPropertiesByGroupResponse();
                }

                // Paging applies only when both PageSize and PageNumber are positive; otherwise
                // every element is returned. The start index is clamped to totalCount and the
                // count shrinks on the last page, so GetRange never reads past the end. With 25
                // elements and PageSize 10, page 3 starts at 20 and takes 25 - 20 = 5 items. Page
                // 4 starts at min(30, 25) = 25 and takes max(0, 25 - 30) = 0, which gives an empty
                // page.
                var elements = (request.PageSize > 0 && request.PageNumber > 0)
                    ? parentGroup.Elements.GetRange(
                        Math.Min(request.PageSize * (request.PageNumber - 1), totalCount), 
                        request.PageSize * request.PageNumber > totalCount 
                            ? Math.Max(0, totalCount - (request.PageSize * (request.PageNumber - 1))) 
                            : request.PageSize)
                    : parentGroup.Elements.ToList();
                
                
                var response = new GetPropertiesByGroupResponse();
                foreach (var element in elements)
                {
                    // The response object is passed into ToPropertyOwnerRef along with each
                    // element, and items are added in the group's element order.
                    var propertyOwner = element.ToPropertyOwnerRef(response);
                    
                    response.Items.Add(propertyOwner);
                }
                // There is a next page only while elements remain beyond the current page. With 25
                // elements and PageSize 10, page 2 gives true (25 > 20) and page 3 gives false (25
                // > 30 fails); without paging the flag is always false.
                var hasNextPage =
                    request is { PageSize: > 0, PageNumber: > 0 } &&
                    totalCount > request.PageSize * request.PageNumber;
                    
                response.TotalCount = totalCount;
                response.PageNumber = request.PageNumber;
                response.PageSize = request.PageSize;
                response.HasNextPage = hasNextPage;
                // TotalPages rounds up, so ceil(25 / 10) = 3; when paging is off the whole list
                // counts as one page.
                response.TotalPages = request.PageNumber > 0 && request.PageSize > 0 ? (int)Math.Ceiling((double)totalCount / request.PageSize) : 1;
                    
                return response;
            }, cancellationToken);

            /// <summary>
            /// Обработка только для чтения свойств.
            /// Основная причина, почему нельзя автоматически проходить все проверки стандартным методом, так как при установке и последующем анализе могут возникать артефакты, что значение модифицировано.
            /// </summary>
            /// <param name="propertyOwner">Владелец свойства.</param>
            /// <param name="propertyDefinition">Дефиниция записываемого свойства.</param>
            /// <param name="contract">Контракт.</param>
        private void ProcessReadonlyProperties(IPropertyOwner propertyOwner, IPropertyDefinition propertyDefinition, IContract? contract)
        {
            // The definitions of the known kinds Contentus, Creatio, CreatedBy and LastUpdatedBy
            // are compared by AbsoluteCode. Each match throws BadRequestException with its own
            // message before the owner's properties are examined.
            var modified = Session.Objects.GetKnownPropertyDefinition(KnownPropertyDefinitionKind.Contentus).AbsoluteCode;
            if (propertyDefinition.AbsoluteCode == modified)
            {
                throw new BadRequestException(ErrorStrings.LastModifiedAutomaticallySet);
            }

            var added = Session.Objects.GetKnownPropertyDefinition(KnownPropertyDefinitionKind.Creatio).AbsoluteCode;
            if (propertyDefinition.AbsoluteCode == added)
            {
                throw new BadRequestException(ErrorStrings.DateCreationAutomaticallySet);
            }

            var createdBy = Session.Objects.GetKnownPropertyDefinition(KnownPropertyDefinitionKind.CreatedBy).AbsoluteCode;
            if (propertyDefinition.AbsoluteCode == createdBy)
            {
                throw new BadRequestException(ErrorStrings.CreatedByAutomaticallySet);
            }
            
            var lastUpdatedBy = Session.Objects.GetKnownPropertyDefinition(KnownPropertyDefinitionKind.LastUpdatedBy).AbsoluteCode;
            if (propertyDefinition.AbsoluteCode == lastUpdatedBy)
            {
                throw new BadRequestException(ErrorStrings.UpdatedByAutomaticallySet);
            }
            
            // MEGAPROJECTS-156[ENG]: В таких случаях необходимо проверять, можно ли вообще редактировать свойство и при попытке редактирования формировать ошибку.
            var property = propertyOwner.GetProperties().FirstOrDefault(x => x.Definition.Code == propertyDefinition.Code);
            // The owner's property is found by Definition.Code, taking the first match, not by
            // AbsoluteCode. If the owner has no such property, the request fails as not found
            // before any access check.
            if (property is null)
            {
                throw DataNotFoundException.Property();
            }
            
            // A property without WriteAccess is rejected before the applicability and contract
            // checks run.
            if (property != null && !property.WriteAccess)
            {
                throw new BadRequestException(ErrorStrings.UpdateIsRestricted);
            }

            // The permission flag is read on every call, but it matters only for definitions whose
            // AbsoluteCode contains the applicability marker; changing those requires the
            // ApplicabilityFilter permission.
            var isApplicabilityFilter = Session.Objects.GetKnownPermission(KnownPermissionKind.ApplicabilityFilter).CurrentUserHasPermission;
            if (propertyDefinition.AbsoluteCode.Contains("pd:@Applicability") && !isApplicabilityFilter)
            {
                throw new BadRequestException(ErrorStrings.ApplicabilityChangeRestricted);
            }

            // A read-only contract source blocks the write even when the property itself has
            // WriteAccess.
            if (property?.ContractPropertySource?.IsReadOnly == true)
            {
                throw new BadRequestException(ErrorStrings.PropertyReadonly);
            }

            // При возможности переопределения свойств, могут возникать сложности в отображении свойств
            if (contract is not null && 
                contract.GetContractRealization(propertyOwner) is { } contractRealization &&
                property?.ContractPropertySource is IConceptPropertySource { IsInherited: true } &&
                contractRealization.OwnPropertyValues != true)
            {
                // This is reached only when all of the following hold: a contract was supplied,
                // the owner has a realization of it, the property's source is a concept source
                // marked IsInherited, and the realization's OwnPropertyValues is false or null.
                throw new BadRequestException(ErrorStrings.PropertyValuesInherited);
            }
        }

        /// <inheritdoc />
        public async Task SetPropertyValuesAsync(ISetPropertyValuesRequest request, CancellationToken cancellationToken = default)
        {
            // Validated edits are collected here and applied only after every requested property
            // has passed its checks. As a result, one rejected property throws before any value is
            // assigned in the transaction below.
            var propertiesForEdit = new List<PropertyForEdit>();

            // A request without Values is ignored entirely, even when Properties is not empty.
            if (request.Values is null)
            {
                return;
            }

            var apiOwner = Session.Objects.Get<IPropertyOwner>(request.Owner.ToApiIdentifier());
            // Applicability is validated once over all items before the per-property loop starts.
            ValidateApplicabilityForGroup(request.Values, request.Properties, apiOwner!);

            foreach (var property in request.Properties)
            {
                // The definition and the optional contract are resolved per item from their
                // request identifiers; the contract stays null when the item names none.
                var propertyDefinition = Session.Objects.Get<IPropertyDefinition>(CreateApiIdentifier(property.Definition));
                IConcept? contract = null;
                if (property.Contract is not null)
                {
                    contract = Session.Objects.Get<IConcept>(CreateApiIdentifier(property.Contract));
                }

                // Read-only, access and inheritance rules are checked before the property is
                // looked up for editing, so their specific errors take precedence over the
                // not-found error below.
                ProcessReadonlyProperties(apiOwner!, propertyDefinition!,
                    contract);

                // Here the property is matched by definition object, whereas
                // ProcessReadonlyProperties matched it by Code.
                var apiProperty = apiOwner!.Properties
                    .FirstOrDefault(p =>
                        p.Definition == propertyDefinition);
                if (apiProperty is null)
                {
                    throw DataNotFoundException.Property();
                }

                // Linked properties are skipped without an error and produce no edit.
                if (apiProperty.IsLinked)
                {
                    continue;
                }

                // MEGAPROJECTS-1691[ENG]: Перед назначением свойства необходимо проверить, нужно ли менять какие-либо флаги
                var isEvaluated = CheckIfEvaluated(apiProperty);
                
                // The formula state is captured before the value data is built. The value data is
                // taken from request.Values for this definition and the item's value ObjectId,
                // with the file manager service passed along.
                var apiPropertyValueData = await AblePropertyHelper.GetPropertyValueDataAsync(Session,
                    _fileManagerService,
                    request.Values,
                    propertyDefinition!,
                    property.Value?.ObjectId);

                // For a property driven by a formula, either directly or through a table column,
                // UsePropertyValue is set to true on the live property right away, outside the
                // transaction below.
                if (isEvaluated)
                {
                    apiProperty.EvaluationPropertyInfo.UsePropertyValue = true;
                }

                // contract! does not change the value, so an item without a contract stores a null
                // Contract in the edit.
                propertiesForEdit.Add(new PropertyForEdit(propertyDefinition!, contract!, apiPropertyValueData!));
            }

            // All collected values are assigned inside one transaction, in request order.
            await Repository.TransactionAsync(Session, async () =>
            {
                foreach (var i in propertiesForEdit)
                {
                    apiOwner!.AssignPropertyValue(i.PropertyDefinition, i.Contract, i.PropertyValueData);
                }

                // Only element owners are recorded as recent items here; groups, documents and
                // other types are not.
                if (request.Owner.TypeId == IdentifiableObjectType.Element)
                {
                    await _recentItemRepository.AddRecentItem(request.Owner, cancellationToken);
                }
            }, cancellationToken);

            // After the transaction, properties holding document or image values get their
            // temporary file names registered with the file manager service.
            var filenameCollection = request.Properties.Where(x =>
                x.Definition.TypeId == IdentifiableObjectType.DocumentValues ||
                x.Definition.TypeId == IdentifiableObjectType.ImageValues).ToArray();
            
            foreach (var property in filenameCollection)
            {
                // An image item with no value is skipped; a document item with no value continues
                // with a null ObjectId.
                if (property.Definition.TypeId == IdentifiableObjectType.ImageValues &&
                    property.Value is null)
                {
                    continue;
                }
                
                var nameProperty = AblePropertyHelper.GetTemporaryFileName(request.Values, property.Definition.TypeId, property.Value?.ObjectId);

                // An empty name returns from the whole method, not just from this iteration, so
                // file names for any remaining items are not registered.
                if (string.IsNullOrEmpty(nameProperty))
                {
                    return;
                }

                // Here the property is matched with IsEquals against the request identifier, not
                // against the resolved definition object.
                var apiProperty = apiOwner!.Properties.FirstOrDefault(p => p.Definition.IsEquals(property.Definition));

                await _fileManagerService.SetDownloadPropertyNameAsync(apiProperty!, nameProperty, cancellationToken);
            }
        }

        /// <summary>
        /// Holds one validated edit (definition, contract that may be null, and prepared value
        /// data) from the validation loop until the transaction assigns it.
        /// </summary>
        private struct PropertyForEdit
        {
            public IPropertyDefinition PropertyDefinition;

            public IContract Contract;

            public IPropertyValueData PropertyValueData;

            public PropertyForEdit(IPropertyDefinition propertyDefinition, IContract contract, IPropertyValueData propertyValueData)
            {
                PropertyDefinition = propertyDefinition;
                Contract = contract;
                PropertyValueData = propertyValueData;
            }
        }

        /// <inheritdoc />
        public async Task<IPropertyResponse> GetLinkedPropertyPreviewAsync(IGetLinkedPropertyRequest request, CancellationToken cancellationToken = default)
        {

            // The lookup runs inside a transaction. The preview is the property that the link
            // points at, read back through GetPropertyAsync.
            return await Repository.TransactionAsync(Session, () =>
            {
                var propertyOwner = Session.Objects.Get<IPropertyOwner>(request.Owner.ToApiIdentifier());

                if (propertyOwner is null)
                {
                    throw DataNotFoundException.PropertyOwner();
                }

                var property = propertyOwner.Properties.FirstOrDefault(p => p.Definition.IsEquals(request.Definition));

                if (property is null)
                {
                    throw DataNotFoundException.Property();
                }

                // ContractPropertySource is cast directly to ISinglePropertyValueOwner, so a
                // property whose source is of another type throws InvalidCastException instead of
                // a not-found error.
                var propertyDefinition = ((ISinglePropertyValueOwner)property.ContractPropertySource).GetPropertyDefinition();

                // The owner stays the same and only the definition is replaced, so
                // GetPropertyAsync repeats the owner lookup and applies the multi-cataloged
                // redirection.
                return GetPropertyAsync(new GetPropertyRequest()
                {
                    Owner = request.Owner,
                    Definition = propertyDefinition!.ToIdentifiableObject(),
                }, cancellationToken);
            }, cancellationToken);
        }

        /// <inheritdoc />
        public async Task SetLinkedPropertyValuesAsync(ISetLinkedPropertyValuesRequest request, CancellationToken cancellationToken = default)
        {
            await Repository.TransactionAsync(Session, () =>
            {
                foreach (var property in request.Properties)
                {
                    // Each request item is assigned through the property repository, all inside
                    // one transaction.
                    _propertyRepository.AssignLinkedPropertyValue(property.LinkedProperty, request.Owner, property.Definition, property.Contract);
                }

                // The owner is recorded as a recent item whatever its type, unlike in
                // SetPropertyValuesAsync, which limits this to elements.
                _recentItemRepository.AddRecentItem(request.Owner, cancellationToken);
            }, cancellationToken);
        }

        /// <inheritdoc />
        public async Task SetFormulaPropertyValuesAsync(ISetFormulaPropertyValueRequest request, CancellationToken cancellationToken = default)
        {
            await Repository.TransactionAsync(Session, () =>
            {
                foreach (var property in request.Properties)
                {
                    // Formula assignments go through the property repository; afterwards the owner
                    // is evaluated once, within the same transaction, so the new formulas are
                    // computed there.
                    _propertyRepository.AssignFormulaPropertyValue(property.PropertyFormulaInfo, request.Owner, property.Definition, property.Contract);
                }

                Session.Objects.Get<IPropertyOwner>(request.Owner.ToApiIdentifier()).Evaluate();

                _recentItemRepository.AddRecentItem(request.Owner, cancellationToken);
            }, cancellationToken);
        }

        /// <inheritdoc />
        public async Task ReevaluateGroupFormulasAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
        {
            await Repository.TransactionAsync(Session, () =>
            {
                var group = Session.Objects.Get<IGroup>(request.ToApiIdentifier());
                // Every element of the group is recomputed in the group's order: first each of its
                // properties, then the element itself.
                foreach (var element in group.Elements)
                {
                    foreach (var property in element.Properties)
                    {
                        property.Evaluate();
                    }

                    element.Evaluate();
                }
            }, cancellationToken);
        }

        /// <inheritdoc />
        public async Task<IPropertyOwnerResponse> ReevaluateElementFormulasAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
        {
            await Repository.TransactionAsync(Session, () =>
            {
                // Follows the same order as the group version: properties first, then the element.
                var element = Session.Objects.Get<IElement>(request.ToApiIdentifier())!;
                foreach (var property in element.Properties)
                {
                    property.Evaluate();
                }

                element.Evaluate();
            }, cancellationToken);

            // The values are read after the transaction completes, through GetPropertiesAsync,
            // which wraps this request as the owner.
            return await GetPropertiesAsync(new GetPropertiesRequest { Owner = request }, cancellationToken);
        }
        
        /// <inheritdoc />
        public async Task<IPropertyResponse> SetExternalFormulaAsync(ISetExternalFormulaRequest request, CancellationToken cancellationToken = default)
        {
            await Repository.TransactionAsync(Session, () =>
            {
                var prop = Session.Objects.Get<IPropertyOwner>(request.Owner.ToApiIdentifier())!.Properties
                    .FirstOrDefault(x => x.Definition.IsEquals(request.Definition));
                // A missing property ends the transaction body quietly, and the method still
                // returns the property read below.
                if (prop is null)
                {
                    return;
                }

                // Removes the formula and turns UsePropertyValue off, then re-evaluates the
                // property in the same transaction.
                prop.EvaluationPropertyInfo.Formula = null;
                prop.EvaluationPropertyInfo.UsePropertyValue = false;
                prop.Evaluate();
            }, cancellationToken);

            // The response is read after the transaction through GetPropertyAsync, using the same
            // owner and definition.
            return await GetPropertyAsync(new GetPropertyRequest
            {
                Owner = request.Owner,
                Definition = request.Definition
            }, cancellationToken);
        }
        
        /// <inheritdoc />
        public async Task RemoveManyOwnPropertiesAsync(IRemoveManyOwnPropertiesRequest request, CancellationToken cancellationToken)
        {
            await Repository.TransactionAsync(Session, () =>
            {
                // A missing owner throws before any definition is processed. A missing definition
                // throws partway through the loop, after earlier definitions were already deleted
                // in the same transaction body.
                var propertyOwner = Session.Objects.Get<IPropertyOwner>(request.Owner.ToApiIdentifier())! ?? throw DataNotFoundException.PropertyOwner();

                foreach (var identifier in request.Identifiers)
                {
                    var propertyDefinition = Session.Objects.Get<IPropertyDefinition>(identifier.ToApiIdentifier()) ?? throw DataNotFoundException.PropertyDefinition();
                    propertyOwner.DeleteOwnProperty(propertyDefinition);
                }
            }, cancellationToken);
        }
        
        /// <inheritdoc />
        public async Task AddManyOwnPropertiesAsync(IAddManyToRequest request, CancellationToken cancellationToken)
        {
            await Repository.TransactionAsync(Session, () =>
            {
                var propertyOwner = Session.Objects.Get<IPropertyOwner>(request.Owner.ToApiIdentifier())! ?? throw DataNotFoundException.PropertyOwner();

                foreach (var identifier in request.Items)
                {
                    var propertyDefinition = Session.Objects.Get<IPropertyDefinition>(identifier.ToApiIdentifier()) ?? throw DataNotFoundException.PropertyDefinition();
                    // Each new own property starts with the definition's DefaultPropertyValue and
                    // no contract.
                    propertyOwner.AssignPropertyValue(propertyDefinition, null!, propertyDefinition.DefaultPropertyValue);
                }
            }, cancellationToken);
        }
        
        /// <inheritdoc />
        public async Task RemoveManyOwnConceptsAsync(IRemoveManyOwnConceptsRequest request, CancellationToken cancellationToken)
        {
            await Repository.TransactionAsync(Session, () =>
            {
                var propertyOwner = Session.Objects.Get<IPropertyOwner>(request.Owner.ToApiIdentifier())! ?? throw DataNotFoundException.PropertyOwner();

                foreach (var identifier in request.Identifiers)
                {
                    var concept = Session.Objects.Get<IConcept>(identifier.ToApiIdentifier()) ?? throw DataNotFoundException.Concept();
                    // Each concept is derealized from the owner in request order; an unknown
                    // identifier throws the concept-not-found error partway through the loop.
                    propertyOwner.DerealizeContract(concept);
                }
            }, cancellationToken);
        }
        
        /// <inheritdoc />
        public async Task AddManyOwnConceptsAsync(IAddManyToRequest request, CancellationToken cancellationToken)
        {
            await Repository.TransactionAsync(Session, () =>
            {
                var propertyOwner = Session.Objects.Get<IPropertyOwner>(request.Owner.ToApiIdentifier())! ?? throw DataNotFoundException.PropertyOwner();

                foreach (var identifier in request.Items)
                {
                    var concept = Session.Objects.Get<IConcept>(identifier.ToApiIdentifier()) ?? throw DataNotFoundException.Concept();
                    // Each concept is realized on the owner in request order, with the same
                    // failure behaviour as the removal method.
                    propertyOwner.RealizeContract(concept);
                }
            }, cancellationToken);
        }

        private void ValidateApplicabilityForGroup(IAblePropertyValuesRequest values, List<IPropertyValueItem> properties, IPropertyOwner? propertyOwner)
        {
            // The check applies only when the current user's options enable ViewApplicableOnly;
            // otherwise any applicability value is accepted.
            if (!Session.SecurityManager.CurrentUser.Options.ViewApplicableOnly)
            {
                return;
            }

            var applicability =
                Session.Objects.GetKnownPropertyDefinition(KnownPropertyDefinitionKind.Applicability);

            var baseConcept = Session.Objects.GetKnownConcept(KnownConceptKind.Base);

            foreach (var propertyValueItem in properties)
            {
                // Items bound to a concept that is not a kind of the base concept are skipped.
                // Items without a contract, or with a contract that is not a concept, are still
                // checked.
                if (propertyValueItem.Contract is not null)
                {
                    var contract = Session.Objects.Get<IContract>(propertyValueItem.Contract.ToApiIdentifier());

                    if (contract is IConcept concept && !concept.IsKindOf(baseConcept))
                    {
                        continue;
                    }
                }

                // Only the known Applicability definition is inspected. Its enum value is found in
                // values.EnumProperties by the item's value ObjectId. The save is rejected when
                // that value's text equals the fixed restricted label and the owner is an
                // IBaseGroup.
                if (applicability.IsEquals(propertyValueItem.Definition))
                {

                    if (values?.EnumProperties is not null &&
                        values.EnumProperties.Value.FirstOrDefault(x => x.ObjectId == propertyValueItem.Value?.ObjectId)?.Value == "Запрещен к применению" && propertyOwner is IBaseGroup)
                    {
                        // MEGAPROJECTS-1718
                        throw new BadRequestException("Сохраняемая группа запрещена к применению и включен фильтр \"Показывать только разрешенные к применению\". Выключите фильтр для отображения группы.");
                    }
                }
            }

        }
        
        // MEGAPROJECTS-1238 Лечение
        private bool CheckIfEvaluated(IProperty property)
        {
            // forward
            var result = property.EvaluationPropertyInfo?.AppointedFormula is not null;

            // backward
            var isFormulaPropertyIncluded = false;
            // A table property also counts as evaluated when a formula targets one of its columns.
            // For each column, the nested source wrapper for that column is found and compared
            // with the target qualifier of every formula appointed by the owner group of the
            // column's definition.
            if (property.Definition is ITablePropertyDefinition tablePropertyDefinition)
            {
                foreach (var column in tablePropertyDefinition.Columns)
                {
                    // Without a contract source there are no nested wrappers to compare, so no
                    // column can set the flag.
                    if (property.ContractPropertySource is not null)
                    {
                        var wrapper = property.ContractPropertySource.NestedContractPropertySourceWrappers.FirstOrDefault(
                            wrapper => wrapper.NestedItem == column);

                        // A match on any column with an IFormulaAppointer owner sets the flag,
                        // and later columns do not clear it.
                        if (column.GetPropertyDefinition().OwnerBaseGroup is IFormulaAppointer owner)
                            isFormulaPropertyIncluded |= owner.AllAppointedFormulas.Any(formula => formula.FormulaTargetQualifier == wrapper);
                    }
                }
            }

            // Either condition is enough, so a property with its own appointed formula returns
            // true whatever its columns hold.
            return result || isFormulaPropertyIncluded;
        }
        
        /// <inheritdoc />
        public async Task<string> GetTileImage(IIdentifierRequest request, CancellationToken cancellationToken)
        {
            return await Run(() =>
            {
                IImagePropertyValue? value;
                // Element, group, document and service identifiers read TileImage from the owner
                // itself, and a variant reads it from its GroupPropertyOwner. Any other type
                // yields an empty string rather than an error.
                switch (request.TypeId)
                {
                    case IdentifiableObjectType.Element:
                    case IdentifiableObjectType.Group:
                    case IdentifiableObjectType.Document:
                    case IdentifiableObjectType.Service:
                        var propertyOwner = Session.Objects.Get<IPropertyOwner>(request.ToApiIdentifier());
                        if (propertyOwner is null)
                        {
                            throw DataNotFoundException.PropertyOwner();
                        }

                        value = propertyOwner.TileImage;
                        break;
                    case IdentifiableObjectType.Variant:
                        var variant = Session.Objects.Get<IMultiCatalogedItem>(request.ToApiIdentifier());
                        if (variant is null)
                        {
                            throw DataNotFoundException.PropertyOwner();
                        }

                        value = variant.GroupPropertyOwner.TileImage;
                        break;
                    default:
                        return string.Empty;
                }

                // An owner without a tile image also gives an empty string.
                if (value is null)
                {
                    return string.Empty;
                }

                // The bytes are returned inline as a data URI of the form
                // data:<type>;base64,<text>, where the MIME type is detected from the bytes
                // themselves.
                var data = value.Value;
                var type = MimeTypeTools.GetMimeType(data);
                var image = "data:" + type + ";base64," + Convert.ToBase64String(data);
                
                return image;
            }, cancellationToken);
        }
        
        /// <inheritdoc />
        public async Task<string?> GetBinaryContentFileNameAsync(IGetPropertyRequest request, CancellationToken cancellationToken = default)
        {
            // Runs directly on the session without the Run wrapper. Each missing piece (owner,
            // then definition, then property) throws its own not-found error, in that order.
            var propertyOwner = Session.Objects.Get<IPropertyOwner>(request.Owner.ToApiIdentifier());
            if (propertyOwner is null)
            {
                throw DataNotFoundException.PropertyOwner();
            }

            var sourcePropertyDefinition = Session.Objects.Get<IPropertyDefinition>(request.Definition.ToApiIdentifier());
            if (sourcePropertyDefinition is null)
            {
                throw DataNotFoundException.PropertyDefinition();
            }
            
            // The property is matched with == against the resolved definition. Its stored download
            // name is then read from the file manager service, and that name may be null.
            var property = propertyOwner.GetProperties().FirstOrDefault(x => x.Definition == sourcePropertyDefinition);
            if (property is null)
            {
                throw DataNotFoundException.Property();
            }
            
            var name = await _fileManagerService.GetDownloadPropertyNameAsync(property, cancellationToken);
            
            return name;
        }        
    }
}

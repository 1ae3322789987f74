/*
 * Serves property-based search: it describes a property as a search condition, lists the comparing
 * conditions of a link end, runs paged searches over owner scopes, and saves, lists, loads and
 * deletes the current user's stored conditions. All work goes through the session from the base
 * repository, mostly inside Task.Run or the base Run helper. Paged searches keep the last
 * request's scope, condition, values, page size, page number and result enumerator in instance
 * fields. A request for the page right after the last one served, with the same inputs, continues
 * that enumerator instead of searching again. Any other request replaces the fields with a fresh
 * search.
 */
using System.Text.Json;
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Classification;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.PropertyOwners.Container;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Properties.Values;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Search;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Search;
using Welletec.Polynom.Web.Api.Data.Models.Base;
using Welletec.Polynom.Web.Api.Data.Models.Classification;
using Welletec.Polynom.Web.Api.Data.Models.Links;
using Welletec.Polynom.Web.Api.Data.Models.Measurements;
using Welletec.Polynom.Web.Api.Data.Models.PropertyOwners.Container;
using Welletec.Polynom.Web.Api.Data.Models.Search;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties.MesureUnits;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Search;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Search.Definition;
using Welletec.Polynom.Web.Api.Data.Reflection.Requests.Search;
using Welletec.Polynom.Web.Api.Data.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Sources.Extensions;
using Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.Files;
using Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.Links;
using Welletec.Polynom.Web.Api.Data.Sources.Common;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;
using IComplexCondition = Welletec.Polynom.Web.Api.Data.Interfaces.Models.Search.IComplexCondition;
using ICondition = Welletec.Polynom.Api.ICondition;
using ISimpleCondition = Welletec.Polynom.Api.ISimpleCondition;
using IStoredCondition = Welletec.Polynom.Api.IStoredCondition;
using IdentifiableObjectType = Welletec.Polynom.Web.Api.Data.Interfaces.Enums.IdentifiableObjectType;

// ReSharper disable PossibleMultipleEnumeration

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Search;

/// <summary>
/// One instance carries the paging state of its last search, so page continuation only works when
/// successive page requests reach the same instance.
/// </summary>
public class PropertySearchRepository : Repository<IIdentifiableObject>, IPropertySearchRepository
{
    private readonly ILogger<PropertySearchRepository> _logger;
    private readonly IFileManagerService _fileManagerService;
    /// <summary>
    /// Scope of the last fresh search; it is compared by Equals with the next request's scope to
    /// decide whether the enumerator can be reused.
    /// </summary>
    private IPropertyOwnerScope? _requestSearchArea;
    /// <summary>
    /// Condition of the last fresh search; it is compared with the next request through its JSON
    /// serialization, not by reference.
    /// </summary>
    private IComplexCondition? _requestCondition;
    /// <summary>
    /// Values of the last fresh search, also compared through their JSON serialization.
    /// </summary>
    private IAblePropertyValuesRequest? _requestValues;
    private int _pageSizeSearchResult;
    /// <summary>
    /// Page number last served while more items were still pending, or 0 once the results ran out,
    /// so that only page+1 reuses the enumerator.
    /// </summary>
    private int _pageNumberSearchResult;
    /// <summary>
    /// Left positioned on the first item not yet returned, because the look-ahead that computes
    /// hasNext has already moved onto it.
    /// </summary>
    private IEnumerator<IPropertyOwnerScopeItem>? _searchResultEnumerator;

    public PropertySearchRepository(
        ILogger<PropertySearchRepository> logger,
        ISession session,
        IFileManagerService fileManagerService)
        : base(session)
    {
        _logger = logger;
        _fileManagerService = fileManagerService;
    }

    public async Task<ISearchCondition> GetDefaultSearchConditionAsync(CancellationToken cancellationToken = default)
    {
        // Resolves a fixed concept property source by its path-style identifier and hands its id
        // and type to GetSearchConditionAsync, so the default condition is built the same way as
        // any requested one.
        var apiObject = Session.Objects.Get<IConceptPropertySource>("c:@NameAndDescription::c:@ClassificationItem::pd:@Name")!;
        return await GetSearchConditionAsync(
            new IdentifierRequest
            {
                ObjectId = apiObject.ObjectId,
                TypeId = apiObject.ObjectType,
            },
            cancellationToken);
    }

    // Функция удаляет необхожимость в мапинге в веб-клиент сложного типа PropertyDefinitionMetadataPolynom,
    // что ускоряет мапинг ответа API
    private void MapPropertyDefinitionInfo(SearchCondition searchCondition, IPropertyDefinition propertyDefinition, IPropertyDefinitionMetadata metaData)
    {
        // Both mappings happen before the measure-unit check, because that check clears a
        // collection the first mapper fills.
        searchCondition.PropertyDefinition = PropertyDefinitionWithItemsMapper.ToPropertyDefinitionWithItems(propertyDefinition);
        searchCondition.DefinitionMetaData = PropertyDefinitionMetadataMapper.ToPropertyDefinitionMetadata(metaData);

        // Returns early unless the definition is a double property whose measure entity has the
        // dimensionless unit as its basic unit; only in that case are the mapped MeasureUnits
        // cleared.
        if (propertyDefinition is not IDoublePropertyDefinition doubleProperty || doubleProperty.MeasureEntity.BasicUnit.Id != MeasureUnit.DimensionlessMeasureUnitGuid)
            return;
        
        // Безразмерная ед.изм.вид - ISO не существует на сервере, но в поиске оно нам нужно
        // Устанавливаем MeasureUnits после маппинга метаданных, т.к. коллекция пустой не будет
        searchCondition.PropertyDefinition.MeasureUnits = null;
    }

    public async Task<ISearchCondition> GetSearchConditionAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        return await Task.Run(() =>
        {
            // This lookup sits outside the try below, so a failure here propagates to the caller
            // instead of producing an empty condition.
            var apiObject = Session.Objects.Get(request.ToApiIdentifier());
            var result = new SearchCondition();
            try
            {
                // The branch is chosen by the runtime kind of the object; an object matching no
                // case leaves result as a blank SearchCondition.
                switch (apiObject)
                {
                    case IConceptPropertySource conceptPropertySource:
                    {
                        var concept = conceptPropertySource.Concept;
                        // A concept source with no concept returns the blank result, with no
                        // definition, names or qualifier set.
                        if (concept == null)
                            break;
                        var propertyDefinition = conceptPropertySource.GetPropertyDefinition();
                        var metaData = Session.Metadata.GetPropertyDefinitionMetadata(propertyDefinition.Type);
                        MapPropertyDefinitionInfo(result, propertyDefinition, metaData);
                        result.SearchConditionTargetQualifier = IdentifiableObjectMapper.ToIdentifiableObject(conceptPropertySource);
                        result.PropertyName = conceptPropertySource.DisplayName;
                        result.ConceptName = concept.Name;
                        // The concept and nested-contract branches set IsConceptedProperty to
                        // true; the plain definition and table column branches set it to false.
                        result.IsConceptedProperty = true;
                        break;
                    }

                    // A bare property definition supplies its own metadata and gets no
                    // SearchConditionTargetQualifier.
                    case IPropertyDefinition propertyDefinition:
                        MapPropertyDefinitionInfo(result, propertyDefinition, propertyDefinition.GetMetadata());
                        result.PropertyName = propertyDefinition.Name;
                        result.ConceptName = string.Empty;
                        result.IsConceptedProperty = false;
                        break;

                    case INestedContractPropertySourceWrapper nestedContractProperty:
                    {
                        var nestedProperty = nestedContractProperty.NestedItem.GetPropertyDefinition();
                        var metaData = Session.Metadata.GetPropertyDefinitionMetadata(nestedProperty.Type);
                        MapPropertyDefinitionInfo(result, nestedProperty, metaData);
                        result.SearchConditionTargetQualifier = IdentifiableObjectMapper.ToIdentifiableObject(nestedContractProperty);
                        // The display name is built as "contract: item"; for example, contract
                        // "Pump" and item "Flow" give "Pump: Flow". ConceptName comes from the
                        // containing item's contract.
                        result.PropertyName = $"{nestedContractProperty.Contract.Name}: {nestedContractProperty.NestedItem.DisplayName}";
                        result.ConceptName = nestedContractProperty.ContainingItem.Contract.Name;
                        result.IsConceptedProperty = true;
                        break;
                    }

                    case ITablePropertyDefinitionColumn tablePropertyDefinitionColumn:
                    {
                        var tableColumnProperty = tablePropertyDefinitionColumn.GetPropertyDefinition();
                        var metaData = Session.Metadata.GetPropertyDefinitionMetadata(tableColumnProperty.Type);
                        MapPropertyDefinitionInfo(result, tableColumnProperty, metaData);
                        result.SearchConditionTargetQualifier = IdentifiableObjectMapper.ToIdentifiableObject(tablePropertyDefinitionColumn);
                        result.PropertyName = $"{tablePropertyDefinitionColumn.Contract.Name}: {tablePropertyDefinitionColumn.DisplayName}";
                        result.ConceptName = string.Empty;
                        result.IsConceptedProperty = false;
                        break;
                    }
                }
            }
            catch
            {
                // Any exception thrown while mapping is swallowed here, and a new empty
                // SearchCondition is returned in place of a partly filled one.
                return new SearchCondition();
            }

            return result;
        }, cancellationToken);
    }

    /// <summary>Получить видимые условия сравнения из объекта с определением конечной точки для связи</summary>
    /// <param name="request">Идентификатор конечной точки связи</param>
    /// <param name="cancellationToken">Токен для контроля выполнения операции</param>
    public async Task<List<IComparingCondition>> GetComparingConditions(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        return await Run(() =>
        {
            var linkDefinitionEnd = Session.Objects.Get<ILinkDefinitionEnd>(CreateApiIdentifier(request.ObjectId, request.TypeId));
            if (linkDefinitionEnd == null)
                throw DataNotFoundException.LinkDefinitionEnd();

            var comparingConditions = new List<IComparingCondition>();
            foreach (var comparingConditionDefinition in linkDefinitionEnd.Definition.ComparingConditionDefinitions)
            {
                // A comparing condition definition has two ends. The end whose link definition end
                // id equals the requested ObjectId is the one described; otherwise the destination
                // end is used.
                var comparingConditionDefinitionEnd =
                    comparingConditionDefinition.Source.LinkDefinitionEnd.ObjectId == request.ObjectId
                        ? comparingConditionDefinition.Source
                        : comparingConditionDefinition.Destination;
                var comparingCondition = ComparingConditionMapper.ToComparingCondition(comparingConditionDefinitionEnd.ComparingConditionDefinition);
                // A condition starts enabled exactly when it is mandatory.
                comparingCondition.IsEnabled = comparingCondition.IsMandatory;
                // Only the first property qualifier of the end is used, and First throws if the
                // end has none.
                var propertyQualifier = comparingConditionDefinitionEnd.PropertyQualifiers.First();
                switch (propertyQualifier)
                {
                    case IConceptPropertySource:
                    {
                        // The concept source is read as a single property value owner to get its
                        // property definition.
                        var propertyDefinition = ((ISinglePropertyValueOwner)propertyQualifier).GetPropertyDefinition();
                        comparingCondition.PropertyDefinition = PropertyDefinitionWithItemsMapper.ToPropertyDefinitionWithItems(propertyDefinition);
                        break;
                    }

                    case IPropertyDefinition propertyDefinition:
                        comparingCondition.PropertyDefinition = PropertyDefinitionWithItemsMapper.ToPropertyDefinitionWithItems(propertyDefinition);
                        break;

                    default:
                        // Qualifiers other than a concept source or a property definition abort
                        // the whole list with an invalid-type error.
                        throw DataNotFoundException.InvalidType();
                }

                comparingConditions.Add(comparingCondition);
            }

            return comparingConditions;
        }, cancellationToken);
    }

    public async Task<IPaginatedList<IPropertySearchResultObject>> GetSearchResultAsync(IIdentifiableObject? requestSearchArea, IComplexConditionRequest requestCondition, IAblePropertyValuesRequest values, int pageNumber,
        int pageSize, CancellationToken cancellationToken = default)
    {
        IPropertyOwnerScope ownerScope;
        if (requestSearchArea != null)
        {
            // An identifier that resolves to nothing throws instead of searching a null scope.
            ownerScope = Session.Objects.Get<IPropertyOwnerScope>(requestSearchArea.ObjectId.CreateApiIdentifier(requestSearchArea.TypeId)) ?? throw DataNotFoundException.PropertyOwnerScope();
        }
        else
        {
            // With no search area given, the search runs over the scope with object id 1 and type
            // Union.
            ownerScope = Session.Objects.Get<IPropertyOwnerScope>(1.CreateApiIdentifier(ObjectType.Union));
        }

        return await ProcessSearch(ownerScope, requestCondition.ToComplexCondition(), values, pageNumber, pageSize);
    }

    public async Task<IPaginatedList<IPropertySearchResultObject>> GetComplexOwnerScopeSearchResultAsync(IGroupedPropertyOwnerScope groupedOwnerScope, IComplexConditionRequest requestCondition, IAblePropertyValuesRequest values, int pageNumber,
        int pageSize, CancellationToken cancellationToken = default)
    {
        // The grouped request is folded into one scope before the shared search path runs.
        var ownerScope = ProcessComplexOwnerScope(groupedOwnerScope);
        return await ProcessSearch(ownerScope, requestCondition.ToComplexCondition(), values, pageNumber, pageSize);
    }

    private async Task<IPaginatedList<IPropertySearchResultObject>> ProcessSearch(IPropertyOwnerScope ownerScope, IComplexCondition requestCondition, IAblePropertyValuesRequest values, int pageNumber, int pageSize,
        CancellationToken cancellationToken = default)
    {
        return await Task.Run<PaginatedList<IPropertySearchResultObject>>(() =>
        {
            var result = new List<IPropertySearchResultObject>();
            // Page 1, a page that does not follow the last one served, a different scope, page size
            // or a condition or values whose JSON differs starts a fresh search; otherwise the stored enumerator
            // is reused and reading goes on from where the previous page stopped. For page 1 the
            // first check is true, so _requestSearchArea is not read while it is still null.
            if (pageNumber < 2 || pageNumber != _pageNumberSearchResult + 1 || !_requestSearchArea!.Equals(ownerScope) ||
                !JsonSerializer.Serialize(requestCondition).Equals(JsonSerializer.Serialize(_requestCondition)) ||
                pageSize != _pageSizeSearchResult || !JsonSerializer.Serialize(values).Equals(JsonSerializer.Serialize(_requestValues)))
            {
                // A fresh search resolves the full result sequence from the helper and stores
                // every request input used by the reuse check above.
                var searchResult = SearchConditionsHelper.GetSearchResult(Session, ownerScope, requestCondition, values, _fileManagerService).GetPropertyOwnerScopeItems<IPropertyOwner>();
                _requestSearchArea = ownerScope;
                _requestCondition = requestCondition;
                _requestValues = values;
                _pageSizeSearchResult = pageSize;
                _searchResultEnumerator = searchResult.GetEnumerator();
                // startIndex counts the items stepped over. The first MoveNext puts the enumerator
                // on item 1, and each loop pass advances one more item until
                // pageSize*(pageNumber-1) items lie behind it.
                var startIndex = 1;
                _searchResultEnumerator.MoveNext();
                // Example: pageSize 10 and pageNumber 3 give a limit of 20. startIndex rises from
                // 1 to 21 across 20 moves, which leaves Current on item 21, the first item of page
                // 3. For page 1 the limit is 0 and Current stays on item 1.
                while (startIndex <= pageSize * (pageNumber - 1) && _searchResultEnumerator.MoveNext())
                {
                    startIndex++;
                }

                // A null Current is taken to mean there is no item at the start of the requested
                // page. The page number is reset so the next call searches afresh, and an empty
                // page with count 0 is returned.
                if (_searchResultEnumerator.Current == null)
                {
                    _pageNumberSearchResult = 0;
                    return new PaginatedList<IPropertySearchResultObject>(result, 0, pageNumber, pageSize);
                }
            }

            // endIndex starts at the number of positions before this page. Each processed item
            // adds 1, including items filtered out, so filtered items still use up page slots.
            var endIndex = pageSize * (pageNumber - 1);
            var viewApplicableOnly = Session.SecurityManager.CurrentUser.Options.ViewApplicableOnly;
            // The item under the cursor is handled before the loop moves. On a fresh search this
            // is the page's first item; on reuse it is the item reached by the previous call's
            // look-ahead MoveNext.
            ProcessSearchResultItem(result, ref endIndex, viewApplicableOnly);

            // Reading stops once endIndex reaches pageSize*pageNumber. For example, page 2 of size
            // 10 starts at 10 and reads up to 20. When pageSize and pageNumber are both 0, the
            // first test is true and the whole sequence is read.
            while (((pageSize == 0 && pageNumber == 0) || endIndex < pageSize * pageNumber) && _searchResultEnumerator.MoveNext())
            {
                ProcessSearchResultItem(result, ref endIndex, viewApplicableOnly);
            }

            bool hasNext;
            // This look-ahead moves onto the next page's first item, which is not added here but
            // is picked up by the next call's first ProcessSearchResultItem.
            if (_searchResultEnumerator.MoveNext())
            {
                hasNext = true;
            }
            else
            {
                hasNext = false;
            }

            // Recorded, when more items follow, so that only a request for the following page
            // reuses the enumerator.
            _pageNumberSearchResult = hasNext ? pageNumber : 0;

            // endIndex is passed as the count together with the hasNext flag.
            return new PaginatedList<IPropertySearchResultObject>(result, endIndex, pageNumber, pageSize, hasNext);
        }, cancellationToken);
    }

    private IPropertyOwnerScope ProcessComplexOwnerScope(IGroupedPropertyOwnerScope groupedPropertyOwnerScope)
    {
        // Stays null for a group with neither scopes nor subgroups, and that null is what the
        // method returns.
        IPropertyOwnerScope? result = null;
        // The first scope seeds the result, and each later one is combined by Intersect or Union
        // according to the group's IntersectionType.
        foreach (var ownerScopeItem in groupedPropertyOwnerScope.OwnerScopes)
        {
            var ownerScope = Session.Objects.Get<IPropertyOwnerScope>(ownerScopeItem.ObjectId.CreateApiIdentifier(ownerScopeItem.TypeId)) ?? throw DataNotFoundException.PropertyOwnerScope();
            if (result == null)
            {
                result = ownerScope;
            }
            else if (groupedPropertyOwnerScope.IntersectionType)
            {
                result = result.Intersect(ownerScope);
            }
            else
            {
                result = result.Union(ownerScope);
            }
        }

        // Subgroups are resolved recursively and then combined in the same way after the plain
        // scopes. For example, scopes A and B with subgroup G under intersection give ((A ∩ B) ∩
        // G).
        foreach (var groupedOwnerScopeItem in groupedPropertyOwnerScope.GroupedOwnerScopes)
        {
            var groupedOwnerScope = ProcessComplexOwnerScope(groupedOwnerScopeItem);
            if (result == null)
            {
                result = groupedOwnerScope;
            }
            else if (groupedPropertyOwnerScope.IntersectionType)
            {
                result = result.Intersect(groupedOwnerScope);
            }
            else
            {
                result = result.Union(groupedOwnerScope);
            }
        }

        return result;
    }

    private void ProcessSearchResultItem(List<IPropertySearchResultObject> items, ref int endIndex, bool viewApplicableOnly)
    {
        // Reads the item the shared enumerator currently points at, so it must be called only
        // while the enumerator sits on a valid item.
        var searchObject = _searchResultEnumerator!.Current!.PropertyOwner;
        if (searchObject == null)
        {
            throw DataNotFoundException.PropertyOwner();
        }

        // unapproved objects not allowed
        if (searchObject is IApplicableApiObject { Applicability: Applicability.Forbidden } && viewApplicableOnly || searchObject.ObjectType == ObjectType.RelativeComparingSet)
        {
            // A dropped item still advances endIndex, which keeps the page boundary arithmetic in
            // ProcessSearch aligned with enumerator positions.
            endIndex += 1;
            return;
        }

        // в поиске свойства или файлов объектом может оказаться ссылка
        IPropertySearchResultObject result;
        if (searchObject is ILinkInstance link)
        {
            result = PropertySearchResultObjectMapper.ToPropertySearchResultObject(link);
            // A link result has no path of its own; instead it carries its two linked elements,
            // source first and destination second, each with its own path.
            result.Path = null;
            result.InnerObjects = new List<IClassifiableObject>();

            var source = ClassifiableObjectMapper.ToClassifiableObject(link.SourceLinkableItem.LinkedElement);

            source.Path = PathMapper.GetPath(link.SourceLinkableItem.LinkedElement);
            result.InnerObjects.Add(source);

            var destination = ClassifiableObjectMapper.ToClassifiableObject(link.DestinationLinkableItem.LinkedElement);
            destination.Path = PathMapper.GetPath(link.DestinationLinkableItem.LinkedElement);
            result.InnerObjects.Add(destination);

            // The icon comes from the link's source link definition end, and links are given
            // NoMatter applicability.
            result.IconCode = (int)LinkRepository.GetIconForLink(link.SourceLink.LinkDefinitionEnd);
            result.Applicability = Applicability.NoMatter;
        }
        else
        {
            // A table row match is reported as the object that owns the table.
            if (searchObject is ITablePropertyRow tablePropertyRow)
                searchObject = tablePropertyRow.Owner;

            var prefix = "";
            // A file match is reported as the file's owner, with the file name prefixed. For
            // example, file "spec.pdf" owned by "Pump" is shown as "spec.pdf - Pump".
            if (searchObject is IFile file)
            {
                prefix = $"{file.Name} - ";
                searchObject = file.FilesOwner;
            }

            result = PropertySearchResultObjectMapper.ToPropertySearchResultObject(searchObject);
            // The name, with any prefix, is only set for objects that have a name; the prefix is
            // lost otherwise.
            if (searchObject is IAbleToHaveName objectName)
                result.Name = $"{prefix}{objectName.Name}";

            if (searchObject is IApplicableApiObject applicableObject)
                result.Applicability = applicableObject.Applicability;

            // path должен быть одинаковым всегда, для этого берется путь первого элемента
            result.Path = PathMapper.GetPath(searchObject);
        }

        // объекты могут находиться в нескольких классификаторах
        if (searchObject is IGroupPropertyOwner groupPropertyOwner && groupPropertyOwner.ParentGroups.Count > 1)
        {
            result.MultiClassificationPaths = new List<List<INamedObject>>();
            foreach (var classificationItem in groupPropertyOwner.ParentGroups)
            {
                if (!classificationItem.Equals(groupPropertyOwner.OwnerBaseGroup))
                {
                    var path = PathMapper.GetPath(classificationItem);
                    var pathItem = classificationItem.ToNamedObject();
                    path.Add(pathItem);

                    result.MultiClassificationPaths.Add(path);
                }
            }
        }

        items.Add(result);
        endIndex += 1;
    }

    public async Task SaveSearchConditionsAsync(string name, IIdentifiableObject ownerScope, IComplexConditionRequest requestCondition, IAblePropertyValuesRequest values, CancellationToken cancellationToken = default)
    {
        await Task.Run(() =>
        {
            // A missing scope is reported with the property-owner error, not the scope error used
            // a few lines below.
            if (ownerScope == null)
                throw DataNotFoundException.PropertyOwner();

            // The helper is given the file manager before any condition is built from the request
            // values.
            SearchConditionsHelper.SetFileManagerService(_fileManagerService);

            var objectScopeApi = Session.Objects.Get<IPropertyOwnerScope>(ownerScope.ObjectId.CreateApiIdentifier(ownerScope.TypeId));
            if (objectScopeApi == null)
                throw DataNotFoundException.PropertyOwnerScope();

            List<ICondition> conditions = new List<ICondition>();

            var requestComplexCondition = requestCondition.ToComplexCondition();

            // Each condition kind that is present is turned into an API condition with its Enabled
            // flag copied; null collections are skipped. The list order is simple, nested complex,
            // property value, then element conditions.
            if (requestComplexCondition.SimpleConditions != null)
            {
                foreach (var simpleCondition in requestComplexCondition.SimpleConditions)
                {
                    var propertyValueCompatibilityCondition = SearchConditionsHelper.CreateSimpleCondition(Session, simpleCondition, values);
                    propertyValueCompatibilityCondition.Enabled = simpleCondition.Enabled;
                    conditions.Add(propertyValueCompatibilityCondition);
                }
            }

            if (requestComplexCondition.ComplexConditions != null)
            {
                foreach (var complexCondition in requestComplexCondition.ComplexConditions)
                {
                    // Each nested complex condition becomes an And combination of its own simple
                    // conditions, built with the helper's extra flag set to false.
                    List<ISimpleCondition> apiSimpleConditions = new List<ISimpleCondition>();

                    foreach (var simpleCondition in complexCondition.SimpleConditions)
                    {
                        var propertyValueCompatibilityCondition = SearchConditionsHelper.CreateSimpleCondition(Session, simpleCondition, values, false);
                        // A null simple condition entry gets Enabled false.
                        propertyValueCompatibilityCondition.Enabled = simpleCondition?.Enabled ?? false;
                        apiSimpleConditions.Add(propertyValueCompatibilityCondition);
                    }

                    var apiCondition = Session.Objects.CreateComplexCondition(IntersectionType.And, apiSimpleConditions);
                    apiCondition.Enabled = complexCondition.Enabled;
                    conditions.Add(apiCondition);
                }
            }

            if (requestComplexCondition.PropValueConditions != null)
            {
                foreach (var propValueCondition in requestComplexCondition.PropValueConditions)
                {
                    var compatibilityCondition = SearchConditionsHelper.CreatePropValueCompatibilityCondition(Session, propValueCondition, values);
                    compatibilityCondition.Enabled = propValueCondition.Enabled;
                    conditions.Add(compatibilityCondition);
                }
            }

            if (requestComplexCondition.ElementConditions != null)
            {
                foreach (var propValueCondition in requestComplexCondition.ElementConditions)
                {
                    var compatibilityCondition = SearchConditionsHelper.CreateElementCompatibilityCondition(Session, propValueCondition);

                    compatibilityCondition.Enabled = propValueCondition.Enabled;
                    conditions.Add(compatibilityCondition);
                }
            }

            // The top-level combination uses the request's IntersectionType, not the fixed And
            // used for nested groups.
            var complexCond = Session.Objects.CreateComplexCondition(requestComplexCondition.IntersectionType, conditions);
            var options = Session.SecurityManager.CurrentUser.Options;
            var transaction = Session.Objects.StartTransaction();
            try
            {
                // The existing list is read synchronously inside the transaction by blocking on
                // the async list method.
                var storedConditionsList = GetStoredConditionsListAsync(cancellationToken).Result;

                // если условие с таким названием уже есть, то оно затирается
                var storedCondition = storedConditionsList.Find(storedCondition => storedCondition.Name == name);

                if (storedCondition != null)
                {
                    // Find returns only the first match, so only one earlier condition with the
                    // same name is deleted before the new one is created.
                    Session.Objects.Get<IStoredCondition>(CreateApiIdentifier(storedCondition.ObjectId, storedCondition.TypeId))!.Delete();
                }

                options.CreateStoredCondition(name, complexCond, objectScopeApi);
                transaction.Commit();
            }
            catch (Exception)
            {
                // Any failure in lookup, delete or create rolls back the whole transaction and
                // rethrows, so the old condition is not lost without a replacement.
                transaction.Rollback();
                throw;
            }
        }, cancellationToken);
    }

    public async Task<List<INamedObject>> GetStoredConditionsListAsync(CancellationToken cancellationToken = default)
    {
        return await Task.Run(() =>
        {
            var result = new List<INamedObject>();
            // The list keeps the order in which the current user's options return stored
            // conditions, mapped to named objects.
            foreach (var storedCondition in Session.SecurityManager.CurrentUser.Options.StoredConditions)
            {
                var storedConditionObject = storedCondition.ToNamedObject();
                result.Add(storedConditionObject);
            }
            return result;
        }, cancellationToken);
    }

    public async Task<Interfaces.Models.Search.IStoredCondition> GetStoredConditionAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        return await Task.Run(async () =>
        {
            var storedCondition = Session.Objects.Get<IStoredCondition>(CreateApiIdentifier(request.ObjectId, request.TypeId));
            if (storedCondition == null)
            {
                // An unknown identifier throws DataNotFoundException rather than returning null.
                throw new DataNotFoundException();
            }
            var storedConditionToReturn = StoredConditionMapper.ToStoredCondition(storedCondition);
            // When the mapped values carry no image properties, the condition is returned without
            // contacting the file manager.
            if (storedConditionToReturn.Values.ImageProperties.Value == null)
            {
                return storedConditionToReturn;
            }
            foreach (var image in storedConditionToReturn.Values.ImageProperties.Value)
            {
                // The file manager is awaited only for images that have both a Value and a Body;
                // other images are passed over.
                if (image.Value != null && image.Body != null)
                {
                    await _fileManagerService.GetDownloadExistFileNameAsync(image.Value, image.Body, cancellationToken);
                }
            }
            return storedConditionToReturn;
        }, cancellationToken);
    }

    public async Task DeleteStoredConditionAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        await Task.Run(() =>
        {
            var storedCondition = Session.Objects.Get<IStoredCondition>(CreateApiIdentifier(request.ObjectId, request.TypeId));
            if (storedCondition == null)
            {
                throw new DataNotFoundException();
            }
            // The delete runs through the base Transaction helper, so it is wrapped in a session
            // transaction.
            Transaction(Session, () =>
            {
                storedCondition.Delete();
            }, cancellationToken);
        }, cancellationToken);
    }

    public async Task<IPaginatedList<IPropertySearchResultObject>> GetCompabilityElementsAsync(int elementId, int linkDefinitionEndId, int pageNumber, int pageSize, CancellationToken cancellationToken = default)
    {
        return await Run(() =>
        {
            // Always searches the union scope with object id 1, using a condition made of one
            // element-compatibility rule and no property values.
            var ownerScope = Session.Objects.Get<IPropertyOwnerScope>(CreateApiIdentifier(1, IdentifiableObjectType.Union));
            var simpleCondition = new ComplexCondition
            {
                ElementConditions =
                [
                    new CompatibilityConditionForElement
                    {
                        Element = new NamedObject { TypeId = IdentifiableObjectType.Element, ObjectId = elementId },
                        LinkDefinitionEnd = new LinkDefinitionEnd
                        {
                            ObjectId = linkDefinitionEndId,
                            TypeId = IdentifiableObjectType.LinkDefinitionEnd,
                        },
                    },
                ],
            };
            // This goes through ProcessSearch, so it shares and overwrites the same paging fields
            // as the other searches. It blocks on the result inside the Run delegate.
            return ProcessSearch(ownerScope, simpleCondition, new AblePropertyValuesRequest(), pageNumber, pageSize, cancellationToken).Result;
        }, cancellationToken);
    }
}

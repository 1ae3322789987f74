/*
 * Runs a full-text search over the session's objects and returns it one page at a time, narrowing
 * the hits to the requested scopes and object kind. The service keeps the last request and a live
 * enumerator between calls. When the next call asks for exactly the following page with the same
 * criteria, it continues the old enumeration instead of searching again. ProcessSearchResultItem
 * turns each hit into a result item, with path, icon and the first matched property. Link hits go
 * through MapLinkInstance, which adds the link's two ends as inner objects.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Sources.Common;
using Welletec.Polynom.Web.Api.Data.Sources.Extensions;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using Welletec.Polynom.Web.Exceptions;

using Microsoft.Extensions.Logging;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Search;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;
using ILinkInstance = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkInstance;
using IPropertyOwnerScope = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyOwnerScope;
using IElement = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElement;
using IDocument = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDocument;
using IViewpoint = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IViewpoint;
using ITablePropertyDefinitionColumn = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITablePropertyDefinitionColumn;
using ITablePropertyRow = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITablePropertyRow;
using IBaseGroupMember = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IBaseGroupMember;

namespace Welletec.Polynom.Web.Api.Data.Sources.Search;

public partial class SearchService : ISearchService
{
    private readonly ILogger<SearchService> _logger;

    /// <summary>
    /// Starts as an empty request so the first call has a baseline to compare against. It is
    /// replaced only after a page is built successfully.
    /// </summary>
    private ISearchRequest _request = new SearchRequest();

    /// <summary>
    /// Shared between calls: after each page it is left on the first item of the next page, which
    /// the continuation path relies on.
    /// </summary>
    private IEnumerator<IPropertyOwnerScopeItem> _resultEnumerator = new List<IPropertyOwnerScopeItem>().GetEnumerator();

    private int _totalCount;

    private bool _viewApplicableOnly;

    private FullTextSearchPrepareService _prepareService;

    public SearchService(ILogger<SearchService> logger, ISession session, FullTextSearchPrepareService prepareService)
    {
        _logger = logger;
        _prepareService = prepareService;
        Session = session;
    }

    private ISession Session { get; }

    public SearchStatusEnum GetStatus()
    {
        return _prepareService.GetStatus(Session);
    }

    public async Task<IPaginatedList<ISearchResultItem>> SearchAsync(ISearchRequest request, CancellationToken cancellationToken)
    {
        await Task.CompletedTask;

        try
        {

            var queryResult     = new List<ISearchResultItem>();
            var count           = 0;
            // True when the text is unchanged: null and empty count as the same, so null after ""
            // is unchanged, while "abc" after "abd" is a change.
            var searchTextEmpty = string.IsNullOrEmpty(request.SearchText) ? (string.IsNullOrEmpty(request.SearchText) && string.IsNullOrEmpty(_request.SearchText)) : request.SearchText.Equals(_request.SearchText);

            // Normalises a missing scope list so the Count and SequenceEqual checks below work.
            // The normalised request is what gets stored in _request.
            request.Scopes ??= [];

            // SequenceEqual is order-sensitive, so the same scopes listed in another order force a
            // fresh search.
            var scopesEmpty   = request.Scopes.SequenceEqual(_request.Scopes ?? []);
            var objTypeFilter = request.ObjectTypeFilter == _request.ObjectTypeFilter;

            // A fresh enumeration runs on the first page, on any jump that is not exactly the next
            // page, or when the text, scopes, type filter or page size changed; otherwise the
            // enumerator kept from the previous call continues where it stopped.
            if (request.PageNumber == 1 || request.PageNumber != _request.PageNumber + 1 || !searchTextEmpty || !scopesEmpty || !objTypeFilter || request.PageSize != _request.PageSize)
            {
                if (!Session.FullTextIndex.CheckIsLoaded())
                {
                    throw new Exception("Модуль быстрого поиска ещё не загружен");
                }
                                
                // A missing search result is turned into an exception rather than treated as zero
                // hits.
                IPropertyOwnerScope resultScope = Session.Objects.Search(request.SearchText) ?? throw new Exception("Результат поиска null");            

                // With scopes, each scope is intersected with the hits and the parts are united.
                // For scopes A and B the result is (R∩A)∪(R∩B), so a hit counts if it lies in any
                // scope. A scope id that cannot be resolved aborts the whole search.
                if (request.Scopes.Count > 0)
                {
                    IPropertyOwnerScope resultOfScopes = null;
                    foreach (var identifiableObject in request.Scopes) 
                    {
                        IPropertyOwnerScope scope =
                            Session.Objects.Get<IPropertyOwnerScope>(identifiableObject.ObjectId.CreateApiIdentifier(
                                identifiableObject.TypeId))
                            ?? throw DataNotFoundException.PropertyOwnerScope(identifiableObject.ObjectId,
                                (int)identifiableObject.TypeId);
                        
                        if (resultOfScopes == null)
                        {
                            resultOfScopes = resultScope.Intersect(scope);
                        }
                        else
                        {
                            resultOfScopes = resultOfScopes.Union(resultScope.Intersect(scope));
                        }
                    }

                    resultScope = resultOfScopes;
                }
                
                // Each filter rebuilds the scope from only the hits of one kind. All, and any
                // value not listed here, leave the scope unchanged.
                switch (request.ObjectTypeFilter)
                {
                    case FilterType.Groups:
                        resultScope =
                            Session.Objects.CreateNamedPropertyOwnerScope(
                                resultScope.GetEnumerable<IGroup>(), null);
                        break;
                    case FilterType.Objects:
                        resultScope =
                            Session.Objects.CreateNamedPropertyOwnerScope(
                                resultScope.GetEnumerable<IElement>(), null);
                        break;
                    case FilterType.Documents:
                        resultScope =
                            Session.Objects.CreateNamedPropertyOwnerScope(
                                resultScope.GetEnumerable<IDocument>(), null);
                        break;
                    case FilterType.Viewpoints:
                        resultScope =
                            Session.Objects.CreateNamedPropertyOwnerScope(
                                resultScope.GetEnumerable<IViewpoint>(), null);
                        break;
                    case FilterType.Links:
                        resultScope =
                            Session.Objects.CreateNamedPropertyOwnerScope(
                                resultScope.GetEnumerable<ILinkInstance>(), null);
                        break;
                    case FilterType.All:
                        break;
                }

                var propertyOwnerScopeItems = resultScope
                    .GetPropertyOwnerScopeItems<IPropertyOwner>(false);
                // Count() walks the whole result once to get the total. That total is kept in
                // _totalCount and reported for every page of this enumeration.
                count = propertyOwnerScopeItems.Count();
                
                
                _resultEnumerator = propertyOwnerScopeItems.GetEnumerator();

                _totalCount = count;

                // The first MoveNext puts the enumerator on item 0. The loop then skips
                // PageSize*(PageNumber-1) items, so for page 3 of size 10 it ends on item 20, the
                // first item of that page.
                _resultEnumerator.MoveNext();

                for (var i = 1; i <= request.PageSize * (request.PageNumber - 1) && _resultEnumerator.MoveNext(); i++)
                {
                }

                // An empty result, or a page past the end, leaves no current item and returns an
                // empty page. In that case _request is not updated.
                if (_resultEnumerator.Current == null)
                {
                    return new PaginatedList<ISearchResultItem>();
                }
            }

            var startIndex = request.PageSize*(request.PageNumber-1);
                
            // With PageSize 10 and PageNumber 3, startIndex is 20 and the limit is 30. If either
            // is 0, the limit stays at the fresh-search total, or at 0 on the continuation path.
            if (request.PageSize != 0 && request.PageNumber != 0)
                count = request.PageSize*request.PageNumber;

            // The current item is processed before any MoveNext because repositioning already
            // placed it there. Each call advances startIndex by one, so for 20→30 exactly ten hits
            // are consumed. Skipped hits also use a slot, so a page can hold fewer than PageSize
            // entries.
            ProcessSearchResultItem(queryResult, ref startIndex);

            while (startIndex < count && _resultEnumerator.MoveNext())
            {
                ProcessSearchResultItem(queryResult, ref startIndex);
            }

            // This MoveNext does more than check whether another page exists. It leaves the
            // enumerator on the first item of the next page, which the continuation path then
            // processes directly.
            var hasNextPage = _resultEnumerator.MoveNext();

            _request = request;
            return new PaginatedList<ISearchResultItem>(
                queryResult,
                _totalCount,
                request.PageNumber,
                request.PageSize,
                hasNextPage);
        }
        catch (Exception ex)
        {
            // The error is written to the console and rethrown unchanged to the caller.
            Console.WriteLine(ex);
            throw;
        }
    }

    public static void FillSearchResultData(IPropertyOwnerScopeItem apiPropertyOwnerScopeItem,
        ISearchResultItem searchResultItem)
    {
        // Only the first matched property of a hit is shown.
        var firstOrDefaultProperty = apiPropertyOwnerScopeItem.Properties.FirstOrDefault();
        if (firstOrDefaultProperty != null)
        {
            var contract = firstOrDefaultProperty.ContractPropertySource;
            // если целевой считается таблица и владелец является строкой таблицы, то название свойства формируется как "Название определения свойства: Название столбца таблицы".
            if (contract is ITablePropertyDefinitionColumn definitionColumn)
            {
                // A column contract whose owner is not a table row leaves PropertyName unset,
                // although the value is still filled.
                if (apiPropertyOwnerScopeItem.PropertyOwner is ITablePropertyRow tablePropertyRow)
                {
                    var propertyDefinition = tablePropertyRow.OwningValue.Definition;
                    searchResultItem.PropertyName = $"{propertyDefinition.Name}: {definitionColumn.DisplayName}";
                }
            }
            else
            {
                searchResultItem.PropertyName = contract?.DisplayName;
            }

            searchResultItem.PropertyValue = GetValueText(firstOrDefaultProperty);
        }
    }

    private void ProcessSearchResultItem(List<ISearchResultItem> queryResult, ref int endIndex)
    {
        // The counter is advanced before any early return, so null and unsupported hits still take
        // up a page slot.
        endIndex += 1;

        var apiPropertyOwnerScopeItem = _resultEnumerator.Current;
        if (apiPropertyOwnerScopeItem == null)
        {
            return;
        }

        var propertyOwner = apiPropertyOwnerScopeItem.PropertyOwner;

        ISearchResultItem searchResultItem;
        switch (propertyOwner)
        {
            case IGroup group:
                searchResultItem                       = group.ToSearchResultItem();
                // A group shows its own path, while elements, documents and viewpoints below show
                // the path of their owner group.
                searchResultItem.Path                  = group.GetPath().Map();
                break;
            case IElement element:
                searchResultItem = element.ToSearchResultItem();
                searchResultItem.Path = element.OwnerGroup.GetPath().Map();
                break;
            case IDocument document:
                searchResultItem = document.ToSearchResultItem();
                searchResultItem.Path = document.OwnerGroup.GetPath().Map();
                break;
            case IViewpoint viewpoint:
                searchResultItem = viewpoint.ToSearchResultItem();
                searchResultItem.Path = viewpoint.OwnerGroup.GetPath().Map();
                break;
            case ILinkInstance linkInstance:
                MapLinkInstance(apiPropertyOwnerScopeItem, linkInstance, queryResult);
                return;
            case ITablePropertyRow propertyRow:
                // A table row that belongs to a link is shown as that link, together with its two
                // ends.
                if (propertyRow.Owner is ILinkInstance tableLinkInstance)
                {
                    MapLinkInstance(apiPropertyOwnerScopeItem, tableLinkInstance, queryResult);
                    return;
                }

                searchResultItem = propertyRow.ToSearchResultItem();
                // From here on propertyOwner is the row's owner, so the icon and applicability
                // come from the owning object, not the row.
                propertyOwner = propertyRow.Owner;
                if (propertyOwner is IBaseGroupMember member)
                    searchResultItem.Path = member.OwnerBaseGroup.GetPath().Map();
                else if (propertyOwner is IBaseGroup baseGroup)
                    searchResultItem.Path = baseGroup.GetPath().Map();
                break;
            // Any other kind of hit is dropped without adding an entry.
            default:
                return;
        }

        searchResultItem.MapIconAndApplicability(propertyOwner);
        FillSearchResultData(apiPropertyOwnerScopeItem, searchResultItem);
        queryResult.Add(searchResultItem);
    }

    private void MapLinkInstance(IPropertyOwnerScopeItem apiPropertyOwnerScopeItem, ILinkInstance apiLinkInstance,
        List<ISearchResultItem> queryResult)
    {
        // The link entry gets property data but no MapIconAndApplicability call. Only its source
        // and destination inner items get icons and paths.
        var searchResultItem = apiLinkInstance.ToSearchResultItem();
        FillSearchResultData(apiPropertyOwnerScopeItem, searchResultItem);

        var source = apiLinkInstance.SourceLinkableItem.ToSearchResultItem();
        source.Path = apiLinkInstance.SourceLinkableItem.OwnerGroup.GetPath().Map();
        source.MapIconAndApplicability(apiLinkInstance.SourceLinkableItem as IPropertyOwner);
        searchResultItem.InnerObjects.Add(source);

        var dst = apiLinkInstance.DestinationLinkableItem.ToSearchResultItem();
        dst.Path = apiLinkInstance.DestinationLinkableItem.OwnerGroup.GetPath().Map();
        dst.MapIconAndApplicability(apiLinkInstance.DestinationLinkableItem as IPropertyOwner);
        searchResultItem.InnerObjects.Add(dst);

        queryResult.Add(searchResultItem);
    }
}

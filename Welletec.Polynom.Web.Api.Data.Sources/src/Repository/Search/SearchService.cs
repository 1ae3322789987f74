/*
 * Runs full-text searches with stateful paging. The service keeps the last successful request and
 * a live enumerator over its result set. A request for exactly the next page, with the same text,
 * scopes and page size, continues from the enumerator instead of searching again. Any other
 * request searches the index again, optionally narrows the hits to the union of the requested
 * scopes, and skips ahead to the page start. ProcessSearchResultItem turns the enumerator's
 * current item into a result item with path, icon and applicability. Because this state is per
 * instance, the order of calls on one instance decides which items each page gets.
 */
using System.Threading;
using System.Threading.Tasks;
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Search;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Search;
using Welletec.Polynom.Web.Api.Data.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Search;
using Welletec.Polynom.Web.Api.Data.Requests.Search;
using Welletec.Polynom.Web.Api.Data.Sources.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Search;

public class SearchService : ISearchService
{
    #region Fields

    private readonly ILogger<SearchService> _logger;
    private readonly FullTextSearchPrepareService _prepareService;

    /// <summary>
    /// Starts as a default SearchRequest so that the comparisons in SearchAsync have a previous
    /// request on the very first call.
    /// </summary>
    private ISearchRequest _request = new SearchRequest();
    private IEnumerator<IPropertyOwnerScopeItem> _resultEnumerator = new List<IPropertyOwnerScopeItem>().GetEnumerator();
    private bool _viewApplicableOnly;

    #endregion

    #region ctor

    public SearchService(ILogger<SearchService> logger, ISession session, FullTextSearchPrepareService prepareService)
    {
        _logger = logger;
        _prepareService = prepareService;
        Session = session;
    }

    #endregion

    #region Properties

    private ISession Session { get; }

    #endregion

    #region Methods

    public SearchStatusEnum GetStatus()
    {
        return _prepareService.GetStatus(Session);
    }

    public async Task<IPaginatedList<ISearchResultItem>> SearchAsync(ISearchRequest request,
        CancellationToken cancellationToken)
    {
        return await Task.Run(() =>
        {
            try
            {
                var result = new List<ISearchResultItem>();
                var averageItem = 0;

                // If the new text is null or empty, it counts as equal only when the stored text
                // is also null or empty. Otherwise string.Equals compares them ordinally and
                // case-sensitively.
                var isSearchTextEqual = string.IsNullOrEmpty(request.SearchText)
                    ? string.IsNullOrEmpty(request.SearchText) && string.IsNullOrEmpty(_request.SearchText)
                    : request.SearchText.Equals(_request.SearchText);

                // A null Scopes list is replaced on the caller's request object itself. That
                // object is stored as _request later, so later comparisons never see null here.
                request.Scopes ??= new List<IIdentifiableObject>();
                var isScopesEqual = request.Scopes.SequenceEqual(_request.Scopes ?? new List<IIdentifiableObject>());

                // For example, if the previous request was page 2 of size 10 and this one is page
                // 3 of size 10 with the same text and scopes, no search runs. Page 1, page 5, or
                // any change forces a fresh search.
                if (request.PageNumber == 1 || request.PageNumber != _request.PageNumber + 1 || !isSearchTextEqual ||
                    !isScopesEqual || request.PageSize != _request.PageSize)
                {
                    if (Session.FullTextIndex.CheckIsLoaded() == false) throw new Exception("Модуль быстрого поиска ещё не загружен");

                    var index = Session.FullTextIndex.Search(request.SearchText);

                    if (index is null) throw new Exception("Результат поиска null");

                    // Each scope is intersected with the hits and the results are unioned, so an
                    // item matches if it lies in any scope. A scope that cannot be found aborts
                    // the whole search.
                    if (request.Scopes.Count > 0)
                    {
                        IPropertyOwnerScope? scopeForIndex = null;

                        foreach (var scope in request.Scopes)
                        {
                            var scopeObject = Session.Objects.Get<IPropertyOwnerScope>(PolynomApiExtensions.CreateApiIdentifier(scope.ObjectId, scope.TypeId));
                            if (scopeObject == null) throw DataNotFoundException.PropertyOwnerScope(scope.ObjectId, (int)scope.TypeId);

                            if (scopeForIndex == null)
                            {
                                scopeForIndex = index.Intersect(scopeObject);
                            }
                            else
                            {
                                scopeForIndex = scopeForIndex.Union(index.Intersect(scopeObject));
                            }
                        }

                        index = scopeForIndex;
                    }

                    // Folders are excluded. averageItem holds the total hit count, and it remains
                    // the loop bound only when PageSize or PageNumber is zero.
                    var objects = index.GetPropertyOwnerScopeItems<IPropertyOwner>(includeFolders: false);
                    averageItem = objects.Count();

                    _resultEnumerator = objects.GetEnumerator();

                    // Positions the enumerator on the first item of the requested page. For page 3
                    // of size 10, the first MoveNext lands on item 1 and the loop advances 20 more
                    // times, ending on item 21.
                    var itemNumber = 1;
                    _resultEnumerator.MoveNext();
                    while (itemNumber <= request.PageSize * (request.PageNumber - 1) && _resultEnumerator.MoveNext())
                    {
                        itemNumber++;
                    }

                    // A null Current means no item exists at that position, so an empty page is
                    // returned.
                    if (_resultEnumerator.Current == null) return new PaginatedList<ISearchResultItem>();
                }


                // startIndex counts the positions consumed so far, starting with those before this
                // page. For page 3 of size 10 it starts at 20, and the bound below becomes 30.
                var startIndex = request.PageSize * (request.PageNumber - 1);

                if (request.PageSize != 0 && request.PageNumber != 0)
                    averageItem = request.PageSize * request.PageNumber;

                // The current item is handled first because the enumerator already rests on it.
                // The loop then advances until the bound: 20 to 21 here, then nine more, ending at
                // 30.
                ProcessSearchResultItem(result, ref startIndex);

                while (startIndex < averageItem && _resultEnumerator.MoveNext())
                {
                    ProcessSearchResultItem(result, ref startIndex);
                }

                // This look-ahead MoveNext leaves the enumerator on the first item of the next
                // page. That is why a continuation call starts by processing Current without
                // moving.
                var hasNextPage = _resultEnumerator.MoveNext() ? true : false;
                // Saved only after success, so a failed call does not count as the previous page.
                _request = request;
                return new PaginatedList<ISearchResultItem>(result, startIndex, request.PageNumber, request.PageSize,
                    hasNextPage);
            }
            catch (Exception ex)
            {
                // Writes the exception to the console and rethrows it unchanged.
                Console.WriteLine(ex);
                throw;
            }
        }, cancellationToken);
    }

    /// <summary>
    /// endIndex advances for every position, even when the item is null or of an unhandled type and
    /// is dropped. A page can therefore return fewer than PageSize results.
    /// </summary>
    private void ProcessSearchResultItem(List<ISearchResultItem> queryResult, ref int endIndex)
    {
        endIndex++;
        var searchItem = _resultEnumerator.Current;
        if (searchItem  == null) return;
        var poItem = searchItem.PropertyOwner;

        ISearchResultItem resultItem;

        // Groups take their path from themselves, while elements and documents take it from their
        // owner group. Link instances are reported as their source item. Any other type is
        // skipped.
        switch (poItem)
        {
            case IGroup group:
                resultItem = SearchResultItemMapper.ToSearchResultItem(group);
                resultItem.Path = PathMapper.Map(group.GetPath());
                break;

            case IElement element:
                resultItem = SearchResultItemMapper.ToSearchResultItem(element);
                resultItem.Path = PathMapper.Map(element.OwnerGroup.GetPath());
                break;

            case IDocument document:
                resultItem = SearchResultItemMapper.ToSearchResultItem(document);
                resultItem.Path = PathMapper.Map(document.OwnerGroup.GetPath());
                break;

            case ILinkInstance linkInstance:
                resultItem = SearchResultItemMapper.ToSearchResultItem(linkInstance.SourceLinkableItem);
                resultItem.Path = PathMapper.Map(linkInstance.SourceLinkableItem.OwnerGroup.GetPath());
                break;

            default:
                return;
        }

        // Icon and applicability come from the matched item itself, which for a link instance is
        // the link, not its source.
        resultItem.IconCode = HaveIconMapper.GetIconCode(poItem);

        if (poItem is IApplicableApiObject applicableApiObject)
        {
            resultItem.Applicability = HaveApplicabilityMapper.GetApplicability(applicableApiObject);
        }

        queryResult.Add(resultItem);
    }

    #endregion
}

/*
 * Runs paged full-text searches restricted to tickets. Hits are intersected with the ticket
 * concept and, unless the session may see every ticket, kept only when the current user created
 * them. It uses the same continuation scheme as the general search: _pageNumber, _searchText and a
 * live enumerator decide whether the next page continues the previous result set or a new search
 * runs. Unlike the general search, page size is not part of that decision. The ticket access flag
 * is read once, in the constructor.
 */
using System.Threading;
using System.Threading.Tasks;
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Search;
using Welletec.Polynom.Web.Api.Data.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Search;
using Welletec.Polynom.Web.Api.Data.Sources.Common;
using Microsoft.Extensions.Logging;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Search;

public class TicketSearchService : ITicketSearchService
{
    #region Fields

    private readonly ILogger<TicketSearchService> _logger;
    private readonly FullTextSearchPrepareService _prepareService;
    private readonly ISession _session;

    private int _pageNumber;

    private bool _canSeeAllTickets;
    private bool _viewApplicableOnly;

    private SearchStatusEnum _status;
    private IEnumerator<IPropertyOwnerScopeItem> _resultEnumerator = new List<IPropertyOwnerScopeItem>().GetEnumerator();
    private string _searchText = string.Empty;

    #endregion

    #region ctor

    public TicketSearchService(ILogger<TicketSearchService> logger,
        ISession session,
        FullTextSearchPrepareService prepareService)
    {
        _logger = logger;
        _session = session;
        _prepareService = prepareService;
        // Other marks the status as not yet computed, so the first read of Status evaluates it.
        Status = SearchStatusEnum.Other;
        Prepare();
    }

    #endregion

    #region Properties

    /// <summary>
    /// Computed on first read and then cached. A NotLoaded result is therefore not rechecked later
    /// on the same instance.
    /// </summary>
    public SearchStatusEnum Status
    {
        get
        {
            if (_status == SearchStatusEnum.Other)
            {
                _status = GetStatus();
            }

            return _status;
        }
        private set { _status = value; }
    }

    #endregion

    #region Methods

    private SearchStatusEnum GetStatus()
    {
        if (_session.FullTextIndex.CheckIsLoaded() == false) return SearchStatusEnum.NotLoaded;

        return SearchStatusEnum.Searching;
    }

    private void Prepare()
    {
        // The return value of TryGetTicketAccessibity is ignored, and only the out flag is used.
        AccessibilityChecker.TryGetTicketAccessibity(_session, out var flag);
        _canSeeAllTickets = flag;
    }

    public async Task<IPaginatedList<ISearchResultTicket>> SearchAsync(string ticketSearchText,
        int pageNumber, int pageSize,
        CancellationToken cancellationToken)
    {
        return await Task.Run(() =>
        {
            try
            {
                var queryResult = new List<ISearchResultTicket>();

                var isSearchTextEqual = string.IsNullOrEmpty(ticketSearchText)
                    ? string.IsNullOrEmpty(ticketSearchText) && string.IsNullOrEmpty(_searchText)
                    : ticketSearchText.Equals(_searchText);

                // Only the page number and the text are compared. Changing the page size between
                // consecutive pages continues from the current enumerator position.
                if (pageNumber == 1 || pageNumber != _pageNumber + 1 || isSearchTextEqual == false)
                {
                    if (_session.FullTextIndex.CheckIsLoaded() == false) throw new Exception("Модуль быстрого поиска ещё не загружен");

                    var index = _session.FullTextIndex.Search(ticketSearchText);

                    if (index == null) throw new Exception("Результат поиска null");

                    var ticketConcept = _session.Objects.GetKnownConcept(KnownConceptKind.Ticket);
                    var objects = index
                        .Intersect(ticketConcept)
                        .GetPropertyOwnerScopeItems<IPropertyOwner>(includeFolders: false);

                    _resultEnumerator = objects.GetEnumerator();
                    // The text is stored as soon as a new search runs, but _pageNumber is updated
                    // only after a page succeeds.
                    _searchText = ticketSearchText;

                    var itemNumber = 1;
                    _resultEnumerator.MoveNext();
                    // For page 2 of size 25, the first MoveNext lands on item 1 and the loop moves
                    // 25 more times, ending on item 26.
                    while (itemNumber <= pageSize * (pageNumber - 1) && _resultEnumerator.MoveNext())
                    {
                        itemNumber++;
                    }

                    if (_resultEnumerator.Current == null)
                        return new PaginatedList<ISearchResultTicket>();
                }

                // endIndex counts consumed positions. For page 2 of size 25 it runs from 25 up to
                // the bound of 50.
                var endIndex = pageSize * (pageNumber - 1);

                ProcessSearchResult(queryResult, ref endIndex);

                while (endIndex < pageSize * pageNumber && _resultEnumerator.MoveNext())
                {
                    ProcessSearchResult(queryResult, ref endIndex);
                }

                // The look-ahead leaves the enumerator on the next page's first item, which the
                // next continuation call processes first.
                var hasNextPage = _resultEnumerator.MoveNext() ? true : false;
                _pageNumber = pageNumber;
                return new PaginatedList<ISearchResultTicket>(queryResult, endIndex, pageNumber, pageSize, hasNextPage);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                throw;
            }
        }, cancellationToken);
    }

    /// <summary>
    /// endIndex advances for every position, including non-tickets and tickets hidden from the
    /// user, so a page may hold fewer than pageSize tickets while still counting as full.
    /// </summary>
    private void ProcessSearchResult(List<ISearchResultTicket> queryResult, ref int endIndex)
    {
        if (_resultEnumerator.Current.PropertyOwner is ITicket ticket)
        {
            if (_canSeeAllTickets ||
                ticket.Creator == _session.SecurityManager.CurrentUser)
            {
                queryResult.Add(SearchResultTicketMapper.ToSearchResultTicket(ticket));
            }
        }

        endIndex++;
    }

    #endregion
}

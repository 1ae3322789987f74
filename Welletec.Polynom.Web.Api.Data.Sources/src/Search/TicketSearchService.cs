/*
 * Runs a full-text search limited to tickets and returns the hits page by page, showing only
 * tickets the current user may see. The constructor reads once whether the user can see all
 * tickets. SearchAsync keeps an enumerator and the last text and page number between calls. It
 * continues the old enumeration when the exact next page is requested with the same text, and
 * searches again otherwise.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Search;
using Welletec.Polynom.Web.Api.Data.Sources.Common;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;
using Welletec.Polynom.Web.Localization;

using Microsoft.Extensions.Logging;
using ITicket = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITicket;

namespace Welletec.Polynom.Web.Api.Data.Sources.Search;

public class TicketSearchService : ITicketSearchService
{
    private readonly ILogger<TicketSearchService> _logger;
    private readonly FullTextSearchPrepareService _prepareService;
    private readonly ISession _session;

    private int _pageNumber;
    private bool _canSeeAllTickets;
    private bool _viewApplicableOnly;

    private SearchStatusEnum _status;

    private IEnumerator<IPropertyOwnerScopeItem> _resultEnumerator = new List<IPropertyOwnerScopeItem>().GetEnumerator();

    private string _searchText = string.Empty;

    public TicketSearchService(ILogger<TicketSearchService> logger, ISession session, FullTextSearchPrepareService prepareService)
    {
        _logger = logger;
        _session = session;
        _prepareService = prepareService;
        Status = SearchStatusEnum.Unspecified;
        Prepare();
    }

    /// <summary>
    /// The status is checked only while it is Unspecified. After that the first Available or
    /// NotFound result is cached for the life of the instance, even if the index loads later.
    /// </summary>
    public SearchStatusEnum Status
    {
        get
        {
            if (_status == SearchStatusEnum.Unspecified)
            {
                _status = GetStatus();
            }

            return _status;
        }

        private set
        {
            _status = value;
        }
    }

    private SearchStatusEnum GetStatus()
    {
        return _session.FullTextIndex.CheckIsLoaded()
            ? SearchStatusEnum.Available
            : SearchStatusEnum.NotFound;
    }

    private void Prepare()
    {
        // Only the out value is used, and it is read once here. A change in access rights is not
        // picked up until a new instance is created.
        AccessibilityChecker.TryGetTicketAccessibity(_session, out var canSeeAllTickets);
        _canSeeAllTickets = canSeeAllTickets;
    }

    public async Task<IPaginatedList<ISearchResultTicket>> SearchAsync(string? ticketSearchText, int pageNumber, int pageSize, CancellationToken cancellationToken)
    {
        await Task.CompletedTask;

        try
        {

            var queryResult     = new List<ISearchResultTicket>();
            // True when the text is unchanged, with null and empty counting as the same. Page size
            // is not compared, so changing it alone keeps the current enumeration.
            var searchTextEmpty = string.IsNullOrEmpty(ticketSearchText) ? (string.IsNullOrEmpty(ticketSearchText) && string.IsNullOrEmpty(_searchText)) : ticketSearchText.Equals(_searchText);

            if (pageNumber == 1 || pageNumber != _pageNumber + 1 || !searchTextEmpty)
            {
                if (!_session.FullTextIndex.CheckIsLoaded())
                {
                    throw new Exception("Модуль быстрого поиска ещё не загружен");
                }

                var searchTemp =
                    _session.Objects.Search(ticketSearchText) ?? throw new Exception("Результат поиска null");
                var concept           = _session.Objects.GetKnownConcept(KnownConceptKind.Ticket);
                // Narrows the hits to members of the known Ticket concept.
                var search            = searchTemp.Intersect(concept);
                var propertyOwnerEnum =search.GetPropertyOwnerScopeItems<IPropertyOwner>(false);
                _resultEnumerator = propertyOwnerEnum.GetEnumerator();

                // The text is recorded as soon as a fresh enumeration starts, before the
                // empty-result check. The page number is recorded only after a page is built.
                _searchText       = ticketSearchText;

                // The enumerator is placed on item 0, then pageSize*(pageNumber-1) items are
                // skipped. For page 2 of size 10 it lands on item 10.
                _resultEnumerator.MoveNext();

                for (var i = 1; i <= pageSize * (pageNumber - 1) && _resultEnumerator.MoveNext(); i++)
                {
                }

                if (_resultEnumerator.Current == null)
                {
                    return new PaginatedList<ISearchResultTicket>();
                }
            }

            var startIndex = pageSize * (pageNumber - 1);

            // Each call advances startIndex even when the ticket is filtered out, so hidden
            // tickets still use page slots.
            ProcessSearchResult(queryResult, ref startIndex);

            while (startIndex < pageSize * pageNumber && _resultEnumerator.MoveNext())
            {
                ProcessSearchResult(queryResult, ref startIndex);
            }

            // This also leaves the enumerator on the first item of the next page, ready for a
            // continued call.
            var hasNextPage = _resultEnumerator.MoveNext();

            _pageNumber = pageNumber;
            // The total passed is startIndex, the number of positions consumed up to the end of
            // this page. For a full page 2 of size 10 that is 20.
            return new PaginatedList<ISearchResultTicket>(
                queryResult,
                startIndex,
                pageNumber,
                pageSize,
                hasNextPage);
        }
        catch (Exception ex)
        {
            Console.WriteLine(ex);
            throw;
        }
    }

    private void ProcessSearchResult(List<ISearchResultTicket> queryResult, ref int endIndex)
    {
        // A ticket is added when the user may see all tickets or created it. Any other hit is
        // skipped.
        if (_resultEnumerator.Current.PropertyOwner is ITicket ticket &&
            (_canSeeAllTickets || ticket.Creator == _session.SecurityManager.CurrentUser))
        {
            queryResult.Add(ticket.ToSearchResultTicket());
        }

        endIndex += 1;
    }
}

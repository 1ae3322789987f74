/*
 * Serves ticket data for the web API by reading and changing tickets through the session's object
 * model and mapping the results to the API's own models. Most public methods look the ticket up by
 * id, throw DataNotFoundException when it is absent, check one of the ticket's Can* flags and wrap
 * the change in a session transaction, all inside Run with the caller's cancellation token.
 * CreateAsync and UpdateAsync open and commit a transaction by hand, pass property values to the
 * injected property repository and end by reloading the ticket through GetByIdAsync. The instance
 * keeps state between calls. GetTableAsync caches the ticket table with the filters and sorts last
 * applied, GetUniqueCellValuesAsync reads that cached table, and SearchAsync caches the hits for
 * the last search text, so call order matters. Business process commands and approval stages are
 * addressed by their 1-based position in the ticket's collections.
 */
#pragma warning disable S1135 // Track uses of "TODO" tags

using Welletec.Polynom.Tools;
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Api.Data.Extensions;
using Welletec.Polynom.Web.Api.Data.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Class.Item;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Classification;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.PropertyOwners;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.PropertyOwners.Container;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Properties.Values;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.TableView;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Tickets;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Tickets;
using Welletec.Polynom.Web.Api.Data.Models.Base;
using Welletec.Polynom.Web.Api.Data.Models.PropertyOwners.Container;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.TableView;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Tickets;
using Welletec.Polynom.Web.Api.Data.Reflection.Responses.PropertyOwners;
using Welletec.Polynom.Web.Api.Data.Sources.Common;
using Welletec.Polynom.Web.Api.Data.Sources.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Welletec.Polynom.Web.Localization.Resources;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.Tickets
{
    using Api = Welletec.Polynom.Api;

    /// <summary>
    /// Repository over ticket objects. Each instance holds its own table and search caches, so
    /// results depend on earlier calls made on the same instance.
    /// </summary>
    public class TicketRepository : Repository<ITicket>, ITicketRepository
    {
        #region Fields

        /// <summary>
        /// Reads uploaded temporary files and links created files and property values to their
        /// download names.
        /// </summary>
        private readonly IFileManagerService _fileManagerService;
        /// <summary>
        /// Ticket table built by GetTableAsync and reused on later calls until a different table
        /// type is requested. GetUniqueCellValuesAsync also reads it.
        /// </summary>
        private Api.ITable? _ticketTable;
        /// <summary>
        /// Compared with the requested table type in GetTableAsync to decide whether the cached
        /// table has to be rebuilt.
        /// </summary>
        private readonly TicketTableType? _ticketTableType;
        /// <summary>
        /// Filters applied to the cached table on the last rebuild or refilter. They are compared
        /// with incoming filters to skip reapplying when nothing changed.
        /// </summary>
        private List<IColumnFilterData>? _filters = new List<IColumnFilterData>();
        /// <summary>
        /// Sort orders last applied to the cached table. They are compared with incoming sorts in
        /// the same way as the filters.
        /// </summary>
        private List<IColumnOrderData>? _sorts = new List<IColumnOrderData>();
        /// <summary>
        /// Ticket hits for _searchText. SearchAsync pages over this list instead of searching
        /// again.
        /// </summary>
        private List<Api.IPropertyOwnerScopeItem>? _searchResults;
        /// <summary>
        /// Search text whose results are cached. It starts empty, and SearchAsync returns early for
        /// empty text, so the first real search always runs.
        /// </summary>
        private string? _searchText = "";

        #endregion

        #region Properties

        public ILogger<TicketRepository> Logger { get; }

        /// <summary>
        /// Used by CreateAsync and UpdateAsync to write each requested property value onto the
        /// ticket.
        /// </summary>
        private IPropertyRepository PropertyRepository { get; }

        #endregion

        #region Instances

        /// <summary>
        /// The session goes to the base repository, which exposes it as Session for every lookup
        /// and transaction below.
        /// </summary>
        public TicketRepository(
            ILogger<TicketRepository> logger,
            Api.ISession session,
            IPropertyRepository propertyRepository,
            IFileManagerService fileManagerService) : base(session)
        {
            Logger = logger;
            PropertyRepository = propertyRepository;
            _fileManagerService = fileManagerService;
        }

        #endregion

        #region Interface

        #region ITicketRepository Members

        /// <summary> Returns the instance of <see cref="IPropertyOwnerResponse"/>. </summary>
        /// <param name="cancellationToken"> Cancellation token. </param>
        /// <exception cref="OperationCanceledException"> Operation was cancelled. </exception>
        public async Task<IPropertyOwnerResponse> GetTemplateAsync(CancellationToken cancellationToken = default)
        {
            // Lists every concept the tickets manager can appoint, leaving out the built-in ticket
            // concept itself.
            return await Run(() =>
            {
                // The known ticket concept is fetched so that it can be filtered out by equality
                // on the next line.
                var ticketConcept = Session.Objects.GetKnownConcept(Api.KnownConceptKind.Ticket);
                return PropertyOwnerResponseMapper.ToPropertyOwnerResponse(Session.Objects.TicketsManager.ConceptAppointer.Concepts.Where(x => !x.Equals(ticketConcept)));
            }, cancellationToken);
        }

        /// <summary> Gets the ticket by id. </summary>
        /// <param name="ticketId"> Identifier of the ticket. </param>
        /// <param name="typeId"> Ticket object type. </param>
        /// <param name="cancellationToken"> Cancellation token. </param>
        /// <exception cref="OperationCanceledException"> Operation was cancelled. </exception>
        public async Task<ITicket> GetByIdAsync(int ticketId, IdentifiableObjectType typeId, CancellationToken cancellationToken = default)
        {
            return await Run(() =>
            {
                // The lookup uses the caller's typeId, unlike the other methods here, which always
                // pass IdentifiableObjectType.Ticket.
                var ticket = Session.Objects.Get<Api.ITicket>(CreateApiIdentifier(ticketId, typeId))
                    ?? throw DataNotFoundException.Ticket();

                // The mapper fills the basic fields. The two linked objects are resolved
                // separately below because they are stored on the ticket only as location strings.
                var ticketResult = TicketMapper.ToTicket(ticket);

                // A null or empty location means no object is linked, and TicketObject is then
                // left as the mapper set it.
                if (!string.IsNullOrEmpty(ticket.ObjectLocation))
                {
                    var objects = Session.Objects;
                    var locatableObject = objects.Locate(ticket.ObjectLocation);
                    ticketResult.TicketObject = ClassificationObjectMapper.ToClassificationObject(locatableObject);
                }
                // The structure item is resolved the same way as the ticket object, through
                // Session.Objects.Locate on its location string.
                if (!string.IsNullOrEmpty(ticket.StructureItemLocation))
                {
                    var objects = Session.Objects;
                    var locatableObject = objects.Locate(ticket.StructureItemLocation);
                    ticketResult.StructureItem = ClassificationObjectMapper.ToClassificationObject(locatableObject);
                }

                return ticketResult;
            }
            , cancellationToken);
        }

        /// <summary> Gets additional properties. </summary>
        /// <param name="ticketId"> Identifier of the ticket. </param>
        /// <param name="cancellationToken"> Cancellation token. </param>
        /// <exception cref="OperationCanceledException"> Operation was cancelled. </exception>
        public async Task<IPropertyOwnerResponse> GetAdditionalPropertiesAsync(int ticketId, CancellationToken cancellationToken = default)
        {
            return await Run(async () =>
            {
                // Fetched as a plain property owner, because only its property values are needed.
                // The ticket type is still forced in the identifier.
                var ticket = Session.Objects.Get<Api.IPropertyOwner>(CreateApiIdentifier(ticketId, IdentifiableObjectType.Ticket))
                    ?? throw DataNotFoundException.Ticket();
                var ticketConcept = Session.Objects.GetKnownConcept(Api.KnownConceptKind.Ticket);
                // The ticket concept decides which property definitions appear in the response.
                var ticketResult = PropertyOwnerResponseMapper.ToPropertyOwnerResponse(ticket, ticketConcept);

                // Copies all images to temporary folder.
                if (ticketResult.Values.ImageProperties.Value != null)
                {
                    foreach (var imageProperty in ticketResult.Values.ImageProperties.Value)
                    {
                        // Images with no value or no body are skipped. For the rest, the awaited
                        // call's return value is discarded, and only the side effect in the file
                        // manager remains.
                        if (imageProperty.Value != null && imageProperty.Body != null)
                        {
                            await _fileManagerService.GetDownloadExistFileNameAsync(imageProperty.Value, imageProperty.Body, cancellationToken);
                        }
                    }
                }
                return ticketResult;
            }
            , cancellationToken);
        }

        /// <summary> Gets ticket business procces display items. </summary>
        /// <param name="ticketId"> Identifier of the ticket. </param>
        /// <param name="cancellationToken"> Cancellation token. </param>
        /// <exception cref="OperationCanceledException"> Operation was cancelled.</exception>
        public async Task<List<IBusinessProcessDisplayItem>> GetBusinessProcessDisplayItemsAsync(int ticketId, CancellationToken cancellationToken = default)
        {
            return await Run(() =>
            {
                var ticket = Session.Objects.Get<Api.ITicket>(CreateApiIdentifier(ticketId, IdentifiableObjectType.Ticket))
                    ?? throw DataNotFoundException.Ticket();

                var displayItems = new List<IBusinessProcessDisplayItem>();
                // Display items are returned only for tickets placed on a structure item.
                // Otherwise the list stays empty.
                if (!string.IsNullOrEmpty(ticket.StructureItemLocation))
                {
                    foreach (var displayItem in ticket.BusinessProcessDisplayItems)
                    {
                        displayItems.Add(BusinessProcessDisplayItemMapper.ToBusinessProcessDisplayItem(displayItem));
                    }
                }
                return displayItems;
            }
            , cancellationToken);
        }

        /// <summary>
        /// Lists the ticket's business process commands in their native order. When the accountable
        /// user may be changed, one extra transmit command is appended at the end.
        /// </summary>
        public async Task<List<IBusinessProcessCommand>> BusinessProcessCommandsAsync(int ticketId, CancellationToken cancellationToken = default)
        {
            return await Run(() =>
            {
                var ticket = Session.Objects.Get<Api.ITicket>(CreateApiIdentifier(ticketId, IdentifiableObjectType.Ticket))
                    ?? throw DataNotFoundException.Ticket();

                var businessProcessItems = new List<IBusinessProcessCommand>();
                // The order here must match FindBusinessProcessCommand, because clients send back
                // the 1-based position of a command.
                foreach (var command in ticket.Commands)
                {
                    businessProcessItems.Add(BusinessProcessCommandMapper.ToBusinessProcessCommand(command));
                }

                if (ticket.CanEditCurrentAccountableUser)
                {
                    // The transmit command does not exist on the ticket. Its ObjectId is the next
                    // position after the real commands, so with 3 real commands it gets 4, which
                    // ExecuteBusinessProcessCommandAsync recognises as "change accountable user".
                    var virtualCommandTransmit = new Data.Models.Tickets.BusinessProcessCommand()
                    {
                        IconCode = 0xE540,
                        Name = "Передать задачу",
                        IsUserCommentNeeded = true,
                        ObjectId = businessProcessItems.Count + 1,
                        TypeId = IdentifiableObjectType.BusinessProcessCommandTransmit,
                        IsUserChangeNeeded = true
                    };
                    businessProcessItems.Add(virtualCommandTransmit);
                }

                return businessProcessItems;
            }
            , cancellationToken);
        }

        /// <summary> Finds business procces command in <paramref name="ticket"/> by number. </summary>
        /// <param name="ticket"> Ticket. </param>
        /// <param name="commandNumber"> Command number. </param>
        /// <returns> Instance of <see cref="Api.IBusinessProcessCommand"/>. </returns>
        private Api.IBusinessProcessCommand? FindBusinessProcessCommand(Api.ITicket ticket, int commandNumber)
        {
            // Walks the commands counting from 1 and returns the one at commandNumber. Returns
            // null for 0, for negative numbers, or for a number past the last command, and callers
            // must handle that.
            var count = 1;
            Api.IBusinessProcessCommand? result = null;
            foreach (var command in ticket.Commands)
            {
                if (count == commandNumber)
                {
                    result = command;
                    break;
                }
                count++;
            }

            return result;
        }

        /// <summary> Executes business procces command. </summary>
        /// <param name="ticketId"> Identifier of the ticket. </param>
        /// <param name="commandNumber"> Number of business procces command. </param>
        /// <param name="note"> Change comment. </param>
        /// <param name="userId"> Id of user. Use when the command is not found. </param>
        public async Task ExecuteBusinessProcessCommandAsync(int ticketId, int commandNumber, string note, int? userId, CancellationToken cancellationToken = default)
        {
            // The whole lookup and change run inside one async session transaction, so a thrown
            // not-found exception leaves nothing applied.
            await Repository.TransactionAsync(Session, () =>
            {
                var ticket = Session.Objects.Get<Api.ITicket>(CreateApiIdentifier(ticketId, IdentifiableObjectType.Ticket)) 
                    ?? throw DataNotFoundException.Ticket();
                // Example: with 3 real commands, numbers 1 to 3 execute a command, 4 means the
                // appended transmit command, and any other number throws
                // DataNotFoundException.BusinessProcessCommand.
                var businessProcessCommand = FindBusinessProcessCommand(ticket, commandNumber);
                if (businessProcessCommand is null && ticket.Commands.Count() + 1 == commandNumber)
                {
                    // A null userId becomes 0 before the lookup. If no user comes back,
                    // DataNotFoundException.User is thrown.
                    var user = Session.Objects.Get<Api.IUser>(CreateApiIdentifier(userId ?? default, IdentifiableObjectType.User))
                        ?? throw DataNotFoundException.User();

                    // When the flag is false, the method returns without any change and without an
                    // error.
                    if (ticket.CanEditCurrentAccountableUser)
                    {
                        ticket.SetCurrentAccountableUser(user, note);
                    }
                    return;
                }
                else if (businessProcessCommand is null)
                {
                    // The number matches neither a real command nor the transmit position.
                    throw DataNotFoundException.BusinessProcessCommand();
                }
                else
                {
                    // The note is passed as the user comment required by the command.
                    businessProcessCommand.Execute(note);
                    return;
                }
            }
            , cancellationToken);
        }

        /// <summary> Revokes ticket. </summary>
        /// <param name="ticketId"> Identifier of the ticket. </param>
        /// <param name="cancellationToken"> Cancellation token. </param>
        /// <exception cref="OperationCanceledException"> Operation was cancelled.</exception>
        public async Task RevokeAsync(int ticketId, string note, CancellationToken cancellationToken = default)
        {
            await Run(() =>
            {
                var ticket = Session.Objects.Get<Api.ITicket>(CreateApiIdentifier(ticketId, IdentifiableObjectType.Ticket))
                    ?? throw DataNotFoundException.Ticket();
            
                // A ticket that cannot be revoked is left untouched, and no exception tells the
                // caller.
                if (ticket.CanRevoke)
                {
                    // The transaction is opened only after the permission check, so reading the
                    // ticket happens outside it.
                    Transaction(Session, () => ticket.Revoke(note), cancellationToken);
                }
            }
            , cancellationToken);
        }

        /// <summary> Gets the ticket table. </summary>
        /// <param name="filters"> List of filters, empty to get all records. </param>
        /// <param name="sorts"> List of sortings. </param>
        /// <param name="type"> Ticket table type. </param>
        /// <param name="pageNumber"> Page number. </param>
        /// <param name="pageSize"> Page size. </param>
        /// <param name="cancellationToken"> Cancellation token. </param>
        /// <exception cref="OperationCanceledException"> Operation was cancelled. </exception>
        public async Task<ITable> GetTableAsync(List<IColumnFilterData> filters, List<IColumnOrderData> sorts, TicketTableType type, int pageNumber, int pageSize, CancellationToken cancellationToken = default)
        {
            // Both flags start false and are forced true below when the table is rebuilt, because
            // a fresh table carries none of the cached filters or sorts.
            bool needToApplyFilters = false;
            bool needToApplySorting = false;
            // The table is rebuilt on the first call and whenever the requested type differs from
            // the cached type.
            if (_ticketTable == null || _ticketTableType != type)
            {
                _ticketTable = await GetTicketTable(type, cancellationToken);
                needToApplyFilters = true;
                needToApplySorting = true;
            }

            // A null filter list is treated as "no filters", which clears any filters applied
            // before.
            filters ??= new List<IColumnFilterData>();
            foreach (IColumnFilterData filter in filters)
            {
                // Each incoming filter has to match a cached filter on qualifier and value, where
                // a null value matches only a null value. One miss forces a reapply.
                if (_filters.FirstOrDefault(x => x.PropertyQualifier.Equals(filter.PropertyQualifier) && (x.Value?.Equals(filter.Value) ?? filter.Value is null)) is null)
                {
                    needToApplyFilters = true;
                    break;
                }
            }

            // The count check catches removed filters. For example, cached [A=1, B=2] and incoming
            // [A=1] pass the loop above but differ in count, so filters are reapplied.
            if (filters.Count != (_filters?.Count ?? 0))
            {
                needToApplyFilters = true;
            }

            // Apply filters.
            if (needToApplyFilters)
            {
                // Resets the filters to ensure the original data.
                _ticketTable!.ResetFilters();
                // Filters whose qualifier matches no table column are skipped without error.
                foreach (var filter in filters)
                {
                    // Columns are matched through IdentifierEquals on the property qualifier, not
                    // by reference.
                    var tableColumn = _ticketTable.Columns.FirstOrDefault(x => IdentifierEquals(x.PropertyQualifier, filter.PropertyQualifier));
                    if (tableColumn != null)
                    {
                        // A null value clears the column's filter, leaving the column unfiltered.
                        if (filter.Value == null)
                        {
                            tableColumn.FilterValue = null;
                        }
                        else
                        {
                            // The value is taken from the column's own unique cell values. If none
                            // matches, the column stays unfiltered after the reset above.
                            foreach (var uniqueValue in tableColumn.UniqueCellValues)
                            {
                                // Column can only have null or single(not null) filter value.
                                if (uniqueValue.PropertyValue != null && IdentifierEquals(uniqueValue.PropertyValue, filter.Value))
                                {
                                    tableColumn.FilterValue = uniqueValue.PropertyValue;
                                }
                            }
                        }
                    }
                }

                // The column filter values take effect only on ApplyFilters. The list is cached
                // afterwards so that the next call can detect changes.
                _ticketTable.ApplyFilters();
                _filters = filters;
            }

            // Sorts use the same change detection as filters, comparing the qualifier and order
            // type of each entry plus the list count.
            sorts ??= new List<IColumnOrderData>();
            foreach (IColumnOrderData sort in sorts)
            {
                if (_sorts.FirstOrDefault(x => x.PropertyQualifier.Equals(sort.PropertyQualifier) && x.OrderType == sort.OrderType) is null)
                {
                    needToApplySorting = true;
                    break;
                }
            }

            if (sorts.Count != (_sorts?.Count ?? 0))
            {
                needToApplySorting = true;
            }

            // Apply sorting.
            if (needToApplySorting)
            {
                // Unlike the filters there is no reset step, so columns left out of the incoming
                // sorts keep the order they had before.
                foreach (var sort in sorts)
                {
                    var tableColumn = _ticketTable!.Columns.FirstOrDefault(x => IdentifierEquals(x.PropertyQualifier, sort.PropertyQualifier));
                    if (tableColumn != null)
                    {
                        // Maps the API enum onto the table's order type. Any value other than Asc
                        // or Desc makes the column unordered.
                        tableColumn.OrderType = sort.OrderType switch
                        {
                            Interfaces.Enums.OrderType.Asc => Api.OrderType.Ascending,
                            Interfaces.Enums.OrderType.Desc => Api.OrderType.Descending,
                            _ => Api.OrderType.Unordered,
                        };
                    }
                }

                // Sorting is applied to the already filtered table and then cached for the next
                // comparison.
                _ticketTable!.ApplySorting();
                _sorts = sorts;
            }

            // Paging is done by the mapper over the full filtered and sorted table, so changing
            // only the page never rebuilds anything.
            return TableMapper.ToTable(_ticketTable, pageNumber, pageSize, false);
        }

        /// <summary> Gets the table of tickets depending on <paramref name="type"/>. </summary>
        /// <param name="type"> Type of ticket table to be returned. </param>
        private async Task<Api.ITable> GetTicketTable(TicketTableType type, CancellationToken cancellationToken)
        {
            // Chooses the table-creating operation for the requested ticket list. Each case only
            // creates the operation, and it is started below.
            Api.IAsyncOperation<Api.ITable> ticketOperation;
            switch (type)
            {
                case TicketTableType.MyInactive:
                    ticketOperation = Session.Objects.TicketsManager.CreateMyInactiveTicketsTableAsync();
                    break;
                case TicketTableType.MyOutgoing:
                    ticketOperation = Session.Objects.TicketsManager.CreateMyOutgoingTicketsTableAsync();
                    break;
                case TicketTableType.MyFinished:
                    ticketOperation = Session.Objects.TicketsManager.CreateMyFinishedTicketsTableAsync();
                    break;
                case TicketTableType.MyIncoming:
                    ticketOperation = Session.Objects.TicketsManager.CreateMyIncomingTicketsTableAsync();
                    break;
                case TicketTableType.MyProcessed:
                    ticketOperation = Session.Objects.TicketsManager.CreateMyProcessedTicketsTableAsync();
                    break;
                // The table with all tickets first goes through the accessibility check on the
                // session, which the personal lists do not.
                case TicketTableType.AllTickets:
                    AccessibilityChecker.CheckTicketAccessibility(Session);
                    ticketOperation = Session.Objects.TicketsManager.CreateAllTicketsTableAsync();
                    break;
                default:
                    // Any table type without a case here is rejected as a bad request.
                    throw BadRequestException.IncorrectTicketType();
            }
            // Run only hands back the operation object. The table is not built yet at this point.
            var ticketResult = await Run(() => ticketOperation, cancellationToken);

            // The operation is started and then waited on synchronously, so the calling thread
            // blocks until the table is built.
            ticketResult.Start();
            ticketResult.Wait();

            return ticketResult.Result;
        }

        /// <summary> Gets the unique cell values. </summary>
        /// <param name="propertyQualifierId"> Identifier of property qualifier. </param>
        /// <param name="cancellationToken"> Cancellation token. </param>
        /// <exception cref="OperationCanceledException"> Operation was cancelled. </exception>
        public async Task<IAblePropertyValues> GetUniqueCellValuesAsync(IIdentifiableObject propertyQualifierId, CancellationToken cancellationToken = default)
        {
            return await Run(() =>
            {
                // An empty container is returned as-is when there is no cached table, so this call
                // returns nothing until GetTableAsync has run.
                var propertyValueContainer = new PropertyValueContainer();

                if (_ticketTable is null)
                {
                    return propertyValueContainer.Values;
                }

                // The column is matched by object id and by the identifier's type cast to the API
                // object type. If no column matches, DataNotFoundException.TableColumn is thrown.
                var tableColumn = _ticketTable.Columns.FirstOrDefault(x =>
                    x.PropertyQualifier.ObjectId == propertyQualifierId.ObjectId &&
                    x.PropertyQualifier.ObjectType == (Api.ObjectType)propertyQualifierId.TypeId) ?? throw DataNotFoundException.TableColumn();

                foreach (var cellValue in tableColumn.UniqueCellValues)
                {
                    // Each unique value is added into the shared container, which groups the
                    // values by kind and is returned whole.
                    PropertyValueRefMapper.ToPropertyValueRef(cellValue.PropertyValue, propertyValueContainer);
                }
                return propertyValueContainer.Values;
            }
            , cancellationToken);
        }

        /// <summary> Creates the ticket. </summary>
        /// <param name="request"> Parameters of ticket. </param>
        /// <param name="cancellationToken"> Cancellation token. </param>
        /// <exception cref="OperationCanceledException"> Operation was cancelled. </exception>
        public async Task<ITicket> CreateAsync(ICreateTicketRequest request, CancellationToken cancellationToken = default)
        {
            // The transaction is managed by hand because the body awaits file and property calls.
            // Every failure in the try block reaches the rollback below.
            var transaction = Session.Objects.StartTransaction();
            try
            {
                string? structureItemLocation = null;
                // One structure-based classification tree serves both the structure item lookup
                // and the ticket object lookup.
                var tree = Session.Objects.CreateClassificationTree(Api.ClassificationTreeOptions.UseStructure);
                if (request.StructureItem != null)
                {
                    // The requested structure item is resolved to a tree node. Only its location
                    // string is passed to CreateTicket.
                    var node = tree.FindNodeRecursive(Session.Objects.Get(CreateApiIdentifier(request.StructureItem)));

                    // An item that exists but is not in the structure tree gives no node and is
                    // reported as not found.
                    if (node.Count == 0)
                    {
                        throw new DataNotFoundException();
                    }
                    // When several nodes match, the first node's location is used.
                    structureItemLocation = node[0].Location;
                }

                // With no structure item, the location stays null and the ticket is created
                // without one.
                var ticket = Session.Objects.TicketsManager.CreateTicket(structureItemLocation);
                ticket.Name = request.Name;
                // The description is set through its Value rather than replacing the description
                // object.
                ticket.Description.Value = request.Description;

                if (request.Nature != null)
                {
                    // Nature, priority and planned date are set only when the request supplies
                    // them, so the ticket's own defaults remain otherwise.
                    ticket.Nature = request.Nature.Value;
                }
                if (request.Priority != null)
                {
                    ticket.Priority = request.Priority.Value;
                }
                if (request.PlannedDateOfCompletion != null)
                {
                    ticket.PlannedDateOfCompletion = (DateTime)request.PlannedDateOfCompletion;
                }

                if (request.TicketObject != null)
                {
                    // The ticket object is resolved through the same tree and fails with
                    // DataNotFoundException in the same way when it has no node.
                    var node = tree.FindNodeRecursive(Session.Objects.Get(CreateApiIdentifier(request.TicketObject)));

                    if (node.Count == 0)
                    {
                        throw new DataNotFoundException();
                    }
                    // The location change is recorded with an empty note.
                    ticket.SetObjectLocation(node[0].Location, string.Empty);
                }

                // Assigns property values.
                foreach (IPropertyValueItem propertyValue in request.Properties)
                {
                    // Each property value is written onto the new ticket by the property
                    // repository, using the request's value container as the source of the actual
                    // values.
                    await PropertyRepository.AssignPropertyValue(request.Values, IdentifiableObject.Create(ticket.ObjectId, ticket.ObjectType), propertyValue.Definition, propertyValue.Value, propertyValue.Contract, true);
                }

                // Creates list of copied files.
                var filesToMove = new List<(Api.IFile, string)>();
                // Each uploaded file is read from temporary storage by its temporary name and
                // attached under its display name. The pair is kept so that the download name can
                // be linked after commit.
                foreach (var fileName in request.FileNames)
                {
                    var content = await _fileManagerService.GetAsync(fileName.TemporaryFileName, cancellationToken);
                    var file = ticket.CreateFile(fileName.FileName, content);
                    filesToMove.Add((file, fileName.TemporaryFileName));
                }
                // Committed before the download names are registered, so the files and properties
                // already exist when the file manager refers to them.
                transaction.Commit();

                // Only image and file properties hold uploaded content that needs a download name.
                var containerForCopy = request.Properties.Where(x => x.Definition?.TypeId == IdentifiableObjectType.Image || x.Definition?.TypeId == IdentifiableObjectType.File);
                foreach (var ablePropertyValueContainer in containerForCopy)
                {
                    // Looks up the temporary file name stored in the request values for this
                    // property's type and value id. An empty result means nothing was uploaded.
                    var fileName = AblePropertyHelper.GetTemporaryFileName(request.Values, ablePropertyValueContainer.Definition?.TypeId, ablePropertyValueContainer.Value?.ObjectId);

                    var propertyDefinition = Session.Objects.Get<Api.IPropertyDefinition>(CreateApiIdentifier(ablePropertyValueContainer.Definition ?? new IdentifiableObject()));
                    // Finds the ticket's property for the definition, compared by reference with
                    // the definition fetched from the session.
                    var property = ticket.Properties.FirstOrDefault(p => p.Definition == propertyDefinition);
                    var contract = Session.Objects.Get<Api.IConcept>(CreateApiIdentifier(ablePropertyValueContainer.Contract ?? new IdentifiableObject()));

                    // Properties with no temporary file are skipped.
                    if (!string.IsNullOrEmpty(fileName))
                    {
                        await _fileManagerService.SetDownloadPropertyNameAsync(property, fileName, cancellationToken);
                    }
                }

                // Links each attached file to the temporary name it was created from.
                foreach (var file in filesToMove)
                {
                    await _fileManagerService.SetDownloadFileNameAsync(file.Item1, file.Item2, cancellationToken);
                }
                // The ticket is reloaded so that the result includes the resolved object and
                // structure item.
                return await GetByIdAsync(ticket.ObjectId, ticket.ObjectType, cancellationToken);
            }
            catch (Exception ex)
            {
                // Rolls back and rethrows the original exception unchanged.
                transaction.Rollback();
                throw;
            }
        }

        /// <summary> Updates ticket. </summary>
        /// <param name="request"> Request for updating the ticket. </param>
        /// <param name="cancellationToken"> Cancellation token. </param>
        /// <exception cref="OperationCanceledException"> Operation was cancelled.</exception>
        public async Task<ITicket> UpdateAsync(IUpdateTicketRequest request, CancellationToken cancellationToken = default)
        {
            // Like CreateAsync, this uses a manual transaction around awaited property writes. The
            // ticket is declared outside the try so that it can be reloaded after commit.
            var transaction = Session.Objects.StartTransaction();
            Api.ITicket ticket;
            try
            {
                // The ticket identifier comes from the request itself.
                ticket = Session.Objects.Get<Api.ITicket>(CreateApiIdentifier(request.ToIdentifiableObject()))
                    ?? throw DataNotFoundException.Ticket();

                // Each field changes only when the ticket allows editing it and the request marks
                // the field as present. A field the user may not edit is skipped silently, with no
                // error.
                if (ticket.CanEditName)
                {
                    if (request.Name.HasValue)
                    {
                        ticket.Name = request.Name.Value;
                    }
                }

                if (ticket.CanEditNumber)
                {
                    if (request.Number.HasValue)
                    {
                        ticket.Number = request.Number.Value;
                    }                    
                }

                if (ticket.CanEditDescription)
                {
                    if (request.Description.HasValue)
                    {
                        ticket.Description.Value = request.Description.Value;
                    }                    
                }

                if (ticket.CanEditNature)
                {
                    if (request.Nature.HasValue)
                    {
                        ticket.Nature = request.Nature.Value; 
                    }                  
                }

                if (ticket.CanEditPriority)
                {
                    if (request.Priority.HasValue)
                    {
                        ticket.Priority = request.Priority.Value;
                    }
                }

                if (ticket.CanEditPlannedDateOfCompletion)
                {
                    if (request.PlannedDateOfCompletion.HasValue)
                    {
                        ticket.PlannedDateOfCompletion = request.PlannedDateOfCompletion.Value;
                    }
                }
                
                // One tree is built up front and shared by the structure item and ticket object
                // lookups below.
                Api.IClassificationTree tree = Session.Objects.CreateClassificationTree(Api.ClassificationTreeOptions.UseStructure);

                // HasValue means the client sent the field. A null Value inside it means "clear",
                // and a non-null Value means "move to this item".
                if (ticket.CanEditStructureItemLocation)
                {
                    if(request.StructureItem.HasValue)
                    {
                        if (request.StructureItem.Value != null)
                        {
                            var node = tree.FindNodeRecursive(Session.Objects.Get(CreateApiIdentifier(request.StructureItem.Value)));
                            if (node.Count == 0)
                            {
                                throw DataNotFoundException.ApiObject();
                            }
                            // The note and the two reset flags are read with .Value, so they are
                            // expected whenever a new structure item is sent.
                            ticket.SetStructureItemLocation(node[0].Location, request.StructureItemLocationNote.Value, request.IsNeededToResetExecutors.Value, request.IsNeededToResetApprovers.Value);
                        }
                        else
                        {
                            // Clearing uses an empty location, no note, and no reset of executors
                            // or approvers.
                            ticket.SetStructureItemLocation(string.Empty, null, false, false);
                        }
                    }
                }
                
                // The ticket object follows the same present, null and value pattern as the
                // structure item, using the object location note.
                if (ticket.CanEditObjectLocation)
                {
                    if (request.TicketObject.HasValue)
                    {
                        if (request.TicketObject.Value != null)
                        {
                            var node = tree.FindNodeRecursive(Session.Objects.Get(CreateApiIdentifier(request.TicketObject.Value)));
                            if (node.Count == 0)
                            {
                                throw DataNotFoundException.ApiObject();
                            }
                            ticket.SetObjectLocation(node[0].Location, request.ObjectLocationNote.Value);
                        }
                        else
                        {
                            // Clearing the object location passes null for both the location and
                            // the note.
                            ticket.SetObjectLocation(null, null);
                        }
                    }
                }

                // Assigns property values.
                foreach (IPropertyValueItem propertyValue in request.Properties)
                {
                    // Property values are written with no Can* check here, exactly as in
                    // CreateAsync.
                    await PropertyRepository.AssignPropertyValue(request.Values, IdentifiableObject.Create(ticket.ObjectId, ticket.ObjectType), propertyValue.Definition, propertyValue.Value, propertyValue.Contract, true);
                }

                // Only this commit makes all the field and property changes above visible
                // together.
                transaction.Commit();
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                throw;
            }
            // The reload happens outside the try, so a failure while reloading does not roll back
            // the committed update.
            return await GetByIdAsync(ticket.ObjectId, ticket.ObjectType, cancellationToken);
        }

        /// <summary> Deletes ticket. </summary>
        /// <param name="ticketId"> Identifier of the ticket. </param>
        /// <param name="cancellationToken"> Cancellation token. </param>
        /// <exception cref="OperationCanceledException"> Operation was cancelled.</exception>
        public async Task DeleteAsync(int ticketId, CancellationToken cancellationToken = default)
        {
            await Run(() =>
            {
                // Here the transaction covers the lookup as well as the delete.
                Transaction(Session, () =>
                {
                    var ticket = Session.Objects.Get<Api.ITicket>(CreateApiIdentifier(ticketId, IdentifiableObjectType.Ticket))
                        ?? throw DataNotFoundException.Ticket();

                    // A ticket that cannot be deleted is left in place with no error, so the task
                    // still completes normally.
                    if (ticket.CanDelete)
                    {
                        ticket.Delete();
                    }
                }, cancellationToken);
            }, cancellationToken);
        }

        /// <summary> Adds approving stage to the ticket. </summary>
        /// <param name="ticketId"> Identifier of the ticket. </param>
        /// <param name="cancellationToken"> Cancellation token. </param>
        /// <exception cref="OperationCanceledException"> Operation was cancelled.</exception>
        public async Task<ITicket> AddApprovementStageAsync(int ticketId, CancellationToken cancellationToken = default)
        {
            return await Run(() =>
            {
                var ticket = Session.Objects.Get<Api.ITicket>(CreateApiIdentifier(ticketId, IdentifiableObjectType.Ticket))
                    ?? throw DataNotFoundException.Ticket();

                // Unlike revoke or delete, a refused approval stage is reported as a bad request.
                if (ticket.CanAddApprovementStage)
                {
                    Transaction(Session, () =>
                    {
                        // The count is read and discarded, so the display items are read before
                        // AddApprovementStage runs.
                        var _ = ticket.BusinessProcessDisplayItems.Count;
                        ticket.AddApprovementStage();
                    }, cancellationToken);
                }
                else
                {
                    throw new BadRequestException(ErrorStrings.UpdateIsRestricted);
                }
                // The mapping runs after the transaction, so the result includes the new stage.
                var ticketResult = TicketMapper.ToTicket(ticket);
                // The linked objects are resolved whenever their locations are not null, in the
                // same way as in GetByIdAsync.
                if (ticket.ObjectLocation != null)
                {
                    ticketResult.TicketObject = ClassificationObjectMapper.ToClassificationObject(Session.Objects.Locate(ticket.ObjectLocation));
                }
                if (ticket.StructureItemLocation != null)
                {
                    ticketResult.StructureItem = ClassificationObjectMapper.ToClassificationObject(Session.Objects.Locate(ticket.StructureItemLocation));
                }

                return ticketResult;
            }
            , cancellationToken);
        }

        /// <summary> Finds business procces display item in <paramref name="ticket"/> by number. <c>Approving stages</c> are also considered business procces display items. </summary>
        /// <param name="ticket"> Ticket. </param>
        /// <param name="approvementStageNumber"> Business procces display item number. </param>
        /// <returns> Instance of <see cref="Api.IBusinessProcessDisplayItem"/>. </returns>
        private Api.IBusinessProcessDisplayItem FindBusinessProcessDisplayItem(Api.ITicket ticket, int approvementStageNumber)
        {
            // Same 1-based walk as FindBusinessProcessCommand, but over display items. A missing
            // position throws instead of returning null. For example, with 3 items, number 2 gives
            // the second item, and 0 or 4 throws.
            var count = 1;
            Api.IBusinessProcessDisplayItem? result = null;
            foreach (var item in ticket.BusinessProcessDisplayItems)
            {
                if (count == approvementStageNumber)
                {
                    result = item;
                    break;
                }
                count++;
            }
            // Throwing here means both callers can use the result without a null check.
            if (result is null)
            {
                throw DataNotFoundException.BusinessProcessDisplayItem();
            }

            return result;
        }

        /// <summary> Deletes approving stage from the ticket. </summary>
        /// <param name="ticketId"> Identifier of the ticket. </param>
        /// <param name="approvementStageNumber"> The sequence number of the business process display item. In the interface, <c>approving stages</c> are also considered business process display items. </param>
        /// <param name="cancellationToken"> Cancellation token. </param>
        /// <exception cref="OperationCanceledException"> Operation was cancelled.</exception>
        public async Task RemoveApprovementStageAsync(int ticketId, int approvementStageNumber, CancellationToken cancellationToken = default)
        {
            await Run(() =>
            {
                var ticket = Session.Objects.Get<Api.ITicket>(CreateApiIdentifier(ticketId, IdentifiableObjectType.Ticket)) 
                    ?? throw DataNotFoundException.Ticket();

                var businessProcessDisplayItem = FindBusinessProcessDisplayItem(ticket, approvementStageNumber);

                // An item that cannot be deleted is skipped without an error.
                if (businessProcessDisplayItem.CanDelete)
                {
                    Transaction(Session, () => businessProcessDisplayItem.Delete(), cancellationToken);
                }
            }
            , cancellationToken);
        }

        /// <summary> Sets approving stage user. </summary>
        /// <param name="ticketId"> Identifier of the ticket. </param>
        /// <param name="approvementStageNumber"> The sequence number of the business process display item. In the interface, <c>approving stages</c> are also considered business process display items. </param>
        /// <param name="userId"> Identifier of user. </param>
        /// <param name="cancellationToken"> Cancellation token. </param>
        /// <exception cref="OperationCanceledException"> Operation was cancelled.</exception>
        public async Task SetApprovementStageUserAsync(int ticketId, int approvementStageNumber, int userId, CancellationToken cancellationToken = default)
        {
            await Run(() =>
            {
                var ticket = Session.Objects.Get<Api.ITicket>(CreateApiIdentifier(ticketId, IdentifiableObjectType.Ticket)) 
                    ?? throw DataNotFoundException.Ticket();
                // The stage is resolved before the user, so a wrong stage number is reported
                // before a wrong user id.
                var businessProcessDisplayItem = FindBusinessProcessDisplayItem(ticket, approvementStageNumber);

                // The user must exist even when the permission check below then prevents the
                // change.
                var user = Session.Objects.Get<Api.IUser>(CreateApiIdentifier(userId, IdentifiableObjectType.User)) 
                    ?? throw DataNotFoundException.User();

                // Assignment is skipped without an error when the item does not allow changing the
                // accountable user.
                if (businessProcessDisplayItem.CanSetCurrentAccountableUser)
                {
                    Transaction(Session, () => businessProcessDisplayItem.CurrentAccountableUser = user, cancellationToken);
                }
            }
            , cancellationToken);
        }

        /// <summary> Reports to the administrator that the ticket is offscale. </summary>
        /// <param name="ticketId"> Identifier of the ticket. </param>
        /// <param name="cancellationToken"> Cancellation token. </param>
        /// <exception cref="OperationCanceledException"> Operation was cancelled.</exception>
        public async Task ReportToAdministratorAsync(int ticketId, string note, CancellationToken cancellationToken = default)
        {
            await Run(() =>
            {
                var ticket = Session.Objects.Get<Api.ITicket>(CreateApiIdentifier(ticketId, IdentifiableObjectType.Ticket)) 
                    ?? throw DataNotFoundException.Ticket();

                // The report and its note are written in a transaction with no permission check in
                // this method.
                Transaction(Session, () => ticket.ReportToAdministrator(note), cancellationToken);
            }
            , cancellationToken);
        }

        /// <summary> Gets mapped ticket messages. </summary>
        /// <param name="messages"> Ticket messages. </param>
        /// <param name="systemEvents"> Need to return system events. </param>
        /// <param name="usersComments"> Need to return users comments. </param>
        private List<ITicketMessage> GetMappedMessages(Api.IApiReadOnlyCollection<Api.ITicketMessage> messages, bool systemEvents = true, bool usersComments = true)
        {
            // Maps messages into a tree, keeping only the types requested at this level.
            var resultMessages = new List<ITicketMessage>();

            foreach (var ticketMessage in messages)
            {
                // Only system events and user comments are expected. Any other message type aborts
                // the whole mapping with InvalidObjectTypeException.
                switch (ticketMessage.MessageType)
                {
                    case Api.TicketMessageType.SystemEvent:
                        {
                            if (systemEvents)
                            {
                                var message = TicketMessageMapper.ToTicketMessage(ticketMessage);
                                // First maps the direct replies one level deep. If the replies
                                // collection is not null, this flat list is then replaced by the
                                // recursive mapping.
                                message.Messages = ticketMessage.Messages.Select(x => TicketMessageMapper.ToTicketMessage(x)).ToList();
                                if (ticketMessage.Messages != null)
                                {
                                    // The recursive call uses the default flags, so the type
                                    // filter applies only to top-level messages and every nested
                                    // reply is kept.
                                    message.Messages = GetMappedMessages(ticketMessage.Messages);
                                }
                                resultMessages.Add(message);
                            }
                        }break;
                    // User comments are handled exactly like system events, including the nested
                    // replies.
                    case Api.TicketMessageType.UsersComment:
                        {
                            if (usersComments)
                            {
                                var message = TicketMessageMapper.ToTicketMessage(ticketMessage);
                                message.Messages = ticketMessage.Messages.Select(x => TicketMessageMapper.ToTicketMessage(x)).ToList();

                                if (ticketMessage.Messages != null)
                                {
                                    message.Messages = GetMappedMessages(ticketMessage.Messages);
                                }
                                resultMessages.Add(message);
                            }
                        }break;
                    default:
                        throw new InvalidObjectTypeException(ErrorStrings.IncorrectPropertyDefinitionType);
                }
            }

            // Both branches give the caller a non-null list, empty when nothing passed the
            // filters.
            return resultMessages.Count != 0 ? resultMessages : new List<ITicketMessage>();
        }

        /// <summary> Gets ticket history. </summary>
        /// <param name="ticketId"> Identifier of the ticket. </param>
        /// <param name="systemEvents"> Need to return system events. </param>
        /// <param name="usersComments"> Need to return users comments. </param>
        /// <param name="cancellationToken"> Cancellation token. </param>
        /// <exception cref="OperationCanceledException"> Operation was cancelled.</exception>
        public async Task<List<ITicketMessage>> GetTicketHistoryAsync(int ticketId, bool systemEvents, bool usersComments, CancellationToken cancellationToken = default)
        {
            return await Run(() =>
            {
                var ticket = Session.Objects.Get<Api.ITicket>(CreateApiIdentifier(ticketId, IdentifiableObjectType.Ticket))
                    ?? throw DataNotFoundException.Ticket();

                // The flags are passed only to the top level of the message tree.
                return GetMappedMessages(ticket.Messages, systemEvents, usersComments);
            }
            , cancellationToken);
        }

        /// <summary> Searches tickets by <paramref name="searchText"/>. Tickets are searched by name and appended properties. </summary>
        /// <param name="searchText"> Text to be searched. </param>
        /// <param name="pageNumber"> Page number. </param>
        /// <param name="pageSize"> Page size. </param>
        /// <param name="cancellationToken"> Cancellation token. </param>
        /// <exception cref="OperationCanceledException"> Operation was cancelled.</exception>
        public async Task<List<ITicketBaseInfo>> SearchAsync(string searchText, int pageNumber, int pageSize, CancellationToken cancellationToken = default)
        {
            return await Run(() =>
            {
                // Empty or null text returns an empty page without touching the cached search.
                if (string.IsNullOrEmpty(searchText))
                {
                    return new List<ITicketBaseInfo>();
                }
                // The comparison is ordinal and case-sensitive, so "Pump" and "pump" each run a
                // new search.
                if (!searchText.Equals(_searchText))
                {
                    // The session search covers all property owners, and it is narrowed to tickets
                    // below.
                    var propertyOwnerScope = Session.Objects.Search(searchText);
                    // When the search returns nothing, the cached results are cleared while the new
                    // text is stored, so paging shows no results.
                    _searchResults = null;
                    if (propertyOwnerScope != null)
                    {
                        var concept = Session.Objects.GetKnownConcept(Api.KnownConceptKind.Ticket);
                        // Intersecting with the ticket concept keeps only owners of the ticket
                        // concept.
                        var filterScope = propertyOwnerScope.Intersect(concept);
                        // Results are materialised into a list so that later pages can be sliced
                        // without searching again.
                        _searchResults = filterScope.GetPropertyOwnerScopeItems<Api.IPropertyOwner>(false).ToList();
                    }
                    // The text is stored whether or not the search found anything, so repeating a
                    // text that found nothing returns empty pages with no new search.
                    _searchText = searchText;
                }

                var result = new List<ITicketBaseInfo>();
                // pageNumber is 1-based. For 25 hits and pageSize 10, page 4 starts at 30, which
                // is past 25, so it returns empty. Page 3 starts at 20.
                if (_searchResults == null || (pageNumber - 1) * pageSize > _searchResults.Count)
                {
                    return result;
                }
                // Counts the hits remaining from the page start. Example: 25 hits, page 2, size 10
                // gives 25 - 10 = 15, capped to 10 below.
                int getTicketsCount = _searchResults.Count - (pageNumber - 1) * pageSize;
                // Only the last page is shorter. With 25 hits and size 10, page 3 gets 5 items.
                if (getTicketsCount > pageSize)
                {
                    getTicketsCount = pageSize;
                }
                // When the start equals the hit count, the range is empty and an empty page is
                // returned. A pageNumber below 1 gives a negative start, and GetRange then throws
                // ArgumentOutOfRangeException.
                foreach (var ticket in _searchResults.GetRange((pageNumber - 1) * pageSize, getTicketsCount))
                {
                    // Each hit is mapped from its property owner into the short ticket info.
                    var mappedTicket = TicketBaseInfoMapper.ToTicketBaseInfo(ticket.PropertyOwner);
                    result.Add(mappedTicket);
                }
                return result;
            }
            , cancellationToken);
        }

        /// <summary> Creates comment. </summary>
        /// <param name="source"> Ticket or ticket message. </param>
        /// <param name="text"> Body. </param>
        /// <exception cref="OperationCanceledException"> Operation was cancelled.</exception>
        /// <exception cref="AccessDeniedException"> You don't have a rights to create a comment. </exception>
        /// <exception cref="DataNotFoundException"> No such ticket or ticket comment. </exception>
        /// <exception cref="InvalidObjectTypeException"> Not supported source type. </exception>
        public async Task<ITicketMessage> CreateCommentAsync(IIdentifiableObject source, string text, CancellationToken cancellationToken = default)
        {
            return await Run(() =>
            {
                Api.ITicketMessage comment;
                // A comment can be attached either to a ticket or, as a reply, to an existing
                // ticket comment.
                switch (source.TypeId)
                {
                    case IdentifiableObjectType.Ticket:
                        var ticket = Session.Objects.Get<Api.ITicket>(CreateApiIdentifier(source.ObjectId, IdentifiableObjectType.Ticket))
                            ?? throw DataNotFoundException.Ticket();
                        // Missing comment rights raise AccessDeniedException, unlike the silent
                        // skips used for revoke or delete.
                        if (ticket.CanComment)
                        {
                            // This Transaction overload returns the value produced inside the
                            // transaction, so the new message is available after commit.
                            comment = Transaction(Session, () => ticket.CreateComment(text));
                        }
                        else
                        {
                            throw new AccessDeniedException(ErrorStrings.LowRights);
                        }
                        break;
                    case IdentifiableObjectType.TicketComment:
                        // The parent comment is fetched as a ticket message. Its absence still
                        // raises the ticket not-found exception.
                        var ticketObject = Session.Objects.Get<Api.ITicketMessage>(CreateApiIdentifier(source.ObjectId, IdentifiableObjectType.TicketComment))
                            ?? throw DataNotFoundException.Ticket();
                        if (ticketObject.CanComment)
                        {
                            comment = Transaction(Session, () => ticketObject.CreateComment(text));
                        }
                        else
                        {
                            throw new AccessDeniedException(ErrorStrings.LowRights);
                        }
                        break;
                    default:
                        // Any other source type is rejected before anything is written.
                        throw new InvalidObjectTypeException(ErrorStrings.InvalidTypeNotFound);
                }
                var commentResult = TicketMessageMapper.ToTicketMessage(comment);
                // Only the direct replies are mapped, one level deep, unlike the recursive mapping
                // in GetMappedMessages.
                commentResult.Messages = comment.Messages.Select(x => TicketMessageMapper.ToTicketMessage(x)).ToList();
                return commentResult;
            }
            , cancellationToken);
        }

        /// <summary> Edits comment. </summary>
        /// <param name="ticketMessageIdentifier"> Identifiable object of the returned message. </param>
        /// <param name="text"> Body. </param>
        /// <exception cref="OperationCanceledException"> Operation was cancelled.</exception>
        /// <exception cref="AccessDeniedException"> You don't have a rights to edit a comment. </exception>
        /// <exception cref="DataNotFoundException"> No such ticket message. </exception>
        public async Task<ITicketMessage> EditCommentAsync(IIdentifiableObject ticketMessageIdentifier, string text, CancellationToken cancellationToken = default)
        {
            return await Run(() =>
            {
                // The identifier's own type is ignored, and the object is always looked up as a
                // ticket comment.
                var ticketMessage = Session.Objects.Get<Api.ITicketMessage>(CreateApiIdentifier(ticketMessageIdentifier.ObjectId, IdentifiableObjectType.TicketComment))
                    ?? throw DataNotFoundException.TicketMessage();

                // Without edit rights the body is left unchanged and AccessDeniedException is
                // thrown.
                if (!ticketMessage.CanEdit)
                {
                    throw new AccessDeniedException(ErrorStrings.LowRights);
                }

                // The body is replaced inside its own transaction before the message is read back.
                Transaction(Session, () => ticketMessage.Body.Value = text );
                // The message is fetched again after commit so that the response reflects the
                // stored state.
                var ticketMessageResult = Session.Objects.Get<Api.ITicketMessage>(CreateApiIdentifier(ticketMessageIdentifier.ObjectId, IdentifiableObjectType.TicketComment));

                var comment = TicketMessageMapper.ToTicketMessage(ticketMessageResult);
                // The replies are mapped one level deep, the same way as in CreateCommentAsync.
                comment.Messages = ticketMessageResult.Messages.Select(x => TicketMessageMapper.ToTicketMessage(x)).ToList();

                return comment;
            }
            , cancellationToken);
        }

        /// <summary> Removes comment. </summary>
        /// <param name="ticketMessageId"> Id of the ticket message. </param>
        /// <exception cref="AccessDeniedException"> You don't have a rights to delete a comment. </exception>
        /// <exception cref="DataNotFoundException"> No such ticket message. </exception>
        /// <exception cref="OperationCanceledException"> Operation was cancelled.</exception>
        public async Task RemoveCommentAsync(int ticketMessageId, CancellationToken cancellationToken = default)
        {
            await Run(() =>
            {
                // A missing comment raises the ticket message not-found exception before any
                // transaction starts.
                var ticketMessage = Session.Objects.Get<Api.ITicketMessage>(CreateApiIdentifier(ticketMessageId, IdentifiableObjectType.TicketComment))
                    ?? throw DataNotFoundException.TicketMessage();

                // The deletion runs in its own transaction with the caller's cancellation token.
                Transaction(Session, () => ticketMessage.Delete(), cancellationToken);
            }
            , cancellationToken);
        }

        #endregion

        #endregion
    }
}

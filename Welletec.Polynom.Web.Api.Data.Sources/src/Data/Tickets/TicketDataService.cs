/*
 * Serves tickets to the web API by reading and changing ticket objects through the session's
 * object model and mapping them to client models. Reads resolve the ticket by id, throw a
 * not-found exception when it is missing, and attach the located structure item and ticket object.
 * Writes run inside explicit transactions or the base class's Transaction and
 * BackgroundTransaction helpers, and most of them first check the ticket's Can... permission
 * flags. Each instance keeps state across calls: the last ticket table with the filters and sorts
 * applied to it, and the last search text with its results. GetUniqueCellValuesAsync therefore
 * depends on an earlier GetTableAsync call on the same instance, and paging in SearchAsync depends
 * on the cached search.
 */
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Tickets;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.TableView;
using Welletec.Polynom.Web.Api.Data.Reflection.Responses.PropertyOwners;
using Welletec.Polynom.Web.Api.Data.Sources.Common;
using Welletec.Polynom.Web.Api.Data.Sources.Extensions;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Welletec.Polynom.Web.Localization.Resources;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;

namespace Welletec.Polynom.Web.Api.Data.Sources.Data.Tickets
{
  using Api = Welletec.Polynom.Wrapper.FullMdm.Enums;

  /// <summary>
  /// Ticket data service built on DataService&lt;ITicket&gt;, which supplies Session and the
  /// transaction helpers. Its table and search caches are per-instance fields, so results depend on
  /// which calls were made before on the same object.
  /// </summary>
  public class TicketDataService : DataService<ITicket>, ITicketDataService
  {
    /// <summary>
    /// Used for temporary uploads and for download names of files and image or file properties on
    /// tickets.
    /// </summary>
    private readonly IFileManagerService _fileManagerService;
    /// <summary>
    /// Compared with the requested table type in GetTableAsync to decide whether the wrapper table
    /// must be rebuilt.
    /// </summary>
    private readonly TicketTableType? _ticketTableType;

    /// <summary>
    /// Filters last applied to _apiTicketTable. GetTableAsync compares new requests against this
    /// list and reapplies filters only when they differ.
    /// </summary>
    private List<IColumnFilterData> _filters = new List<IColumnFilterData>();
    /// <summary>
    /// Sorts last applied to _apiTicketTable, used the same way as _filters to skip sorting when
    /// nothing changed.
    /// </summary>
    private List<IColumnOrderData> _sorts = new List<IColumnOrderData>();

    /// <summary>
    /// Wrapper table built by the last GetTableAsync call. It stays null until that call, and
    /// GetUniqueCellValuesAsync reads its columns.
    /// </summary>
    private Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITable? _apiTicketTable;
    /// <summary>
    /// Cached ticket search hits for _searchText. It is null when no search has run or when the
    /// search scope came back null.
    /// </summary>
    private List<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyOwnerScopeItem>? _searchResults;
    /// <summary>
    /// Text of the search that produced _searchResults. It starts empty, and SearchAsync returns
    /// early for empty text, so the first real search always runs.
    /// </summary>
    private string _searchText = "";

    /// <summary>
    /// The session goes to the base class, which exposes it as Session for every lookup and
    /// transaction here.
    /// </summary>
    public TicketDataService(ILogger<TicketDataService> logger, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ISession session, IPropertyDataService propertyDataService, IFileManagerService fileManagerService) : base(session)
    {
      Logger = logger;
      PropertyDataService = propertyDataService;
      _fileManagerService = fileManagerService;
    }

    public ILogger<TicketDataService> Logger { get; }

    /// <summary>
    /// Assigns property values on create and update through AssignPropertyValue.
    /// </summary>
    private IPropertyDataService PropertyDataService { get; }

    /// <summary>
    /// Builds the template from the first stored ticket structure item context. It returns an empty
    /// response when there is none, and otherwise returns the concepts appointed to that context
    /// other than the ticket concept itself.
    /// </summary>
    public async Task<IPropertyOwnerResponse> GetTemplateAsync(CancellationToken cancellationToken = default)
    {
      await Task.CompletedTask;
      var ticketConcept = Session.Objects.GetKnownConcept(Api.KnownConceptKind.Ticket);
      var ticketStructureContext = Session.Objects.TicketsManager.TicketMigrationManager
        .AllStoredTicketStructureItemContexts.FirstOrDefault();
      if (ticketStructureContext == null)
        return new PropertyOwnerResponse();
      return ticketStructureContext.AppointedConcepts
        .Where(x => !x.Concept.Equals(ticketConcept))
        .Select(i => i.Concept)
        .ToList()
        .ToPropertyOwnerResponse();
    }
    /// <summary>
    /// Loads one ticket by id and type and maps it. The structure item and ticket object are
    /// located and attached only when their location strings are non-empty, so either can stay
    /// unset on the result.
    /// </summary>
    public async Task<ITicket> GetByIdAsync(int ticketId, IdentifiableObjectType typeId, CancellationToken cancellationToken = default)
    {
      await Task.CompletedTask;
      var item = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITicket>(ticketId.CreateApiIdentifier(typeId))
                 ?? throw DataNotFoundException.Ticket();
      var result = item.ToTicket();
      if (!string.IsNullOrEmpty(item.ObjectLocation))
      {
        var ticketObject = Session.Objects.Locate(item.ObjectLocation!);
        result.TicketObject = ticketObject.ToClassificationObject();
      }
      if (!string.IsNullOrEmpty(item.StructureItemLocation))
      {
        var structureItem = Session.Objects.Locate(item.StructureItemLocation!);
        result.StructureItem = structureItem.ToClassificationObject();
      }
      return result;
    }

    /// <summary>
    /// Returns the ticket's property values against the ticket concept. For each image property
    /// that has both a value and a body, it also awaits the file manager's download-name lookup
    /// before returning.
    /// </summary>
    public async Task<IPropertyOwnerResponse> GetAdditionalPropertiesAsync(int ticketId, CancellationToken cancellationToken = default)
    {
      await Task.CompletedTask;
      var item = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyOwner>(ticketId.CreateApiIdentifier(IdentifiableObjectType.Ticket))
                 ?? throw DataNotFoundException.Ticket();
      var concept = Session.Objects.GetKnownConcept(Api.KnownConceptKind.Ticket);
      var propertyOwner = item.ToPropertyOwnerResponse(concept);
      // With no image properties there is nothing to pass to the file manager, so the response is
      // returned as is.
      if (propertyOwner.Values.ImageProperties.Value == null)
        return propertyOwner;
      foreach (var property in propertyOwner.Values.ImageProperties.Value)
      {
        if (property.Value != null && property.Body != null)
        {
          await _fileManagerService.GetDownloadExistFileNameAsync(property.Value, property.Body, cancellationToken);
        }
      }
      return propertyOwner;
    }

    /// <summary>
    /// Lists the ticket's business process display items. A ticket with no structure item location
    /// yields an empty list, even if the wrapper holds items.
    /// </summary>
    public async Task<List<IBusinessProcessDisplayItem>> GetBusinessProcessDisplayItemsAsync(int ticketId, CancellationToken cancellationToken = default)
    {
      await Task.CompletedTask;
      var item = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITicket>(ticketId.CreateApiIdentifier(IdentifiableObjectType.Ticket))
                 ?? throw DataNotFoundException.Ticket();
      var result = new List<IBusinessProcessDisplayItem>();
      if (!string.IsNullOrEmpty(item.StructureItemLocation))
      {
        foreach (var businessProcessDisplayItem in item.BusinessProcessDisplayItems)
        {
          result.Add(businessProcessDisplayItem.ToBusinessProcessDisplayItem());
        }
      }
      return result;
    }
    /// <summary>
    /// Maps the ticket's commands in order. When the current accountable user may be changed, it
    /// appends one synthetic transfer command whose ObjectId is the position after the real
    /// commands. For example, with 3 real commands it gets ObjectId 4, and
    /// ExecuteBusinessProcessCommandAsync treats commandNumber 4 as that transfer.
    /// </summary>
    public async Task<List<IBusinessProcessCommand>> BusinessProcessCommandsAsync(int ticketId, CancellationToken cancellationToken = default)
    {
      await Task.CompletedTask;
      var item = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITicket>(ticketId.CreateApiIdentifier(IdentifiableObjectType.Ticket))
                 ?? throw DataNotFoundException.Ticket();
      var result = new List<IBusinessProcessCommand>();
      foreach (var businessProcessCommand in item.Commands)
      {
        result.Add(businessProcessCommand.ToBusinessProcessCommand());
      }
      if (item.CanEditCurrentAccountableUser)
      {
        // The synthetic command requires both a user comment and a user choice. Its name is a
        // fixed literal and its icon a fixed code point.
        var businessProcessCommand = new Welletec.Polynom.Web.Api.Client.Models.BusinessProcessCommand()
        {
          IconCode = 0xe540,
          Name = "Передать задачу",
          IsUserCommentNeeded = true,
          ObjectId = result.Count + 1,
          TypeId = IdentifiableObjectType.BusinessProcessCommand,
          IsUserChangeNeeded = true
        };
        result.Add(businessProcessCommand);
      }
      return result;
    }

    /// <summary>
    /// Finds a command by 1-based position in apiTicket.Commands, or returns null when
    /// commandNumber is below 1 or past the end. For example, commandNumber 2 returns the second
    /// command.
    /// </summary>
    private Welletec.Polynom.Wrapper.FullMdm.Interfaces.IBusinessProcessCommand? FindBusinessProcessCommand(Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITicket apiTicket, int commandNumber)
    {
      var numberOfCommand = 1;
      Welletec.Polynom.Wrapper.FullMdm.Interfaces.IBusinessProcessCommand? apiCommand = default;
      foreach (var businessProcessCommand in apiTicket.Commands)
      {
        if (numberOfCommand == commandNumber)
        {
          apiCommand = businessProcessCommand;
          break;
        }
        numberOfCommand++;
      }
      return apiCommand;
    }

    /// <summary>
    /// Runs the command at the given 1-based position inside a transaction, passing the note. A
    /// position one past the real commands means the synthetic transfer command from
    /// BusinessProcessCommandsAsync, and it reassigns the accountable user instead.
    /// </summary>
    public async Task ExecuteBusinessProcessCommandAsync(int ticketId, int commandNumber, string? note, int? userId, CancellationToken cancellationToken = default)
    {
      await Task.CompletedTask;
      Transaction(Session, () =>
      {
        var apiTicket = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITicket>(ticketId.CreateApiIdentifier(IdentifiableObjectType.Ticket));
        if (apiTicket == null)
          throw DataNotFoundException.Ticket();
        var apiCommand = FindBusinessProcessCommand(apiTicket, commandNumber);
        if (apiCommand == null)
        {
          // The position right after the last real command is the synthetic transfer command. Any
          // other missing position throws a business-process-command not-found exception.
          var numberOfLastCommand = apiTicket.Commands.Count() + 1;
          if (numberOfLastCommand == commandNumber)
          {
            // A null userId becomes 0 before the lookup. A missing user throws before any change
            // is made.
            var user = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IUser>(userId.GetValueOrDefault().CreateApiIdentifier(IdentifiableObjectType.User))
                       ?? throw DataNotFoundException.User();
            // The user is resolved first. If reassignment is not allowed, the call returns without
            // a change and without an error.
            if (apiTicket.CanEditCurrentAccountableUser)
            {
              apiTicket.SetCurrentAccountableUser(user, note);
            }
            return;
          }
          throw DataNotFoundException.BusinessProcessCommand();
        }
        apiCommand.Execute(note);
      });
    }

    /// <summary>
    /// Revokes the ticket with the note in a background transaction only when CanRevoke is true.
    /// Otherwise it returns quietly after the existence check.
    /// </summary>
    public async Task RevokeAsync(int ticketId, string? note, CancellationToken cancellationToken = default)
    {
      await Task.CompletedTask;
      var ticket = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITicket>(ticketId.CreateApiIdentifier(IdentifiableObjectType.Ticket))
                   ?? throw DataNotFoundException.Ticket();
      if (ticket.CanRevoke)
      {
        BackgroundTransaction(Session, () => { ticket.Revoke(note); }, cancellationToken);
      }
    }

    /// <summary>
    /// Returns one page of the requested ticket table. It reuses the wrapper table, filters and
    /// sorts where possible, and reapplies filters or sorts only when the request differs from the
    /// lists last applied. A rebuilt table forces both to be reapplied.
    /// </summary>
    public async Task<ITable> GetTableAsync(List<IColumnFilterData>? filters, List<IColumnOrderData>? sorts, TicketTableType type, int pageNumber, int pageSize, CancellationToken cancellationToken = default)
    {
      var needUpdateFilters = false;
      var needUpdateSorts = false;
      if (_ticketTableType != type || _apiTicketTable == null)
      {
        _apiTicketTable = await GetTicketTable(type, cancellationToken);
        needUpdateFilters = true;
        needUpdateSorts = true;
      }
      // A null filter list counts as "no filters". If filters were applied before, the count check
      // below sees the difference and clears them.
      filters ??= new List<IColumnFilterData>();
      foreach (var filter in filters)
      {
        // A requested filter counts as already applied when a cached filter has an equal qualifier
        // and an equal value, with two null values also counting as equal. One unmatched filter is
        // enough to reapply.
        if (_filters.FirstOrDefault(x => x.PropertyQualifier.Equals(filter.PropertyQualifier) && (x.Value?.Equals(filter.Value) ?? filter.Value == null)) == null)
        {
          needUpdateFilters = true;
          break;
        }
      }
      // The count check catches lists that shrank or hold duplicates. For example, cached [A=1,
      // B=2] against requested [A=1] passes the loop above but differs here.
      if (filters.Count != _filters.Count)
      {
        needUpdateFilters = true;
      }
      if (needUpdateFilters)
      {
        // Filters are reset before the new set is applied, so a column missing from the request
        // ends up unfiltered.
        _apiTicketTable.ResetFilters();
        foreach (var filter in filters)
        {
          // Requested columns not present in the table are skipped silently.
          var column = _apiTicketTable.Columns.FirstOrDefault(x => IdentifierEquals(x.PropertyQualifier, filter.PropertyQualifier));
          if (column != null)
          {
            // A null value or an ObjectId of 0 clears the column's filter instead of matching a
            // value.
            if (filter.Value == null || filter.Value.ObjectId == 0)
            {
              column.FilterValue = null;
            }
            else
            {
              // The filter value must be one of the column's own unique cell values. Every match
              // is assigned, so the last matching value wins, and a value with no match leaves the
              // filter as reset.
              foreach (var cellValue in column.UniqueCellValues)
              {
                if (cellValue.PropertyValue != null && IdentifierEquals(cellValue.PropertyValue, filter.Value))
                {
                  column.FilterValue = cellValue.PropertyValue;
                }
              }
            }
          }
        }
        _apiTicketTable.ApplyFilters();
        // The caller's list is stored by reference as the new baseline for the next comparison.
        _filters = filters;
      }
      sorts ??= new List<IColumnOrderData>();
      foreach (var sort in sorts)
      {
        // Sort change detection matches on qualifier and order type, in the same way as the filter
        // check.
        if (_sorts.FirstOrDefault(x => x.PropertyQualifier.Equals(sort.PropertyQualifier) && x.OrderType == sort.OrderType) == null)
        {
          needUpdateSorts = true;
          break;
        }
      }
      if (sorts.Count != _sorts.Count)
      {
        needUpdateSorts = true;
      }
      if (needUpdateSorts)
      {
        // Sorts are not reset first. Only columns named in the request get a new order, and any
        // other value than Asc or Desc maps to Api.OrderType.None.
        foreach (var sort in sorts)
        {
          var column = _apiTicketTable.Columns.FirstOrDefault(x => IdentifierEquals(x.PropertyQualifier, sort.PropertyQualifier));
          if (column != null)
          {
            column.OrderType = sort.OrderType switch
            {
              OrderType.Asc => Api.OrderType.Asc,
              OrderType.Desc => Api.OrderType.Desc,
              _ => Api.OrderType.None,
            };
          }
        }
        _apiTicketTable.ApplySorting();
        _sorts = sorts;
      }
      // Paging is applied to the wrapper table on every call, even when no filter or sort changed.
      return _apiTicketTable.ToTable(pageNumber, pageSize);
    }

    /// <summary>
    /// Starts the wrapper's asynchronous table creation for the given type, then starts it, blocks
    /// until it finishes and returns its result. A type outside the six handled cases throws a
    /// bad-request exception.
    /// </summary>
    private async Task<Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITable> GetTicketTable(TicketTableType type, CancellationToken cancellationToken)
    {
      Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAsyncOperation<Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITable> ticketOperation;
      switch (type)
      {
        case TicketTableType.MyInactiveTickets:
          ticketOperation = Session.Objects.TicketsManager.CreateMyInactiveTicketsTableAsync();
          break;
        case TicketTableType.MyOutgoingTickets:
          ticketOperation = Session.Objects.TicketsManager.CreateMyOutgoingTicketsTableAsync();
          break;
        case TicketTableType.MyFinishedTickets:
          ticketOperation = Session.Objects.TicketsManager.CreateMyFinishedTicketsTableAsync();
          break;
        case TicketTableType.MyIncomingTickets:
          ticketOperation = Session.Objects.TicketsManager.CreateMyIncomingTicketsTableAsync();
          break;
        case TicketTableType.MyProcessedTickets:
          ticketOperation = Session.Objects.TicketsManager.CreateMyProcessedTicketsTableAsync();
          break;
        case TicketTableType.AllTickets:
          // Only the all-tickets table runs the accessibility check, before the table is created.
          // The "My..." tables skip it.
          AccessibilityChecker.CheckTicketAccessibility(Session);
          ticketOperation = Session.Objects.TicketsManager.CreateAllTicketsTableAsync();
          break;
        default:
          throw BadRequestException.IncorrectTicketType();
      }
      var result = await Run(() => ticketOperation, cancellationToken);
      result.Start();
      result.Wait();
      return result.Result;
    }

    /// <summary>
    /// Lists the distinct values of one column of the table from the last GetTableAsync call. With
    /// no table yet it returns an empty value set, and with an unknown column it throws a
    /// table-column not-found exception.
    /// </summary>
    public async Task<IAblePropertyValues> GetUniqueCellValuesAsync(IIdentifiableObject propertyQualifierId, CancellationToken cancellationToken = default)
    {
      await Task.CompletedTask;
      var container = new PropertyValueContainer();
      if (_apiTicketTable == null)
        return container.Values;
      // The column is matched by ObjectId and by casting the client TypeId to Api.ObjectType, so
      // both enums must keep matching numeric values.
      var filterColumn = _apiTicketTable.Columns.FirstOrDefault(x =>
          x.PropertyQualifier.ObjectId == propertyQualifierId.ObjectId &&
          x.PropertyQualifier.ObjectType == (Api.ObjectType)propertyQualifierId.TypeId)
        ?? throw DataNotFoundException.TableColumn();
      foreach (var cellValue in filterColumn.UniqueCellValues)
      {
        // An empty cell is kept as an explicit null entry typed by its property definition, so the
        // client can still offer "no value" as a filter choice.
        if (cellValue.PropertyValue == null)
        {
          container.Values.AddNullValue(cellValue.PropertyDefinition.Type, cellValue.PropertyDefinition.ToIdentifiableObject());
        }
        else
        {
          cellValue.PropertyValue.ToPropertyValueRef(container);
        }
      }
      return container.Values;
    }

    /// <summary>
    /// Creates a ticket in one explicit transaction and rolls it back on any exception. Inside it,
    /// the ticket gets its structure path, fields, object location, property values and attached
    /// files. After the commit, download names are set for file or image properties and for
    /// attached files, and the ticket is read back through GetByIdAsync.
    /// </summary>
    public async Task<ITicket> CreateAsync(ICreateTicketRequest request, CancellationToken cancellationToken = default)
    {
      await Task.CompletedTask;
      var transaction = Session.Objects.StartTransaction();
      try
      {
        // The structure classification tree turns requested identifiers into location strings for
        // the structure item and the ticket object.
        var tree = Session.Objects.CreateClassificationTree(Api.ClassificationTreeOptions.None | Api.ClassificationTreeOptions.ForStructure);

        string? structurePath = default;
        if (request.StructureItem != null)
        {
          // A structure item that is not found in the tree throws. When several nodes match, the
          // first node's location is used.
          var quass = tree.FindNodeRecursive(Session.Objects.Get(request.StructureItem.ToApiIdentifier()));
          if (quass.Count == 0)
            throw new DataNotFoundException();
          structurePath = quass[0].Location;
        }
        // A null structurePath creates the ticket without a structure item.
        var ticket = Session.Objects.TicketsManager.CreateTicket(structurePath);
        ticket.Name = request.Name;
        ticket.Description = request.Description;
        // Nature, priority and planned completion date are set only when supplied, and the enums
        // are cast by numeric value to the wrapper types.
        if (request.Nature != null)
          ticket.Nature = (Api.TicketNature)request.Nature.Value;
        if (request.Priority != null)
          ticket.Priority = (Api.TicketPriority)request.Priority.Value;
        if (request.PlannedDateOfCompletion != null)
          ticket.PlannedDateOfCompletion = request.PlannedDateOfCompletion.Value;

        if (request.TicketObject != null)
        {
          var quass = tree.FindNodeRecursive(Session.Objects.Get(request.TicketObject.ToApiIdentifier()));
          if (quass.Count == 0)
            throw new DataNotFoundException();
          // The ticket object is found in the same structure tree, and its location is set with an
          // empty note.
          ticket.SetObjectLocation(quass[0].Location, string.Empty);
        }

        // Each property value is assigned through the property service against the new ticket's
        // identifier, with the request's shared Values passed along.
        foreach (var item in request.Properties)
        {
          await PropertyDataService.AssignPropertyValue(request.Values,
            IdentifiableObject.Create(ticket.ObjectId, (IdentifiableObjectType)ticket.ObjectType),
            item.Definition,
            item.Value,
            item.Contract,
            true);
        }

        // Pairs each created file with its temporary upload name, so the download names can be set
        // after the commit.
        var temporaryNames = new List<(Welletec.Polynom.Wrapper.FullMdm.Interfaces.IFile, string)>();
        foreach (var item in request.FileNames)
        {
          // Each uploaded body is read from temporary storage and attached to the ticket under the
          // name the user gave it.
          var body = await _fileManagerService.GetAsync(item.TemporaryFileName, cancellationToken);
          var file = ticket.CreateFile(item.FileName, body);
          temporaryNames.Add((file, item.TemporaryFileName));
        }

        transaction.Commit();

        // Only image and file property definitions carry uploads that need download names after
        // the commit.
        var itemsWithFiles = request.Properties
          .Where(x => (x.Definition?.TypeId == IdentifiableObjectType.ImagePropertyDefinition)
                      || (x.Definition?.TypeId == IdentifiableObjectType.FilePropertyDefinition));
        foreach (var item in itemsWithFiles)
        {
          // The temporary upload name is looked up from the request values by definition type and
          // value id. Properties without one are skipped.
          var temporaryFileName = AblePropertyHelper.GetTemporaryFileName(request.Values,
            item.Definition?.TypeId,
            item.Value?.ObjectId);
          if (item.Definition != null)
          {
            var propertyDefinition = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyDefinition>(item.Definition.ToApiIdentifier());
            // The ticket property is found by comparing its definition with the resolved
            // definition.
            var property = ticket.Properties.FirstOrDefault(p => p.Definition == propertyDefinition);
            if (string.IsNullOrEmpty(temporaryFileName))
              continue;
            await _fileManagerService.SetDownloadPropertyNameAsync(property!, temporaryFileName, cancellationToken);
          }
        }

        foreach (var (apiFile, temporaryFileName) in temporaryNames)
        {
          await _fileManagerService.SetDownloadFileNameAsync(apiFile, temporaryFileName, cancellationToken);
        }

        // The ticket is read back so the response has its located structure item and ticket
        // object.
        return await GetByIdAsync(ticket.ObjectId, (IdentifiableObjectType)ticket.ObjectType, cancellationToken);
      }
      catch (Exception)
      {
        transaction.Rollback();
        throw;
      }
    }

    /// <summary>
    /// Applies a partial update in one explicit transaction and rolls back on any exception. A
    /// field changes only when the ticket allows editing it and the request carries a value for it,
    /// so fields the user may not edit are skipped without an error. The updated ticket is read
    /// back after the commit.
    /// </summary>
    public async Task<ITicket> UpdateAsync(IUpdateTicketRequest request, CancellationToken cancellationToken = default)
    {
      await Task.CompletedTask;

      var transaction = Session.Objects.StartTransaction();
      Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITicket apiTicket;
      try
      {
        apiTicket = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITicket>(request.ToApiIdentifier())
                    ?? throw DataNotFoundException.Ticket();

        if (apiTicket.CanEditName)
        {
          if (request.Name.HasValue)
            apiTicket.Name = request.Name.Value;
        }
        if (apiTicket.CanEditNumber)
        {
          if (request.Number.HasValue)
            apiTicket.Number = request.Number.Value;
        }
        if (apiTicket.CanEditDescription)
        {
          if (request.Description.HasValue)
            apiTicket.Description = request.Description.Value;
        }
        if (apiTicket.CanEditNature)
        {
          if (request.Nature.HasValue)
            apiTicket.Nature = (Api.TicketNature)request.Nature.Value;
        }
        if (apiTicket.CanEditPriority)
        {
          if (request.Priority.HasValue)
            apiTicket.Priority = (Api.TicketPriority)request.Priority.Value;
        }
        if (apiTicket.CanEditPlannedDateOfCompletion)
        {
          if (request.PlannedDateOfCompletion.HasValue)
            apiTicket.PlannedDateOfCompletion = request.PlannedDateOfCompletion.Value;
        }
        var tree = Session.Objects.CreateClassificationTree(Api.ClassificationTreeOptions.None | Api.ClassificationTreeOptions.ForStructure);

        // For the structure item, "HasValue" means the request mentions it, and a null Value means
        // clear it. Clearing uses an empty location without resetting executors or approvers.
        if (apiTicket.CanEditStructureItemLocation && request.StructureItem.HasValue)
        {
          if (request.StructureItem.Value != null)
          {
            var quass = tree.FindNodeRecursive(Session.Objects.Get(request.StructureItem.Value.ToApiIdentifier()));
            if (quass.Count == 0)
              throw DataNotFoundException.ApiObject();
            // A non-null structure item needs the location note and both reset flags in the
            // request, because their Value is read without a check.
            apiTicket.SetStructureItemLocation(quass[0].Location, request.StructureItemLocationNote!.Value, request.IsNeededToResetExecutors!.Value, request.IsNeededToResetApprovers!.Value);
          }
          else
          {
            apiTicket.SetStructureItemLocation(string.Empty, default, false, false);
          }
        }
        // The ticket object follows the same rule: not mentioned means unchanged, null means
        // cleared, and a set value needs ObjectLocationNote.
        if (apiTicket.CanEditObjectLocation && request.TicketObject.HasValue)
        {
          if (request.TicketObject.Value != null)
          {
            var quass = tree.FindNodeRecursive(Session.Objects.Get(request.TicketObject.Value.ToApiIdentifier()));
            if (quass.Count == 0)
              throw DataNotFoundException.ApiObject();
            apiTicket.SetObjectLocation(quass[0].Location, request.ObjectLocationNote!.Value);
          }
          else
          {
            apiTicket.SetObjectLocation(default, default);
          }
        }

        // Property values are assigned in the same transaction as the field changes, so a failed
        // assignment also rolls back the field edits.
        foreach (var item in request.Properties)
        {
          await PropertyDataService.AssignPropertyValue(request.Values,
            IdentifiableObject.Create(apiTicket.ObjectId, (IdentifiableObjectType)apiTicket.ObjectType),
            item.Definition,
            item.Value,
            item.Contract,
            true);
        }

        transaction.Commit();
      }
      catch (Exception)
      {
        transaction.Rollback();
        throw;
      }
      // Read back after the transaction, so the response shows the committed state with resolved
      // locations.
      return await GetByIdAsync(apiTicket.ObjectId, (IdentifiableObjectType)apiTicket.ObjectType, cancellationToken);
    }
    /// <summary>
    /// Deletes the ticket in a background transaction only when CanDelete is true. A missing ticket
    /// throws, but a ticket that may not be deleted is left as it is without an error.
    /// </summary>
    public async Task DeleteAsync(int ticketId, CancellationToken cancellationToken = default)
    {
      await Task.CompletedTask;
      BackgroundTransaction(Session, () =>
      {
        var apiTicket = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITicket>(ticketId.CreateApiIdentifier(IdentifiableObjectType.Ticket))
                        ?? throw DataNotFoundException.Ticket();
        if (apiTicket.CanDelete)
        {
          apiTicket.Delete();
        }
      }, cancellationToken);
    }

    /// <summary>
    /// Adds an approval stage when permitted, or throws a bad-request exception otherwise. The
    /// result is mapped from the same wrapper ticket, with its locations resolved whenever they are
    /// not null.
    /// </summary>
    public async Task<ITicket> AddApprovementStageAsync(int ticketId, CancellationToken cancellationToken = default)
    {
      await Task.CompletedTask;
      var apiTicket = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITicket>(ticketId.CreateApiIdentifier(IdentifiableObjectType.Ticket))
                      ?? throw DataNotFoundException.Ticket();
      if (apiTicket.CanAddApprovementStage)
      {
        BackgroundTransaction(Session, () =>
        {
          // нужно для обновления внутреннего состояния API
          var _ = apiTicket.BusinessProcessDisplayItems.Count;
          // Reading the display item count just before this call is kept in the order shown, in
          // the same transaction.
          apiTicket.AddApprovementStage();
        }, cancellationToken);
      }
      else
      {
        throw new BadRequestException(ErrorStrings.UpdateIsRestricted);
      }

      var res = apiTicket.ToTicket();
      if (apiTicket.ObjectLocation != null)
        res.TicketObject = Session.Objects.Locate(apiTicket.ObjectLocation).ToClassificationObject();
      if (apiTicket.StructureItemLocation != null)
        res.StructureItem = Session.Objects.Locate(apiTicket.StructureItemLocation).ToClassificationObject();
      return res;
    }

    /// <summary>
    /// Returns the display item at the given 1-based position in the ticket's business process, or
    /// throws a display-item not-found exception when the position is out of range.
    /// </summary>
    private Welletec.Polynom.Wrapper.FullMdm.Interfaces.IBusinessProcessDisplayItem FindBusinessProcessDisplayItem(Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITicket apiTicket, int approvementStageNumber)
    {
      var numberOfStage = 1;
      Welletec.Polynom.Wrapper.FullMdm.Interfaces.IBusinessProcessDisplayItem? apiBusinessProcessDisplayItem = default;
      foreach (var apiDisplayItem in apiTicket.BusinessProcessDisplayItems)
      {
        if (numberOfStage == approvementStageNumber)
        {
          apiBusinessProcessDisplayItem = apiDisplayItem;
          break;
        }
        numberOfStage++;
      }
      if (apiBusinessProcessDisplayItem == null)
        throw DataNotFoundException.BusinessProcessDisplayItem();
      return apiBusinessProcessDisplayItem;
    }

    /// <summary>
    /// Removes the approval stage at the 1-based position when the stage allows deletion. If it
    /// does not, the call returns quietly.
    /// </summary>
    public async Task RemoveApprovementStageAsync(int ticketId, int approvementStageNumber, CancellationToken cancellationToken = default)
    {
      await Task.CompletedTask;
      var apiTicket = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITicket>(ticketId.CreateApiIdentifier(IdentifiableObjectType.Ticket))
                      ?? throw DataNotFoundException.Ticket();
      var businessProcessDisplayItem = FindBusinessProcessDisplayItem(apiTicket, approvementStageNumber);
      if (businessProcessDisplayItem.CanDelete)
      {
        BackgroundTransaction(Session, () =>
        {
          businessProcessDisplayItem.Delete();
        }, cancellationToken);
      }
    }
    /// <summary>
    /// Sets the accountable user of a 1-based approval stage. The stage and user are both resolved
    /// first, so a missing one throws even when the change would not be allowed, and when it is not
    /// allowed the call returns quietly.
    /// </summary>
    public async Task SetApprovementStageUserAsync(int ticketId, int approvementStageNumber, int userId, CancellationToken cancellationToken = default)
    {
      await Task.CompletedTask;
      var apiTicket = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITicket>(ticketId.CreateApiIdentifier(IdentifiableObjectType.Ticket))
                      ?? throw DataNotFoundException.Ticket();
      var apiBusinessProcessDisplayItem = FindBusinessProcessDisplayItem(apiTicket, approvementStageNumber);
      var apiUser = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IUser>(userId.CreateApiIdentifier(IdentifiableObjectType.User))
                    ?? throw DataNotFoundException.User();
      if (apiBusinessProcessDisplayItem.CanSetCurrentAccountableUser)
      {
        BackgroundTransaction(Session, () =>
        {
          apiBusinessProcessDisplayItem.CurrentAccountableUser = apiUser;
        }, cancellationToken);
      }
    }

    /// <summary>
    /// Reports the ticket to an administrator with the note in a background transaction. No
    /// permission flag is checked here.
    /// </summary>
    public async Task ReportToAdministratorAsync(int ticketId, string? note, CancellationToken cancellationToken = default)
    {
      await Task.CompletedTask;
      var apiTicket = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITicket>(ticketId.CreateApiIdentifier(IdentifiableObjectType.Ticket))
                      ?? throw DataNotFoundException.Ticket();
      BackgroundTransaction(Session, () =>
      {
        apiTicket.ReportToAdministrator(note);
      }, cancellationToken);
    }

    /// <summary>
    /// Maps a message collection and its replies recursively. The systemEvents and usersComments
    /// flags filter only the top level, because nested calls pass true for both, so every reply
    /// under a kept message is included. A message type other than system event or comment throws.
    /// </summary>
    private List<ITicketMessage> GetMappedMessages(Welletec.Polynom.Wrapper.Common.Extensions.Model.IModelCollection<Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITicketMessage> messages, bool systemEvents = true, bool usersComments = true)
    {
      var newResult = new List<ITicketMessage>();
      foreach (var message in messages)
      {
        switch (message.MessageType)
        {
          case Api.TicketMessageType.SystemEvent:
            {
              if (systemEvents)
              {
                var ticketMessage = message.ToTicketMessage();
                // The replies are first mapped one level deep, then replaced by the recursive
                // mapping whenever the reply collection is not null.
                ticketMessage.Messages = message.Messages.Select(x => x.ToTicketMessage()).ToList();
                if (message.Messages != null)
                {
                  ticketMessage.Messages = GetMappedMessages(message.Messages, true, true);
                }
                newResult.Add(ticketMessage);
              }
            }
            break;
          case Api.TicketMessageType.Comment:
            {
              if (usersComments)
              {
                var ticketMessage = message.ToTicketMessage();
                ticketMessage.Messages = message.Messages.Select(x => x.ToTicketMessage()).ToList();
                if (message.Messages != null)
                {
                  ticketMessage.Messages = GetMappedMessages(message.Messages, true, true);
                }
                newResult.Add(ticketMessage);
              }
            }
            break;
          default:
            throw new InvalidObjectTypeException(ErrorStrings.IncorrectPropertyDefinitionType);
        }
      }
      return newResult.Count != 0 ? newResult : new List<ITicketMessage>();
    }


    /// <summary>
    /// Returns the ticket's message history with system events and user comments included as
    /// requested.
    /// </summary>
    public async Task<List<ITicketMessage>> GetTicketHistoryAsync(int ticketId, bool systemEvents, bool usersComments, CancellationToken cancellationToken = default)
    {
      await Task.CompletedTask;
      var apiTicket = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITicket>(ticketId.CreateApiIdentifier(IdentifiableObjectType.Ticket))
                      ?? throw DataNotFoundException.Ticket();
      return GetMappedMessages(apiTicket.Messages, systemEvents, usersComments);
    }

    /// <summary>
    /// Returns one page, counted from 1, of tickets whose content matches the search text. An empty
    /// text gives an empty list without touching the cache.
    /// </summary>
    public async Task<List<ITicketBaseInfo>> SearchAsync(string searchText, int pageNumber, int pageSize, CancellationToken cancellationToken = default)
    {
      await Task.CompletedTask;
      if (string.IsNullOrEmpty(searchText))
        return new List<ITicketBaseInfo>();
      // The search runs again only when the text changes, and paging through the same text reuses
      // the cached results. If the search returns null, the cached results are cleared under the
      // new text.
      if (!searchText.Equals(_searchText))
      {
        var newScope = Session.Objects.Search(searchText);
        _searchResults = null;

        if (newScope != null)
        {
          var ticketConcept = Session.Objects.GetKnownConcept(Api.KnownConceptKind.Ticket);
          // Hits are narrowed to the ticket concept before being turned into property-owner scope
          // items.
          var intersectScope = newScope.Intersect(ticketConcept);
          _searchResults = intersectScope.GetPropertyOwnerScopeItems<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyOwner>(false).ToList();
        }
        _searchText = searchText;
      }
      var result = new List<ITicketBaseInfo>();
      // A page that starts past the end gives an empty list. For example, with 25 hits and
      // pageSize 10, page 4 starts at 30 and is empty.
      if (_searchResults == null || ((pageNumber - 1) * pageSize) > _searchResults.Count)
        return result;
      // The count is the remainder from the page start, capped at pageSize. With 25 hits and
      // pageSize 10, page 3 starts at 20 and takes 5, while with exactly 20 hits it takes 0 and
      // returns an empty page.
      var resultCount = _searchResults.Count - (pageNumber - 1) * pageSize;
      if (resultCount > pageSize)
        resultCount = pageSize;
      foreach (var item in _searchResults.GetRange((pageNumber - 1) * pageSize, resultCount))
      {
        var apiTicketBaseInfo = item.PropertyOwner.ToTicketBaseInfo();
        result.Add(apiTicketBaseInfo);
      }
      return result;
    }

    /// <summary>
    /// Adds a comment either to a ticket or as a reply to an existing ticket message, chosen by the
    /// source TypeId. Each case checks CanComment and throws access-denied without it. The new
    /// message is returned with its replies mapped one level deep.
    /// </summary>
    public async Task<ITicketMessage> CreateCommentAsync(IIdentifiableObject source, string text, CancellationToken cancellationToken = default)
    {
      await Task.CompletedTask;
      Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITicketMessage result;
      switch (source.TypeId)
      {
        case IdentifiableObjectType.Ticket:
          {
            var apiTicket = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITicket>(source.ObjectId
                                                               .CreateApiIdentifier(IdentifiableObjectType.Ticket))
                            ?? throw DataNotFoundException.Ticket();
            if (apiTicket.CanComment)
            {
              result = Transaction(Session, () => apiTicket.CreateComment(text));
            }
            else
            {
              throw new AccessDeniedException(ErrorStrings.LowRights);
            }
            break;
          }
        case IdentifiableObjectType.TicketMessage:
          {
            var apiTicketMessage = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITicketMessage>(source.ObjectId
                                                                              .CreateApiIdentifier(IdentifiableObjectType
                                                                                .TicketMessage))
                                   ?? throw DataNotFoundException.Ticket();
            if (apiTicketMessage.CanComment)
            {
              result = Transaction(Session, () => apiTicketMessage.CreateComment(text));
            }
            else
            {
              throw new AccessDeniedException(ErrorStrings.LowRights);
            }
            break;
          }
        default:
          // Any other source type throws an invalid-object-type exception.
          throw new InvalidObjectTypeException(ErrorStrings.InvalidTypeNotFound);
      }

      var resultTicketMessage = result.ToTicketMessage();
      resultTicketMessage.Messages = result.Messages.Select(x => x.ToTicketMessage()).ToList();
      return resultTicketMessage;
    }

    /// <summary>
    /// Changes the body of a ticket message when CanEdit allows it, or throws access-denied. The
    /// message is fetched again after the transaction so the returned model shows the stored state,
    /// with replies mapped one level deep.
    /// </summary>
    public async Task<ITicketMessage> EditCommentAsync(IIdentifiableObject ticketMessageIdentifier, string text, CancellationToken cancellationToken = default)
    {
      await Task.CompletedTask;
      var apiTicketMessage = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITicketMessage>(ticketMessageIdentifier.ObjectId
                                                                       .CreateApiIdentifier(IdentifiableObjectType
                                                                         .TicketMessage))
                             ?? throw DataNotFoundException.TicketMessage();
      if (!apiTicketMessage.CanEdit)
      {
        throw new AccessDeniedException(ErrorStrings.LowRights);
      }
      Transaction(Session, () => apiTicketMessage.Body = text);
      var resultApiTicketMessage = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITicketMessage>(ticketMessageIdentifier.ObjectId
                                                                             .CreateApiIdentifier(IdentifiableObjectType
                                                                               .TicketMessage));
      var result = resultApiTicketMessage.ToTicketMessage();
      result.Messages = resultApiTicketMessage.Messages.Select(x => x.ToTicketMessage()).ToList();
      return result;
    }

    /// <summary>
    /// Deletes a ticket message in a background transaction after checking that it exists. No edit
    /// or delete permission is checked here.
    /// </summary>
    public async Task RemoveCommentAsync(int ticketMessageId, CancellationToken cancellationToken = default)
    {
      await Task.CompletedTask;
      var apiTicketMessage = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITicketMessage>(ticketMessageId.CreateApiIdentifier(IdentifiableObjectType.TicketMessage))
                             ?? throw DataNotFoundException.TicketMessage();
      BackgroundTransaction(Session, () => apiTicketMessage.Delete(), cancellationToken);
    }
  }
}

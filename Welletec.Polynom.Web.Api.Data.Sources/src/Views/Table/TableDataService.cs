/*
 * Serves table views of a structure group and edits the column settings behind them, working
 * through the session's object store. GetTableAsync builds a table for a group, applies the
 * requested filters and sorts, and keeps that table together with its group, filters and sorts in
 * instance fields. Later page requests for the same group reuse it, and GetFilterValues and
 * GetColumnsInfoAsync read it too, so those calls depend on GetTableAsync having run first on this
 * instance. The remaining methods change either the current user's table settings or the shared
 * ones inside session transactions, and some of them return the shared settings afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.TableView;
using Welletec.Polynom.Web.Api.Data.Sources.Data;
using Welletec.Polynom.Web.Api.Data.Sources.Extensions;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Welletec.Polynom.Web.Localization.Resources;
using Microsoft.Extensions.Logging;
using ITable = Welletec.Polynom.Web.Api.Client.Interfaces.ITable;
using IConceptPropertySource = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IConceptPropertySource;
using IContract = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IContract;
using IHierarchicalTableSettings = Welletec.Polynom.Web.Api.Client.Interfaces.IHierarchicalTableSettings;
using IStructureItemWithTableSettings = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IStructureItemWithTableSettings;
using IPropertyQualifier = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyQualifier;
using IPropertyDefinition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyDefinition;
using ITableColumnDefinition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITableColumnDefinition;
using IMeasureUnit = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IMeasureUnit;

namespace Welletec.Polynom.Web.Api.Data.Sources.Views.Table;

/// <summary>
/// Represents a service for manipulating with tables
/// </summary>
public class TableDataService: DataService<ITable>, ITableDataService
{
    /// <summary>
    /// Used after a page is mapped to fetch each image cell's file by value and body.
    /// </summary>
    private readonly IFileManagerService _fileManagerService;

    /// <summary>
    /// Represents a logger of the current service
    /// </summary>
    public ILogger<TableDataService> Logger { get; }

    #region Cached Told Properties

    /// <summary>
    /// Table built by the last GetTableAsync call that rebuilt it. Later pages, filter values and
    /// column info read from it.
    /// </summary>
    private Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITable? _apiTable;
    /// <summary>
    /// Structure item that _apiTable was built for. A request for a different item forces a
    /// rebuild.
    /// </summary>
    private IIdentifiableObject? _group;
    /// <summary>
    /// Filters last applied to _apiTable. NeedFilter compares a request against this list.
    /// </summary>
    private List<IColumnFilterData> _filters = new();
    /// <summary>
    /// Sorts last applied to _apiTable. NeedSorting compares a request against this list.
    /// </summary>
    private List<IColumnOrderData> _sorts = new();

    #endregion

    /// <summary>
    /// Create instance of <see cref="TableDataService"/> type
    /// </summary>
    /// <param name="logger">Logger</param>
    /// <param name="session">Api session</param>
    public TableDataService(ILogger<TableDataService> logger, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ISession session, IFileManagerService fileManagerService)
        : base(session)
    {
        // Stored before the file manager so both are set once construction finishes.
        Logger = logger;
        _fileManagerService = fileManagerService;
    }

    /// <summary>
    /// Drops every cached field, so the next GetTableAsync rebuilds its table and starts with no
    /// filters or sorts.
    /// </summary>
    private void Reset()
    {
        _group = null;
        _apiTable = null;
        _filters = new();
        _sorts = new();
    }

    /// <summary>
    /// Asks the group for a new table and blocks until its task has a result. The awaited completed
    /// task adds no real asynchrony, so callers run this synchronously.
    /// </summary>
    private async Task<Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITable> CreateTableAsync(IBaseGroup apiGroup, CancellationToken cancellationToken)
    {
        await Task.CompletedTask;
        var task = apiGroup.CreateTableAsync();

        task.Start();
        task.Wait();

        return task.Result;
    }

    /// <summary>
    /// Returns true when the requested filters differ from those cached. If any requested filter
    /// has no cached match on both qualifier and value, the result is true; otherwise the counts
    /// decide. For example, cached [A=1] against request [A=1, B=2] returns true at B. An empty
    /// request against an empty cache returns false.
    /// </summary>
    private bool NeedFilter(List<IColumnFilterData> filters)
    {
        foreach (var filter in filters)
        {
            var requiredRow = _filters.FirstOrDefault(x => x.PropertyQualifier.Equals(filter.PropertyQualifier) && IdentifiableObject.Equals(x.Value, filter.Value));

            if (requiredRow == null)
                return true;
        }

        // Every requested filter has a cached match, so differing counts mean the cache holds
        // extra filters that must be dropped.
        return !(filters.Count == _filters.Count);
    }
        
    /// <summary>
    /// Clears every column filter on the table, then sets one filter for each requested column that
    /// exists, and finally stores the request as the new cached list.
    /// </summary>
    private void ApplyFilters(Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITable apiTable, List<IColumnFilterData> filters)
    {
        apiTable.ResetFilters();
        foreach (var filter in filters)
        {
            // A requested qualifier with no matching column is skipped without an error, but it
            // still lands in _filters.
            var apiTableColumn = apiTable.Columns.FirstOrDefault(x => IdentifierEquals(x.PropertyQualifier, filter.PropertyQualifier));
            if (apiTableColumn != null)
            {
                // A missing value or ObjectId 0 means "no filter" for this column.
                if (filter.Value == null || filter.Value.ObjectId == 0)
                {
                    apiTableColumn.FilterValue = null;
                    continue;
                }

                // The filter value must be one of the column's own unique cell values, so the
                // matching cell's value object is assigned. If nothing matches, the column stays
                // unfiltered; if several match, the last one wins.
                foreach (var cell in apiTableColumn.UniqueCellValues)
                {
                    if (cell.PropertyValue != null 
                        && IdentifierEquals(cell.PropertyValue, filter.Value))
                    {
                        apiTableColumn.FilterValue = cell.PropertyValue;
                    }
                }
            }
        }
        // The column filter values only take effect on the table when this runs.
        apiTable.ApplyFilters();

        _filters = filters;
    }

    /// <summary>
    /// Works like NeedFilter, but matches on qualifier and order type. For example, cached [A Asc]
    /// against request [A Desc] returns true.
    /// </summary>
    private bool NeedSorting(List<IColumnOrderData> data)
    {
        foreach (var sort in data)
        {
            var requiredRow = _sorts.FirstOrDefault(x => x.PropertyQualifier.Equals(sort.PropertyQualifier)
                && x.OrderType == sort.OrderType);

            if (requiredRow == null)
                return true;
        }

        return !(data.Count == _sorts.Count);
    }

    /// <summary>
    /// First sets every column to no ordering, so columns left out of the request lose any earlier
    /// sort.
    /// </summary>
    private void ApplySorting(Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITable apiTable, List<IColumnOrderData> datas)
    {
        foreach (var tableColumn in apiTable.Columns)
            tableColumn.OrderType = Welletec.Polynom.Wrapper.FullMdm.Enums.OrderType.None;

        foreach (var data in datas)
        {
            // Requested qualifiers with no matching column are skipped.
            var apiTableColumn = apiTable.Columns.FirstOrDefault(x => IdentifierEquals(x.PropertyQualifier, data.PropertyQualifier));
            if (apiTableColumn != null)
            {
                // Maps the client order type onto the wrapper enum. Any value other than Asc or
                // Desc becomes None.
                apiTableColumn.OrderType = data.OrderType switch
                {
                    Welletec.Polynom.Web.Api.Client.Enums.OrderType.Asc => Welletec.Polynom.Wrapper.FullMdm.Enums.OrderType.Asc,
                    Welletec.Polynom.Web.Api.Client.Enums.OrderType.Desc => Welletec.Polynom.Wrapper.FullMdm.Enums.OrderType.Desc,
                    _ => Welletec.Polynom.Wrapper.FullMdm.Enums.OrderType.None
                };
            }
        }
        // The column order types only take effect on the table when this runs.
        apiTable.ApplySorting();

        // Caches the list the caller passed in, without copying it.
        _sorts = datas;
    }

        /// <inheritdoc />
        public async Task<ITable> GetTableAsync(IGetTableRequest request, CancellationToken cancellationToken = default)
        {
            // Completes at once; the rest of the method runs synchronously until the image
            // downloads.
            await Task.CompletedTask;

            // Rebuilds when nothing is cached, when the group changes, or for page 0 or 1.
            // Requests for other pages of the same group reuse the cached table with the filters
            // and sorts it already has. Their own Filters and Sorting are not checked.
            if (_group == null || _apiTable == null || !_group.Equals(request.StructureItem)
                               || request.PageNumber == 0 || request.PageNumber == 1)
            {
                _group = request.StructureItem;
                // The group is looked up by its API identifier; a missing or non-group object ends
                // the request with a not-found error.
                var apiGroup = Session.Objects.Get<IBaseGroup>(_group.ToApiIdentifier());
                if (apiGroup == null)
                {
                    throw DataNotFoundException.BaseGroup();
                }

                _apiTable = await CreateTableAsync(apiGroup, cancellationToken);
                _filters = new();
                _sorts = new();
                // The table has just been recreated, so the cached filters and sorts are cleared
                // before the check and any requested ones are applied to the new table.
                if (NeedFilter(request.Filters))
                {
                    ApplyFilters(_apiTable, request.Filters);
                }
                
                if (NeedSorting(request.Sorting))
                {
                    ApplySorting(_apiTable, request.Sorting);
                }
            }

            // Maps one page of rows using the current user's option that limits the view to
            // applicable items.
            var resultTable = TableMapper.ToTable(_apiTable, request.PageNumber, request.PageSize, Session.SecurityManager.CurrentUser.Options.ViewApplicableOnly);
            // A null Values yields an empty list, so no downloads happen.
            foreach (var imagePropertyValue in resultTable.Values?.ImageProperties.Value ?? new())
            {
                if (imagePropertyValue.Value != null 
                    && imagePropertyValue.Body != null)
                {
                    // Only entries with both a value and a body are fetched. The result is
                    // discarded, so only the side effect of the call matters here.
                    await _fileManagerService.GetDownloadExistFileNameAsync(imagePropertyValue.Value, imagePropertyValue.Body, cancellationToken);  
                }
            }
            return resultTable;
        }

    /// <inheritdoc />
    public async Task<IPropertyValueContainer> GetFilterValues(IGetFilterValuesRequest request,
        CancellationToken cancellationToken = default)
    {
        // Values come from the cached table only. Before any GetTableAsync call, the result is an
        // empty container.
        await Task.CompletedTask;
        var container = new PropertyValueContainer();
        if (_apiTable == null) return container;

        // The column is matched by the qualifier's ObjectId alone, not by the full identifier used
        // elsewhere.
        var apiTableColumn = _apiTable.Columns.FirstOrDefault(x => x.PropertyQualifier.ObjectId == request.PropertyQualifier.ObjectId);
        if (apiTableColumn == null)
        {
            throw DataNotFoundException.TableColumn();
        }

        // Each distinct cell value becomes one entry. An empty cell is recorded as a null value of
        // the column definition's type, so the client can offer an empty filter option.
        foreach (var cell in apiTableColumn.UniqueCellValues)
        {
            if (cell.PropertyValue == null)
                container.Values.AddNullValue(cell.PropertyDefinition.Type, cell.PropertyDefinition.ToIdentifiableObject());
            else
                cell.PropertyValue.ToPropertyValueRef(container);
        }
            
        return container;
    }
        
    /// <inheritdoc />
    public async Task<IGetColumnsInfoResponse> GetColumnsInfoAsync(IGetColumnsInfoRequest request, CancellationToken cancellationToken = default)
    {
        // A group that can't be resolved raises NotFoundException rather than the
        // DataNotFoundException used by GetTableAsync.
        if (!TryGetApiObject<IBaseGroup>(request.Group, out var apiGroup))
        {
            throw new NotFoundException();
        }

        // The cached table is reused only if it was built for request.Group.
        var apiTable = _apiTable != null && _group != null && _group.Equals(request.Group)
            ? _apiTable
            : await CreateTableAsync(apiGroup, cancellationToken);
        // Current columns keyed by qualifier identifier. ToDictionary throws if two columns share
        // an identifier.
        var propsFromTable = apiTable.Columns.GetRange(0, int.MaxValue).ToDictionary(i => i.PropertyQualifier.Identifier, i => i);
        // Contracts keyed by ObjectId, so each contract appears once in the response.
        var contracts = new Dictionary<int, ITableContract>();

        // Default columns are listed first. Those also present as current columns are marked
        // selected and removed from propsFromTable. Qualifiers that are not concept property
        // sources are skipped.
        foreach (var i in apiTable.DefaultColumnsPropertyQualifiers.GetRange(0, int.MaxValue))
        {
            if (i is IConceptPropertySource property)
            {
                var tableContractProperty = ToTableContractProperty(contracts, property);
                if (propsFromTable.Remove(i.Identifier))
                {
                    tableContractProperty.IsSelected = true;
                }
            }
        }

        // Whatever is left is a current column that is not a default, so each one is added as
        // selected. For example, defaults [A, B] with current columns [B, C] give A unselected, B
        // selected and C selected.
        foreach (var i in propsFromTable.Values.Select(tableColumn => tableColumn.PropertyQualifier))
        {
            if (i is IConceptPropertySource property)
            {
                ToTableContractProperty(contracts, property).IsSelected = true;
            }
        }

        return new GetColumnsInfoResponse
        {
            Contracts = contracts.Values.ToList()
        };
    }
    
    /// <summary>
    /// Returns the contract cached under the API contract's ObjectId, creating and caching it on
    /// first sight. Either argument being null throws ArgumentNullException, with the parameter
    /// name reported as apiContract in both cases.
    /// </summary>
    internal static ITableContract ToTableContract(Dictionary<int, ITableContract> tableContracts, IContract apiContract)
    {
        if (tableContracts is null || apiContract is null)
            throw new ArgumentNullException(nameof(apiContract));

        if (!tableContracts.TryGetValue(apiContract.ObjectId, out var tableContract))
        {
            tableContract = apiContract.ToTableContract();
            tableContracts.Add(apiContract.ObjectId, tableContract);
        }

        return tableContract;
    }

    /// <summary>
    /// Finds or creates the property's contract and appends a new property entry to it. Calling
    /// this twice for the same property adds it twice.
    /// </summary>
    internal static ITableContractProperty ToTableContractProperty(Dictionary<int, ITableContract> contracts,
        IConceptPropertySource apiProperty)
    {
        var contract = ToTableContract(contracts, apiProperty.Concept);
        var tableContractProperty = apiProperty.ToTableContractProperty();
        contract.Properties.Add(tableContractProperty);

        return tableContractProperty;
    }

    /// <inheritdoc />
    public async Task UpdateColumnsForUserAsync(IUpdateColumnsForUserRequest request, CancellationToken cancellationToken = default)
    {
        // The work runs in a background transaction. An unresolved structure item returns without
        // an error.
        await Task.CompletedTask;
        BackgroundTransaction(Session, () =>
        {
            if (!TryGetApiObject<IStructureItemWithTableSettings>(request.StructureItem, out var apiGroupWithTableSettings))
            {
                return;
            }

            // Creates the current user's own settings on first change. The second null check stops
            // processing if creation produced none.
            if (apiGroupWithTableSettings.TableSettingsForCurrentUser is null)
            {
                apiGroupWithTableSettings.CreateTableSettingsForUser(Session.SecurityManager.CurrentUser);
            }

            if (apiGroupWithTableSettings.TableSettingsForCurrentUser is null)
            {
                return;
            }

            // Snapshot of the user's current column definitions keyed by qualifier identifier.
            // Entries still left here at the end are the columns to delete.
            var apiDefColumns = apiGroupWithTableSettings.TableSettingsForCurrentUser.TableColumnDefinitions.GetRange(0, int.MaxValue).ToDictionary(i => i.PropertyQualifier.Identifier, i => i);
            // Marks the user's settings as overriding the shared ones before any column changes
            // are made.
            apiGroupWithTableSettings.TableSettingsAreOverriddenForCurrentUser = true;

            foreach (var id in request.TableColumnDefinitions.Select(i => i.ToApiIdentifier()))
            {
                // A column that already exists is removed from the snapshot and kept as is. Only
                // new identifiers are resolved and created.
                if (!apiDefColumns.Remove(id))
                {
                    // Resolves the identifier by its object type to a concrete qualifier. An
                    // unknown type or a missing object throws NotFoundException, which aborts the
                    // remaining changes.
                    var property = (IPropertyQualifier?)(id.ObjectType switch
                    {
                        Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType.ConceptPropertySource => Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IConceptPropertySource>(id),
                        Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType.PropertyDefinition => Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyDefinition>(id),
                        Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType.BinaryPropertyDefinition => Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IBinaryPropertyDefinition>(id),
                        Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType.BooleanPropertyDefinition => Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IBooleanPropertyDefinition>(id),
                        Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType.ColorPropertyDefinition => Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IColorPropertyDefinition>(id),
                        Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType.DateTimePropertyDefinition => Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDateTimePropertyDefinition>(id),
                        Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType.DoublePropertyDefinition => Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDoublePropertyDefinition>(id),
                        Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType.EnumBoolPropertyDefinition => Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumBoolPropertyDefinition>(id),
                        Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType.EnumDoublePropertyDefinition => Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumDoublePropertyDefinition>(id),
                        Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType.EnumIntPropertyDefinition => Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumIntPropertyDefinition>(id),
                        Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType.EnumPropertyDefinition => Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumPropertyDefinition>(id),
                        Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType.EnumStringPropertyDefinition => Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumStringPropertyDefinition>(id),
                        Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType.EnumWithDescriptionPropertyDefinition => Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumWithDescriptionPropertyDefinition>(id),
                        Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType.GuidPropertyDefinition => Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IGuidPropertyDefinition>(id),
                        Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType.ImagePropertyDefinition => Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IImagePropertyDefinition>(id),
                        Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType.IntegerPropertyDefinition => Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IIntegerPropertyDefinition>(id),
                        Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType.OpticPropertyDefinition => Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IOpticPropertyDefinition>(id),
                        Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType.RowPropertyDefinition => Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IRowPropertyDefinition>(id),
                        Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType.RtfPropertyDefinition => Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IRtfPropertyDefinition>(id),
                        Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType.SetPropertyDefinition => Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.ISetPropertyDefinition>(id),
                        Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType.SimpleRowPropertyDefinition => Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.ISimpleRowPropertyDefinition>(id),
                        Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType.StringPropertyDefinition => Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IStringPropertyDefinition>(id),
                        Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType.TablePropertyDefinition => Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITablePropertyDefinition>(id),
                        _ => default,
                    }) ?? throw new NotFoundException();
                    apiGroupWithTableSettings.TableSettingsForCurrentUser.CreateTableColumnDefinition(property);
                }
            }

            // Deletes the columns that the request omitted. For example, existing [A, B] with
            // request [B, C] creates C, keeps B and deletes A.
            foreach (var apiDefColumn in apiDefColumns.Values)
            {
                apiGroupWithTableSettings.TableSettingsForCurrentUser.DeleteTableColumnDefinition(apiDefColumn.PropertyQualifier);
            }
        }, cancellationToken);
    }

    /// <inheritdoc />
    public async Task UpdatePositionOfColumnsForUserAsync(IUpdatePositionOfColumnsRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        BackgroundTransaction(Session, () =>
        {
            // An unresolved structure item returns without an error, and missing user settings are
            // created as in UpdateColumnsForUserAsync.
            if (!TryGetApiObject<IStructureItemWithTableSettings>(request.StructureItem, out var apiGroupWithTableSettings))
            {
                return;
            }

            if (apiGroupWithTableSettings.TableSettingsForCurrentUser is null)
            {
                apiGroupWithTableSettings.CreateTableSettingsForUser(Session.SecurityManager.CurrentUser);
            }

            if (apiGroupWithTableSettings.TableSettingsForCurrentUser is null)
            {
                return;
            }

            // Positions only apply once the user's settings override the shared ones.
            apiGroupWithTableSettings.TableSettingsAreOverriddenForCurrentUser = true;
            // The position counter follows request order, starting at 0.
            var i = 0;
            foreach (var id in request.TableColumnDefinitions
                         .Select(i => i.ToApiIdentifier()))
            {
                // The identifier is tried as a concept property source first and then as a
                // property definition.
                if (Session.Objects.Get<IConceptPropertySource>(id) is not IPropertyQualifier property)
                {
                    property = Session.Objects.Get<IPropertyDefinition>(id);
                }
                // The user's own settings were created above when missing.
                apiGroupWithTableSettings.TableSettingsForCurrentUser!.SetColumnPosition(property, i++);
            }
        }, cancellationToken);
    }

    /// <inheritdoc />
    public async Task ResetUserSettingsAsync(Welletec.Polynom.Web.Api.Client.Interfaces.IResetSettingsForUserRequest request, CancellationToken cancellationToken = default)
    {
        // Runs in a background transaction. An unresolved item or missing user settings changes
        // nothing.
        await Task.CompletedTask;
        BackgroundTransaction(Session, () =>
        {
            if (TryGetApiObject<IStructureItemWithTableSettings>(request.StructureItem, out var apiGroupWithTableSettings))
            {
                if (apiGroupWithTableSettings.TableSettingsForCurrentUser != null)
                {
                    // Only the override flag is cleared; the user's column definitions are kept.
                    apiGroupWithTableSettings.TableSettingsAreOverriddenForCurrentUser = false;
                }
                
            }
        }, cancellationToken);
    }

    /// <inheritdoc />
    public async Task<IHierarchicalTableSettings> GetSettingsAsync(IGetTableSettingsRequest request, CancellationToken cancellationToken = default)
    {
        // Reads the shared settings, not the user's. A missing item throws.
        await Task.CompletedTask;
        var apiGroupWithTableSettings = Session.Objects.Get<IStructureItemWithTableSettings>(request.StructureItem.ToApiIdentifier())
                                        ?? throw DataNotFoundException.StructureItemWithTableSettings();

        // The shared settings object is converted into the hierarchical settings model returned to
        // the client.
        return apiGroupWithTableSettings.TableSettings.ToHierarchicalTableSettings();
    }

    /// <inheritdoc />
    public async Task<IHierarchicalTableSettings> CreateTableColumnDefinitionAsync(ICreateTableColumnDefinitionRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        
        // Uses Transaction rather than BackgroundTransaction, and the settings are then read back
        // for the response.
        Transaction(Session, () =>
        {
            if (!TryGetApiObject<IStructureItemWithTableSettings>(request.StructureItem, out var apiGroupWithTableSettings))
            {
                throw DataNotFoundException.StructureItemWithTableSettings();
            }

            if (!TryGetApiObject<IPropertyQualifier>(request.TableColumnDefinition, out var propertyQualifier))
            {
                throw DataNotFoundException.PropertyQualifier();
            }

            // Adds the column to the shared settings, not to the user's own.
            apiGroupWithTableSettings.TableSettings.CreateTableColumnDefinition(propertyQualifier);
        });

        return await GetSettingsAsync(new Welletec.Polynom.Web.Api.Client.Models.GetTableSettingsRequest { StructureItem = request.StructureItem }, cancellationToken);
    }

    /// <inheritdoc />
    public async Task DeleteTableColumnDefinitionAsync(IDeleteTableColumnDefinitionRequest request, CancellationToken cancellationToken = default)
    {
        // Runs in a background transaction against the shared settings.
        await Task.CompletedTask;
        BackgroundTransaction(Session, () =>
        {
            if (!TryGetApiObject<IStructureItemWithTableSettings>(request.StructureItem, out var apiGroupWithTableSettings))
            {
                throw DataNotFoundException.StructureItemWithTableSettings();
            }

            // Matches the definition by ObjectId. SingleOrDefault throws if more than one
            // definition matches.
            var apiTableColumnDefinition = apiGroupWithTableSettings.TableSettings.TableColumnDefinitions.SingleOrDefault(x => x.ObjectId == request.TableColumnDefinition.ObjectId)
                                           ?? throw DataNotFoundException.TableColumnDefinition();

            apiGroupWithTableSettings.TableSettings.DeleteTableColumnDefinition(apiTableColumnDefinition);
        }, cancellationToken);
    }

    /// <inheritdoc />
    public async Task SetTableSettingsInheritanceAsync(ISetInheritanceSettings request, CancellationToken cancellationToken = default)
    {
        // Runs in a background transaction. A missing item throws.
        await Task.CompletedTask;
        BackgroundTransaction(Session, () =>
        {
            var apiGroupWithTableSettings = Session.Objects.Get<IStructureItemWithTableSettings>(request.StructureItem.ToApiIdentifier())
                                            ?? throw DataNotFoundException.StructureItemWithTableSettings();

            // Only the shared settings' Inherit flag changes.
            apiGroupWithTableSettings.TableSettings.Inherit = request.Inherit;
        }, cancellationToken);
    }

    /// <inheritdoc />
    public async Task<IHierarchicalTableSettings> SetOverrideTableSettingsAsync(ISetOverrideSettingRequest request, CancellationToken cancellationToken = default)
    {
        // Runs in a background transaction. An unresolved item throws.
        await Task.CompletedTask;
        BackgroundTransaction(Session, () =>
        {
            if (!TryGetApiObject<IStructureItemWithTableSettings>(request.StructureItem, out var apiGroupWithTableSettings))
            {
                throw DataNotFoundException.StructureItemWithTableSettings();
            }

            // Sets the shared settings' override flag to the requested value.
            apiGroupWithTableSettings.TableSettings.IsOverridden = request.IsOverridden;
        }, cancellationToken);

        // These shared settings are read after the transaction completes, so the result shows
        // the change.
        return await GetSettingsAsync(new Welletec.Polynom.Web.Api.Client.Models.GetTableSettingsRequest { StructureItem = request.StructureItem }, cancellationToken);
    }

    /// <inheritdoc />
    public async Task UpdatePositionOfColumnsAsync(IUpdatePositionOfColumnsRequest request, CancellationToken cancellationToken = default)
    {
        // Runs in a background transaction against the shared settings.
        await Task.CompletedTask;
        BackgroundTransaction(Session, () =>
        {
            if (!TryGetApiObject<IStructureItemWithTableSettings>(request.StructureItem, out var apiGroupWithTableSettings))
            {
                throw DataNotFoundException.StructureItemWithTableSettings();
            }

            // Each existing definition takes its index in the request list as its position. For
            // example, request [C, A, B] gives A 1, B 2 and C 0. Request entries with no matching
            // definition are ignored.
            foreach (var apiTableColumnDefinition in apiGroupWithTableSettings.TableSettings.TableColumnDefinitions)
            {
                var index = request.TableColumnDefinitions.FindIndex(x => IdentifierEquals(apiTableColumnDefinition, x));
                // Every existing definition must appear in the request; one left out throws and
                // stops the loop.
                if (index == -1)
                    throw new InvalidObjectTypeException(ErrorStrings.TableColumnDefinitionList);
                apiGroupWithTableSettings.TableSettings.SetColumnPosition(apiTableColumnDefinition, index);
            }
        }, cancellationToken);
    }
        
    /// <inheritdoc />
    public async Task UpdateMeasureUnitOfColumnAsync(IUpdateMeasureUnitOfColumnRequest request, CancellationToken cancellationToken = default)
    {
        // Runs in a background transaction.
        await Task.CompletedTask;
        BackgroundTransaction(Session, () =>
        {
            // Both the column definition and the measure unit must resolve, otherwise a not-found
            // error is thrown.
            if (!TryGetApiObject<ITableColumnDefinition>(request.TableColumnDefinition, out var apiTableColumnDefinition))
            {
                throw DataNotFoundException.TableColumnDefinition();
            }

            var apiMeasureUnit = Session.Objects.Get<IMeasureUnit>(request.MeasureUnit.ToApiIdentifier())
                                 ?? throw DataNotFoundException.MeasureUnit();

            // The unit is assigned directly to the column definition.
            apiTableColumnDefinition.MeasureUnit = apiMeasureUnit;
        }, cancellationToken);
    }
}

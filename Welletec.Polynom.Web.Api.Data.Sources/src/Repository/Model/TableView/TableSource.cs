/*
 * Serves table views and per-structure-item table settings through the session's object API.
 * GetTableAsync builds a live table for a group, applies the requested filters and sorting, and
 * keeps the table, the group and the applied filter and sort lists in instance fields.
 * GetFilterValues reads only that kept table, and GetColumnsInfoAsync reuses it when the group
 * matches, so both depend on an earlier GetTableAsync call on the same instance. The settings
 * methods run inside TransactionAsync and change either the current user's column settings or the
 * structure item's shared settings, and some re-read the result through GetSettingsAsync. The two
 * static helpers group concept properties under their contract, keyed by contract ObjectId, for
 * the column-info response.
 */
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.PropertyOwners.Container;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.TableView;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Table;
using Welletec.Polynom.Web.Api.Data.Interfaces.Responses.Table;
using Welletec.Polynom.Web.Api.Data.Models.Base;
using Welletec.Polynom.Web.Api.Data.Models.PropertyOwners.Container;
using Welletec.Polynom.Web.Api.Data.Models.TableView;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.TableView;
using Welletec.Polynom.Web.Api.Data.Requests.Table;
using Welletec.Polynom.Web.Api.Data.Responses.Table;
using Welletec.Polynom.Web.Api.Data.Sources.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Welletec.Polynom.Web.Localization.Resources;
using Microsoft.Extensions.Logging;
using ITable = Welletec.Polynom.Api.ITable;
using OrderType = Welletec.Polynom.Api.OrderType;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.TableView
{
    /// <summary>
    /// The private fields hold the result of the most recent GetTableAsync call, so an instance
    /// carries one current table at a time and each GetTableAsync replaces it.
    /// </summary>
    public class TableSource : Repository<Interfaces.Models.TableView.ITable>, ITableSource
    {
        public ILogger<TableSource> Logger { get; }
        /// <summary>
        /// Null until GetTableAsync has built a table, and left null when the requested group could
        /// not be resolved.
        /// </summary>
        private ITable _table;
        /// <summary>
        /// Set from the request even when the group cannot be resolved; GetColumnsInfoAsync
        /// compares it with its own request's group.
        /// </summary>
        private IIdentifiableObject _group;
        /// <summary>
        /// The filter and sort lists last applied to _table, which NeedFilter and NeedSorting
        /// compare against.
        /// </summary>
        private List<IColumnFilterData> _filters = new();
        private List<IColumnOrderData> _sorts = new();
        public TableSource(ILogger<TableSource> logger, ISession session)
            : base(session)
        {
            Logger = logger;
        }
        /// <summary>
        /// New list instances are assigned instead of calling Clear, because ApplyFilters and
        /// ApplySorting store the caller's request lists by reference and Clear would empty those.
        /// </summary>
        private void Reset()
        {
            _group = null;
            _table = null;
            _filters = new List<IColumnFilterData>();
            _sorts = new List<IColumnOrderData>();
        }
        /// <summary>
        /// Starts the API's asynchronous operation and blocks on Wait inside the delegate given to
        /// Run, returning the finished table.
        /// </summary>
        private async Task<ITable> CreateTableAsync(IBaseGroup apiGroup, CancellationToken cancellationToken)
        {
            return await Run(() =>
            {
                IAsyncOperation<ITable> operation =
                    apiGroup.CreateTableAsync();
                operation.Start();
                operation.Wait();
                return operation.Result;
            }, cancellationToken);
        }
        /// <summary>
        /// Returns true when any requested filter has no entry in _filters with an equal qualifier
        /// and value, or when the counts differ, so order is ignored: [B=2, A=1] against [A=1, B=2]
        /// gives false. GetTableAsync calls Reset first, so there _filters is empty and this is
        /// true exactly when the request has at least one filter.
        /// </summary>
        private bool NeedFilter(List<IColumnFilterData> filters)
        {
            foreach (var filter in filters)
            {
                if (_filters.FirstOrDefault(x =>
                        x.PropertyQualifier.Equals(filter.PropertyQualifier) &&
                        IdentifiableObject.Equals(x.Value, filter.Value)) == null)
                {
                    return true;
                }
            }
            // Every requested filter was found, but the request may still be a subset; for
            // example, [A=1] against [A=1, B=2] gives 1 != 2, so true.
            return filters.Count != _filters.Count;
        }
        private void ApplyFilters(ITable table, List<IColumnFilterData> filters)
        {
            // Clears earlier filters first, so columns that are absent from the new list end up
            // unfiltered.
            table.ResetFilters();
            foreach (var filter in filters)
            {
                var column = table.Columns
                    .FirstOrDefault(x => IdentifierEquals(x.PropertyQualifier, filter.PropertyQualifier));
                if (column is null)
                {
                    continue;
                }
                // A null value explicitly clears that column's filter.
                if (filter.Value is null)
                {
                    column.FilterValue = null;
                    continue;
                }
                // The requested value must match one of the column's unique cell values, and the
                // API's own value object is assigned. If none match, the column stays unfiltered
                // after ResetFilters; if several match, the last one wins.
                foreach (var cellValue in column.UniqueCellValues)
                {
                    if (cellValue.PropertyValue is not null &&
                        IdentifierEquals(cellValue.PropertyValue, filter.Value))
                    {
                        column.FilterValue = cellValue.PropertyValue;
                    }
                }
            }
            table.ApplyFilters();
            // Stores the caller's list itself, not a copy.
            _filters = filters;
        }
        /// <summary>
        /// Same test as NeedFilter, with OrderType in place of the value: any unmatched qualifier
        /// and order pair, or a count difference, means sorting must be reapplied.
        /// </summary>
        private bool NeedSorting(List<IColumnOrderData> data)
        {
            foreach (var sort in data)
            {
                if (_sorts.FirstOrDefault(x =>
                        x.PropertyQualifier.Equals(sort.PropertyQualifier) &&
                        x.OrderType == sort.OrderType) == null)
                {
                    return true;
                }
            }
            return data.Count != _sorts.Count;
        }
        private void ApplySorting(ITable table, List<IColumnOrderData> datas)
        {
            // Every column's order is cleared first, so only the columns named in datas stay
            // sorted.
            foreach (var column in table.Columns)
            {
                column.OrderType = OrderType.None;
            }
            foreach (var data in datas)
            {
                var column = table.Columns
                    .FirstOrDefault(x => IdentifierEquals(x.PropertyQualifier, data.PropertyQualifier));
                // Unknown qualifiers are skipped, but the full list is still stored in _sorts.
                if (column is null)
                {
                    continue;
                }
                // Maps the interface enum onto the API enum; any value other than Ascending or
                // Descending becomes None.
                column.OrderType = data.OrderType switch
                {
                    Interfaces.Enums.OrderType.Ascending => OrderType.Ascending,
                    Interfaces.Enums.OrderType.Descending => OrderType.Descending,
                    _ => OrderType.None
                };
            }
            table.ApplySorting();
            _sorts = datas;
        }
        /// <summary>
        /// Clears the previous state, resolves the group, builds a new API table, applies filters
        /// and then sorting when needed, and pages the result into the interface model.
        /// </summary>
        public async Task<Interfaces.Models.TableView.ITable> GetTableAsync(IGetTableRequest request, CancellationToken cancellationToken = default)
        {
            return await Run<Interfaces.Models.TableView.ITable>(async () =>
            {
                Reset();
                // A clone of the request's item is kept for the group comparison in
                // GetColumnsInfoAsync.
                _group = request.StructureItem.Clone();
                var structureItem = Session.Objects
                    .Get<IBaseGroup>(CreateApiIdentifier(_group));
                // An unknown group yields an empty Table model and leaves _table null, so a later
                // GetFilterValues returns an empty container.
                if (structureItem is null)
                {
                    return new Data.Models.TableView.Table();
                }
                var newTable = await CreateTableAsync(structureItem, cancellationToken);
                _table = newTable;
                if (NeedFilter(request.Filters))
                {
                    ApplyFilters(_table, request.Filters);
                }
                if (NeedSorting(request.Sorting))
                {
                    ApplySorting(_table, request.Sorting);
                }
                // Passes the page number and size, plus the current user's ViewApplicableOnly
                // option, to ToTable.
                return _table.ToTable(request.PageNumber, request.PageSize, Session.SecurityManager.CurrentUser.Options.ViewApplicableOnly);
            }, cancellationToken);
        }
        /// <summary>
        /// Lists the distinct values of one column of the table kept by GetTableAsync, for filter
        /// choices.
        /// </summary>
        public async Task<IPropertyValueContainer> GetFilterValues(IGetFilterValuesRequest request,
            CancellationToken cancellationToken = default)
        {
            return await Run(() =>
            {
                // Without a prior successful GetTableAsync, the result is an empty container and
                // no exception is thrown.
                if (_table is null)
                {
                    return new PropertyValueContainer();
                }
                // Matches the column by the qualifier's ObjectId only, unlike the IdentifierEquals
                // comparison used in ApplyFilters and ApplySorting.
                var column = _table.Columns
                    .FirstOrDefault(x => x.PropertyQualifier.ObjectId == request.PropertyQualifier.ObjectId);
                if (column is null)
                {
                    throw DataNotFoundException.TableColumn();
                }
                var container = new PropertyValueContainer();
                // ToPropertyValueRef adds each unique value to the container.
                foreach (var value in column.UniqueCellValues)
                {
                    value.PropertyValue.ToPropertyValueRef(container);
                }
                return container;
            }, cancellationToken);
        }
        /// <summary>
        /// Builds one entry per contract, listing the group's default column properties and the
        /// properties actually shown as columns, with the shown ones marked selected.
        /// </summary>
        public async Task<IGetColumnsInfoResponse> GetColumnsInfoAsync(IGetColumnsInfoRequest request, CancellationToken cancellationToken = default)
        {
            // An unresolved group throws before any table is built.
            if (!TryGetApiObject(request.Group, out IBaseGroup? group))
            {
                throw new NotFoundException();
            }

            Dictionary<ApiObjectIdentifier, ITableColumn> allColumns;
            Dictionary<int, ITableContract> contracts;

            // An already built table of the requested group is reused so the column list matches
            // what the current view shows; otherwise a new table is created.
            var table = _table != null && _group != null && CreateApiIdentifier(_group).Equals(CreateApiIdentifier(request.Group))
                ? _table
                : await CreateTableAsync(group, cancellationToken);

            // ToDictionary throws if two columns share a qualifier identifier.
            allColumns = table.Columns.GetRange(0, int.MaxValue)
                .ToDictionary(i => i.PropertyQualifier.Identifier, i => i);

            contracts = new Dictionary<int, ITableContract>();
            // Default columns go first and are marked selected only when they are also present in
            // the table. They are removed from allColumns so the next loop does not add them
            // again. For example, defaults {P1, P2} with columns {P1, P3} give P1 selected, P2
            // added without being marked, and then P3 selected.
            foreach (var defaultColumnQualifier in table.DefaultColumnsPropertyQualifiers.GetRange(0, int.MaxValue))
            {
                if (defaultColumnQualifier is IConceptPropertySource apiProperty)
                {
                    var tableContractProperty = AddTableContractProperty(contracts, apiProperty);
                    if (allColumns.Remove(defaultColumnQualifier.Identifier))
                    {
                        tableContractProperty.IsSelected = true;
                    }
                }
            }
            // What remains are shown columns that are not defaults; each is added and marked
            // selected. In both loops, qualifiers that are not IConceptPropertySource are left
            // out.
            foreach (var tableColumn in allColumns.Values.Select(tableColumn => tableColumn.PropertyQualifier))
            {
                if (tableColumn is IConceptPropertySource apiProperty)
                {
                    AddTableContractProperty(contracts, apiProperty).IsSelected = true;
                }
            }
            return new GetColumnsInfoResponse
            {
                Contracts = contracts.Values.ToList()
            };
        }
        /// <summary>
        /// Makes the current user's column set equal the requested list. For example, existing {A,
        /// B} with request [B, C] keeps B, creates C and deletes A.
        /// </summary>
        public async Task UpdateColumnsForUserAsync(IUpdateColumnsForUserRequest request, CancellationToken cancellationToken = default)
        {
            await TransactionAsync(Session, () =>
            {
                // A missing or unsuitable structure item returns without error here, unlike the
                // shared-settings methods below, which throw.
                if (!TryGetApiObject(request.StructureItem, out IStructureItemWithTableSettings? structureItem))
                {
                    return;
                }
                // User settings are created on demand; the second check covers the case where
                // creation still leaves none.
                if (structureItem.TableSettingsForCurrentUser == null)
                {
                    structureItem.CreateTableSettingsForUser(Session.SecurityManager.CurrentUser);
                }
                if (structureItem.TableSettingsForCurrentUser == null)
                {
                    return;
                }

                // Existing definitions keyed by identifier; entries still here after the loop are
                // the ones the request dropped.
                Dictionary<ApiObjectIdentifier, ITableColumnDefinition> allColumnDefinitions =
                                   structureItem.TableSettingsForCurrentUser.TableColumnDefinitions.GetRange(0, int.MaxValue)
                                       .ToDictionary(i => i.PropertyQualifier.Identifier, i => i);

                structureItem.TableSettingsAreOverriddenForCurrentUser = true;

                foreach (var id in request.TableColumnDefinitions.Select(i => i.ToApiIdentifier()))
                {
                    // A definition that already exists is kept unchanged and removed from the
                    // delete set.
                    if (allColumnDefinitions.Remove(id))
                    {
                        continue;
                    }
                    // The identifier's object type selects the typed lookup; an unlisted type
                    // gives null.
                    var apiBase = id.ObjectType switch
                    {
                        ObjectType.ConceptPropertySource => (IPropertyQualifier)Session.Objects.Get<IConceptPropertySource>(id),
                        ObjectType.GenericPropertyDefinition => Session.Objects.Get<IPropertyDefinition>(id),
                        ObjectType.BinaryPropertyDefinition => Session.Objects.Get<IBinaryPropertyDefinition>(id),
                        ObjectType.BooleanPropertyDefinition => Session.Objects.Get<IBooleanPropertyDefinition>(id),
                        ObjectType.ColorPropertyDefinition => Session.Objects.Get<IColorPropertyDefinition>(id),
                        ObjectType.DateTimePropertyDefinition => Session.Objects.Get<IDateTimePropertyDefinition>(id),
                        ObjectType.DoublePropertyDefinition => Session.Objects.Get<IDoublePropertyDefinition>(id),
                        ObjectType.EnumBoolPropertyDefinition => Session.Objects.Get<IEnumBoolPropertyDefinition>(id),
                        ObjectType.EnumDoublePropertyDefinition => Session.Objects.Get<IEnumDoublePropertyDefinition>(id),
                        ObjectType.EnumIntPropertyDefinition => Session.Objects.Get<IEnumIntPropertyDefinition>(id),
                        ObjectType.EnumPropertyDefinition => Session.Objects.Get<IEnumPropertyDefinition>(id),
                        ObjectType.EnumStringPropertyDefinition => Session.Objects.Get<IEnumStringPropertyDefinition>(id),
                        ObjectType.EnumWithDescriptionPropertyDefinition => Session.Objects.Get<IEnumWithDescriptionPropertyDefinition>(id),
                        ObjectType.GuidPropertyDefinition => Session.Objects.Get<IGuidPropertyDefinition>(id),
                        ObjectType.ImagePropertyDefinition => Session.Objects.Get<IImagePropertyDefinition>(id),
                        ObjectType.IntPropertyDefinition => Session.Objects.Get<IIntegerPropertyDefinition>(id),
                        ObjectType.OpticPropertyDefinition => Session.Objects.Get<IOpticPropertyDefinition>(id),
                        ObjectType.RowPropertyDefinition => Session.Objects.Get<IRowPropertyDefinition>(id),
                        ObjectType.RtfPropertyDefinition => Session.Objects.Get<IRtfPropertyDefinition>(id),
                        ObjectType.SetPropertyDefinition => Session.Objects.Get<ISetPropertyDefinition>(id),
                        ObjectType.SimpleRowPropertyDefinition => Session.Objects.Get<ISimpleRowPropertyDefinition>(id),
                        ObjectType.StringPropertyDefinition => Session.Objects.Get<IStringPropertyDefinition>(id),
                        ObjectType.TablePropertyDefinition => Session.Objects.Get<ITablePropertyDefinition>(id),
                        _ => null
                    };
                    // An unresolvable identifier throws NotFoundException.
                    if (apiBase == null)
                    {
                        throw new NotFoundException();
                    }
                    structureItem.TableSettingsForCurrentUser.CreateTableColumnDefinition(apiBase);
                }
                // Deletes the user definitions that the request no longer lists.
                foreach (var definition in allColumnDefinitions.Values)
                {
                    structureItem.TableSettingsForCurrentUser.DeleteTableColumnDefinition(definition.PropertyQualifier);
                }
            }, cancellationToken);
        }

        /// <summary>
        /// Sets the user's column positions to the order of the request list, counting from 0.
        /// </summary>
        public async Task UpdatePositionOfColumnsForUserAsync(IUpdatePositionOfColumnsRequest request, CancellationToken cancellationToken = default)
        {
            await TransactionAsync(Session, () =>
            {
                if (!TryGetApiObject(request.StructureItem, out IStructureItemWithTableSettings? structureItem))
                {
                    return;
                }
                // Creates user settings if needed, with the same on-demand pattern as
                // UpdateColumnsForUserAsync.
                if (structureItem.TableSettingsForCurrentUser == null)
                {
                    structureItem.CreateTableSettingsForUser(Session.SecurityManager.CurrentUser);
                }
                if (structureItem.TableSettingsForCurrentUser == null)
                {
                    return;
                }
                structureItem.TableSettingsAreOverriddenForCurrentUser = true;
                var i = 0;
                foreach (var id in request.TableColumnDefinitions.Select(CreateApiIdentifier))
                {
                    // Looks up a concept property source first and falls back to a property
                    // definition.
                    IPropertyQualifier apiProperty =
                        Session.Objects.Get<IConceptPropertySource>(id)
                        ?? (IPropertyQualifier)
                        Session.Objects.Get<IPropertyDefinition>(id);
                    structureItem.TableSettingsForCurrentUser.SetColumnPosition(apiProperty, i++);
                }
            }, cancellationToken);
        }

        /// <summary>
        /// Turns off the user's override flag, which leaves the user's settings object in place.
        /// </summary>
        public async Task ResetUserSettingsAsync(IResetSettingsForUserRequest request, CancellationToken cancellationToken = default)
        {
            await TransactionAsync(Session, () =>
            {
                if (!TryGetApiObject(request.StructureItem, out IStructureItemWithTableSettings? structureItem))
                {
                    return;
                }
                if (structureItem.TableSettingsForCurrentUser != null)
                {
                    structureItem.TableSettingsAreOverriddenForCurrentUser = false;
                }
            }, cancellationToken);
        }

        /// <summary>
        /// Reads the structure item's shared table settings and throws if the item cannot be found.
        /// </summary>
        public async Task<IHierarchicalTableSettings> GetSettingsAsync(IGetTableSettingsRequest request,
            CancellationToken cancellationToken = default)
        {
            return await Run(() =>
            {
                var structureItem = Session.Objects.Get<IStructureItemWithTableSettings>(request.StructureItem.ToApiIdentifier());
                if (structureItem is null)
                {
                    throw DataNotFoundException.StructureItemWithTableSettings();
                }
                return structureItem.TableSettings.ToHierarchicalTableSettings();
            }, cancellationToken);
        }

        /// <summary>
        /// Adds a column definition to the shared settings, then returns the settings re-read after
        /// the transaction has completed.
        /// </summary>
        public async Task<IHierarchicalTableSettings> CreateTableColumnDefinitionAsync(
            ICreateTableColumnDefinitionRequest request, CancellationToken cancellationToken = default)
        {
            await TransactionAsync(Session, () =>
            {
                if (!TryGetApiObject(request.StructureItem, out IStructureItemWithTableSettings? structureItem))
                {
                    throw DataNotFoundException.StructureItemWithTableSettings();
                }
                if (!TryGetApiObject(request.TableColumnDefinition, out IPropertyQualifier? property))
                {
                    throw DataNotFoundException.PropertyQualifier();
                }
                structureItem.TableSettings.CreateTableColumnDefinition(property);
            }, cancellationToken);
            return await GetSettingsAsync(
                new GetTableSettingsRequest { StructureItem = request.StructureItem },
                cancellationToken);
        }

        /// <summary>
        /// Finds the definition by ObjectId; SingleOrDefault throws if more than one definition
        /// matches.
        /// </summary>
        public async Task DeleteTableColumnDefinitionAsync(IDeleteTableColumnDefinitionRequest request, CancellationToken cancellationToken = default)
        {
            await TransactionAsync(Session, () =>
            {
                if (!TryGetApiObject(request.StructureItem, out IStructureItemWithTableSettings? structureItem))
                {
                    throw DataNotFoundException.StructureItemWithTableSettings();
                }
                var definition = structureItem.TableSettings.TableColumnDefinitions
                    .SingleOrDefault(x => x.ObjectId == request.TableColumnDefinition.ObjectId);
                if (definition == null)
                {
                    throw DataNotFoundException.TableColumnDefinition();
                }
                structureItem.TableSettings.DeleteTableColumnDefinition(definition);
            }, cancellationToken);
        }

        /// <summary>
        /// Sets whether the shared settings inherit, throwing when the item is missing.
        /// </summary>
        public async Task SetTableSettingsInheritanceAsync(ISetInheritanceSettings request, CancellationToken cancellationToken = default)
        {
            await TransactionAsync(Session, () =>
            {
                var structureItem = Session.Objects.Get<IStructureItemWithTableSettings>(
                    request.StructureItem.ToApiIdentifier());
                if (structureItem is null)
                {
                    throw DataNotFoundException.StructureItemWithTableSettings();
                }
                structureItem.TableSettings.Inherit = request.Inherit;
            }, cancellationToken);
        }

        /// <summary>
        /// Sets the override flag on the shared settings and returns them re-read.
        /// </summary>
        public async Task<IHierarchicalTableSettings> SetOverrideTableSettingsAsync(
            ISetOverrideSettingRequest request, CancellationToken cancellationToken = default)
        {
            await TransactionAsync(Session, () =>
            {
                if (!TryGetApiObject(request.StructureItem, out IStructureItemWithTableSettings? structureItem))
                {
                    throw DataNotFoundException.StructureItemWithTableSettings();
                }
                structureItem.TableSettings.IsOverridden = request.IsOverridden;
            }, cancellationToken);
            return await GetSettingsAsync(
                new GetTableSettingsRequest { StructureItem = request.StructureItem },
                cancellationToken);
        }

        /// <summary>
        /// Every existing definition must appear in the request, and its position becomes its index
        /// there: existing {7, 9} with request [9, 7] puts 9 at 0 and 7 at 1. Request entries that
        /// are not existing definitions are ignored.
        /// </summary>
        public async Task UpdatePositionOfColumnsAsync(IUpdatePositionOfColumnsRequest request, CancellationToken cancellationToken = default)
        {
            await TransactionAsync(Session, () =>
            {
                if (!TryGetApiObject(request.StructureItem, out IStructureItemWithTableSettings? structureItem))
                {
                    throw DataNotFoundException.StructureItemWithTableSettings();
                }
                foreach (ITableColumnDefinition tableSettingsDefinition in structureItem.TableSettings.TableColumnDefinitions)
                {
                    var index = request.TableColumnDefinitions.FindIndex(x => x.ObjectId == tableSettingsDefinition.ObjectId);
                    // An existing definition that is missing from the request throws
                    // InvalidObjectTypeException.
                    if (index == -1)
                    {
                        throw new InvalidObjectTypeException(ErrorStrings.TableColumnDefinitionList);
                    }
                    structureItem.TableSettings.SetColumnPosition(tableSettingsDefinition, index);
                }
            }, cancellationToken);
        }

        /// <summary>
        /// Assigns a measure unit to one column definition; both the definition and the unit must
        /// resolve, or a DataNotFoundException is thrown.
        /// </summary>
        public async Task UpdateMeasureUnitOfColumnAsync(IUpdateMeasureUnitOfColumnRequest request, CancellationToken cancellationToken = default)
        {
            await TransactionAsync(Session, () =>
            {
                if (!TryGetApiObject(request.TableColumnDefinition, out ITableColumnDefinition? tableColumnDefinition))
                {
                    throw DataNotFoundException.TableColumnDefinition();
                }
                var measureUnit = Session.Objects.Get<IMeasureUnit>(
                    request.MeasureUnit.ToApiIdentifier());
                if (measureUnit is null)
                {
                    throw DataNotFoundException.MeasureUnit();
                }
                tableColumnDefinition.MeasureUnit = measureUnit;
            }, cancellationToken);
        }


        /// <summary>
        /// Returns the entry for the contract's ObjectId, creating and storing it on first use, so
        /// each contract appears once; a null dictionary or contract throws ArgumentNullException.
        /// </summary>
        internal static ITableContract GetOrAddTableContract(Dictionary<int, ITableContract> tableContracts, IContract contract)
        {
            if (tableContracts == null || contract == null)
            {
                throw new ArgumentNullException(nameof(contract));
            }
            if (!tableContracts.TryGetValue(contract.ObjectId, out ITableContract? result))
            {
                result = contract.ToTableContract();
                tableContracts.Add(contract.ObjectId, result);
            }
            return result;
        }
        /// <summary>
        /// Always appends a new property to its contract's list without checking for duplicates,
        /// and returns it so the caller can set IsSelected.
        /// </summary>
        internal static ITableContractProperty AddTableContractProperty(Dictionary<int, ITableContract> contracts, IConceptPropertySource apiProperty)
        {
            var contract = GetOrAddTableContract(contracts, apiProperty.Concept);

            ITableContractProperty result = apiProperty.ToTableContractProperty();

            contract.Properties.Add(result);

            return result;
        }


    }
}

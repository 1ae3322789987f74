/*
 * Fills a table with one row per alive owner from a row source and reports each owner as one step
 * of progress. Owners are sorted by name and handled in batches, and each batch's assigned
 * property values for all table column qualifiers are fetched in one call. Each owner then gets a
 * row, and the batch's visible rows are pushed to the table. The fetched per-batch dictionaries
 * are kept so that, when the run ends unaborted, the table is marked initialized and subscribed
 * with them; an abort resets the table instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine;
using Welletec.Polynom.Engine.Extensions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.FullMdm.Classes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Properties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable.RowSource;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;
using IAbleToHaveName = Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName;
using ITable = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITable;
using ITableRow = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable.ITableRow;
using IPropertyOwner = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner;
using IPropertyQualifier = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyQualifier;
using Table = Welletec.Polynom.Wrapper.FullMdm.Classes.Table;

namespace Welletec.Polynom.Wrapper.FullMdm.Operations;

public class CreateTableAsyncOperation : AsyncOperation<ITable>
{
    private readonly IOwnersTableRowSource _rowSource;

    private readonly ITable _table;

    public CreateTableAsyncOperation(ITable table, IOwnersTableRowSource rowSource, ISubscriptionsManager subscriptionsManager,
        IObjectIdMapper objectIdMapper, IFullMdmRegistry registry) : base(ObjectType.CreateTableAsyncOperation,
        subscriptionsManager, objectIdMapper, registry)
    {
        _table = table;
        // Result is the table itself from the start, so it is set even if Execute is aborted.
        Result = _table;
        _rowSource = rowSource;
    }

    public override void Execute()
    {
        var table = (Table)_table;
        var tableRows = new List<ITableRow>();
        // Dead owners are dropped, and owners without a name sort as if named with an empty
        // string.
        List<IPropertyOwner> owners = 
            _rowSource.Items.Where(t => t.IsAlive).
                OrderBy(t => t is IAbleToHaveName named ? named.Name : string.Empty).ToList();               
        var qualifiers = _table.WrapperTable.TableColumns.PropertyQualifiers.ToList();
        Max = owners.Count;
        Current = 0;

        var batches = owners.SplitSequence(1000);
        var historicalOwnerData = new List<
            Dictionary<IPropertyValueOwnerData, Tuple<IPropertyOwner, Dictionary<IPropertyQualifier, IAssignedPropValue>>>>();

        // One scope cache object is shared by every value lookup and every AddTableRow call across
        // all batches.
        var scopeTempInfo = new ScopeTemporaryCacheInformation();
        foreach (var batch in batches)
        {
            var assignedPropValues = Registry.PropertiesModelRegistry.OwnershipPackageRegistry.GetAssignedPropValues(batch, qualifiers, scopeTempInfo, Registry.Factory.CheckProtectionCallbackFunc());
            historicalOwnerData.Add(assignedPropValues);

            foreach (var owner in batch)
            {
                // This is checked before each owner, so Current counts only owners that got a row;
                // after the break, the rows gathered so far are still pushed below.
                if (Aborted)
                {
                    break;
                }

                // An owner with no fetched values still gets a row, built from an empty qualifier
                // map.
                if(!assignedPropValues.TryGetValue(owner.Data, out var historicalData))
                {
                    historicalData = new Tuple<IPropertyOwner, Dictionary<IPropertyQualifier, IAssignedPropValue>>(owner, new Dictionary<IPropertyQualifier, IAssignedPropValue>());
                }

                var row = _table.WrapperTable.AddTableRow(owner, historicalData.Item2, scopeTempInfo);

                // Only rows the table lists as visible are passed to UpdateRows; hidden rows
                // remain added but are not part of that update.
                if (_table.WrapperTable.TableRows.VisibleRows.Contains(row))
                {
                    tableRows.Add(_table.WrapperTable.TableRows[owner]);
                }

                Current++;
            }

            if (tableRows.Count > 0)
            {
                table.UpdateRows(tableRows);
                tableRows.Clear();
            }

            if (Aborted)
            {
                break;
            }
        }

        if (tableRows.Count > 0)
        {
            table.UpdateRows(tableRows);
            tableRows.Clear();
        }

        if (Aborted)
        {
            // On abort the table is reset and is neither marked initialized nor subscribed.
            _table.WrapperTable.Reset();
            return;
        }

        _table.WrapperTable.Initialized = true;
        _table.WrapperTable.Subscribe(historicalOwnerData);
    }
}

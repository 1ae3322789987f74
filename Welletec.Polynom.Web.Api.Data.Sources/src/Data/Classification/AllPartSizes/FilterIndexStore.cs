/*
 * Builds inverted indexes of factory tables and caches them per group id and table absolute code.
 * GetOrBuildTableIndexAsync is the entry point. On a hit it recomputes the table signature from
 * the factory and drops the entry if the table is gone or its signature differs. It returns the
 * entry if it is younger than the TTL, and otherwise rebuilds through BuildIndexForTableAsync. The
 * outer concurrent dictionary is shared process-wide, and each inner per-group dictionary is
 * guarded by locking on the dictionary instance itself.
 */
using System.Collections.Concurrent;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Microsoft.Extensions.Logging;
using IElementFactory = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElementFactory;
using IPropertyQualifier = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyQualifier;
using IPropertyValue = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyValue;
using IElementFactoryTableRow = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElementFactoryTableRow;

namespace Welletec.Polynom.Web.Api.Data.Sources.Data.Classification.AllPartSizes;

/// <summary>
/// Public access point for the Inverted Index filter of AllPartSizes.
/// Builds the inverted index of a factory table and keeps it in a
/// signature-aware TTL cache per group and table.
/// </summary>
public static class FilterIndexStore
{
    /// <summary>
    ///     TTL of a cached inverted index. The cache is a read-through cache:
    ///     on a miss the index is rebuilt from ApiFactory by
    ///     <see cref="GetOrBuildTableIndexAsync"/>; an entry is also dropped
    ///     when the table signature no longer matches the source data.
    /// </summary>
    private static readonly TimeSpan CacheTtl = TimeSpan.FromMinutes(15);

    // Primary cache: groupId → (tableAbsoluteCode → CachedTableData)
    private static readonly ConcurrentDictionary<int, Dictionary<string, CachedTableData>> FilterIndexCache = new();

    /// <summary>
    ///     Current UTC time. Defaults to <see cref="TimeProvider.System"/>; tests may override it through
    ///     <see cref="TimeProvider"/> to verify TTL expiration deterministically without waiting.
    /// </summary>
    internal static TimeProvider TimeProvider { get; set; } = TimeProvider.System;

    /// <summary>
    /// Delegates to FilterStructureBuilder, passing row codes alongside the table data;
    /// BuildIndexForTableAsync derives those codes from the same table's keys.
    /// </summary>
    public static TableIndex CreateFilterTableWithObjectId(
        IReadOnlyDictionary<IPropertyOwner, IReadOnlyDictionary<IPropertyQualifier, IPropertyValue>> tableData,
        IReadOnlyList<string> rowAbsoluteCodes)
    {
        return FilterStructureBuilder.BuildTableIndexWithObjectId(tableData, rowAbsoluteCodes);
    }

    /// <summary>
    /// Removes every group entry, so the next lookup for any table rebuilds its index.
    /// </summary>
    internal static void ClearForTests()
    {
        FilterIndexCache.Clear();
    }

    /// <summary>
    /// Locks the same instance that the removals and the AddOrUpdate update path lock, so reads
    /// never overlap a write to the inner dictionary.
    /// </summary>
    private static bool TryGetLocked(Dictionary<string, CachedTableData> groupIndexes, string tableAbsoluteCode, out CachedTableData cachedIndex)
    {
        lock (groupIndexes)
        {
            return groupIndexes.TryGetValue(tableAbsoluteCode, out cachedIndex);
        }
    }

    /// <summary>
    /// Recomputes the signature from live factory data in the same shape that
    /// BuildIndexForTableAsync stores, so the two can be compared with Equals. It returns null when
    /// no table has the code.
    /// </summary>
    private static TableSignature GetCurrentTableSignature(IElementFactory apiFactory, string tableAbsoluteCode)
    {
        var columnFactoryTable = apiFactory.ElementFactoryTables.FirstOrDefault(table => table.AbsoluteCode == tableAbsoluteCode);

        if (columnFactoryTable == null)
        {
            return null;
        }

        string[] rowAbsoluteCodes = columnFactoryTable.ElementFactoryTableRows.Select(row => row.AbsoluteCode).ToArray();

        string[] qualifierAbsoluteCodes = columnFactoryTable.CoreContractPropertySources.Select(source => source.AbsoluteCode).ToArray();

        // The first argument is the row count, so a table with rows r1, r2 and r3 gives (3, [r1,
        // r2, r3], qualifier codes).
        return new TableSignature(rowAbsoluteCodes.Length, rowAbsoluteCodes, qualifierAbsoluteCodes);
    }

    public static async Task<CachedTableData> GetOrBuildTableIndexAsync(int groupId, string tableAbsoluteCode, IElementFactory apiFactory, ISession session,
                                                                           ILogger logger)
    {
        // The inner Dictionary is not thread-safe, so every read and write of it takes a lock on
        // the dictionary itself, since concurrent calls for the same group share it.
        if (FilterIndexCache.TryGetValue(groupId, out var groupIndexes) &&
            TryGetLocked(groupIndexes, tableAbsoluteCode, out var cachedIndex))
        {
            TableSignature currentSignature = GetCurrentTableSignature(apiFactory, tableAbsoluteCode);

            // A null signature means the table no longer exists. The entry is removed, and the
            // rebuild below then logs a warning and returns null.
            if (currentSignature is null || !currentSignature.Equals(cachedIndex.Signature))
            {
                logger.LogInformation(
                    "Source data changed for table {TableAbsoluteCode} in group {GroupId}: cache invalidated",
                    tableAbsoluteCode, groupId);

                lock (groupIndexes)
                {
                    groupIndexes.Remove(tableAbsoluteCode);
                }
            }
            else if (TimeProvider.GetUtcNow() - cachedIndex.CreatedAt < CacheTtl)
            {
                return cachedIndex;
            }
            else
            {
                logger.LogInformation(
                    "Cache expired for table {TableAbsoluteCode} in group {GroupId} (older than {CacheTtlMinutes} min)",
                    tableAbsoluteCode, groupId, CacheTtl.TotalMinutes);

                lock (groupIndexes)
                {
                    groupIndexes.Remove(tableAbsoluteCode);
                }
            }
        }

        logger.LogInformation("Building inverted index for table {TableAbsoluteCode} in group {GroupId}",
            tableAbsoluteCode, groupId);

        // The build runs outside any lock, so concurrent callers for the same table may each
        // build, and the last one to store wins.
        CachedTableData cachedData = await BuildIndexForTableAsync(tableAbsoluteCode, apiFactory, session, logger);

        // A null result is not cached, so a missing table is looked up again on every call.
        if (cachedData is null)
        {
            return null;
        }

        // Store in cache
        FilterIndexCache.AddOrUpdate(
            groupId,
            _ => new Dictionary<string, CachedTableData> { [tableAbsoluteCode] = cachedData },
            (_, existing) =>
            {
                // The update path mutates the existing inner dictionary under its lock and returns
                // the same instance, so callers already holding that reference see the new entry.
                lock (existing)
                {
                    existing[tableAbsoluteCode] = cachedData;
                }
                return existing;
            });

        logger.LogInformation("Index built for table {TableAbsoluteCode} in group {GroupId}: {RowCount} rows, {ColumnCount} columns",
            tableAbsoluteCode, groupId, cachedData.Index.RowCount, cachedData.Index.Columns.Count);

        return cachedData;
    }

    private static async Task<CachedTableData> BuildIndexForTableAsync(string tableAbsoluteCode, IElementFactory apiFactory,
                                                                            ISession session, ILogger logger)
    {
        // There is no real asynchronous work, so the whole build runs synchronously on the
        // caller's thread.
        await Task.CompletedTask;

        // The result is indexed by table position, which is why the next lookup captures each
        // table's index in ElementFactoryTables.
        var objectsByIndex = ElementFactoryHelper.GetTable(session, apiFactory);
        var tableByName = apiFactory.ElementFactoryTables.Select((table, index) => new { table, index })
            .FirstOrDefault(x => x.table.AbsoluteCode == tableAbsoluteCode);
        if (tableByName == null)
        {
            logger.LogWarning("ElementFactory table {TableAbsoluteCode} not found in group factory", tableAbsoluteCode);

            return null;
        }

        // The table's position selects its content; keys are row owners, and each value maps
        // qualifiers to cell values.
        var tableContent = objectsByIndex[tableByName.index];
        // Every key is cast to IElementFactoryTableRow, and any key of another type throws
        // InvalidCastException.
        var rowAbsoluteCodes = tableContent.Keys.Select(row => ((IElementFactoryTableRow)row).AbsoluteCode).ToArray();
        TableIndex filter = CreateFilterTableWithObjectId(tableContent, rowAbsoluteCodes);

        var result = new TableFilterResult
        {
            TableAbsoluteCode = tableAbsoluteCode,
            ColumnValues = new Dictionary<string, List<IIdentifiableObject>>()
        };

        // Build container per unique (objectType, objectId), not per cell.
        var seenObjects = new HashSet<(int objectType, int objectId)>();
        // Counts every visited cell and is used only in the diagnostic log.
        int diagTotalCells = 0;
        foreach (var columnData in tableContent.Values)
        {
            foreach (var property in columnData.Values)
            {
                ++diagTotalCells;
                var key = ((int)property.ObjectType, property.ObjectId);
                // HashSet.Add returns false for a repeated key. For example, three cells where two
                // share a type and id add two references, and the log reports 3 total cells and 2
                // unique values.
                if (seenObjects.Add(key))
                {
                    property.ToIdentifiableObjectRef(result);
                }
            }
        }

        logger.LogInformation("[DIAG] BuildIndexForTableAsync: table {TableAbsoluteCode}: {TotalCells} total cells, {UniqueValues} unique values added to container",
                              tableAbsoluteCode, diagTotalCells, seenObjects.Count);

        var qualifierAbsoluteCodes = tableByName.table.CoreContractPropertySources
                                                .Select(source => source.AbsoluteCode)
                                                .ToArray();

        // Uses the same row and qualifier code shape as GetCurrentTableSignature, so an unchanged
        // table compares equal on later lookups.
        var signature = new TableSignature(rowAbsoluteCodes.Length, rowAbsoluteCodes, qualifierAbsoluteCodes);

        return new CachedTableData(filter, result, signature);
    }
}

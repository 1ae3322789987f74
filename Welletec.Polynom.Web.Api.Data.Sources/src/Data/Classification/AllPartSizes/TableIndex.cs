/*
 * Builds per-column indexes over a table of cells keyed by row owner and column qualifier, then
 * answers filter queries against them. BuildTableIndexWithObjectId gives each row a fixed position
 * and, for every column, records the cell's ObjectId stub at that position (forward index) and the
 * list of positions per ObjectId (inverted index), plus summary statistics. QueryIndex uses the
 * inverted indexes to intersect the filters' row sets, then reads the forward indexes to list, per
 * column, the distinct objects still reachable. Both methods depend on row positions meaning the
 * same row in every column.
 */
#nullable enable
#pragma warning disable CA1510
#pragma warning disable SA1600
namespace Welletec.Polynom.Web.Api.Data.Sources.Data.Classification.AllPartSizes;

using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;
using System.Collections.ObjectModel;
using IPropertyQualifier = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyQualifier;
using IPropertyValue = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyValue;
using IContractPropertySource = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IContractPropertySource;

/// <summary>
/// Selectivity is UniqueValueCount / TotalRows, e.g. 100 rows holding 20 distinct ObjectIds gives
/// 0.2; MaxFrequency is the row count of the most repeated ObjectId.
/// </summary>
public sealed record ColumnProfile(string ColumnAbsoluteCode,
                                   Type DataType,
                                   int TotalRows,
                                   int UniqueValueCount,
                                   int MaxFrequency,
                                   double Selectivity);

/// <summary>
/// ForwardIndex[i] holds row i's stub, or null when that cell had no ObjectId; InvertedIndex lists,
/// per ObjectId, the row positions holding it, in ascending order.
/// </summary>
public sealed class ColumnIndex(
    IReadOnlyDictionary<int, int[]> invertedIndex,
    ColumnProfile profile, IReadOnlyList<IIdentifiableObject> forwardIndex)
{
    /// <summary>
    /// Инвертированный индекс: ObjectId → rowIndex[].
    /// </summary>
    public IReadOnlyDictionary<int, int[]> InvertedIndex { get; } = invertedIndex;

    /// <summary>
    /// Профиль для выбора PK.
    /// </summary>
    public ColumnProfile Profile { get; } = profile;

    /// <summary>
    /// Прямой индекс: rowIndex → IIdentifiableObject (заглушка для результата)
    /// </summary>
    public IReadOnlyList<IIdentifiableObject> ForwardIndex { get; } = forwardIndex;
}

/// <summary>
/// RowCount equals the length of each column's ForwardIndex; RowAbsoluteCodes is kept exactly as
/// passed in and is not checked against RowCount.
/// </summary>
public sealed class TableIndex(
    IReadOnlyDictionary<string, ColumnIndex> columns,
    int rowCount,
    IReadOnlyList<string> rowAbsoluteCodes)
{
    /// <summary>
    /// Пустой индекс (нет данных).
    /// </summary>
    public static readonly TableIndex Empty = new TableIndex(new Dictionary<string, ColumnIndex>(), 0, []);

    /// <summary>
    /// Карта AbsoluteCode колонки → ColumnIndex.
    /// </summary>
    public IReadOnlyDictionary<string, ColumnIndex> Columns { get; } = columns;

    /// <summary>
    /// Общее количество строк.
    /// </summary>
    public int RowCount { get; } = rowCount;

    /// <summary>
    /// AbsoluteCode строк в порядке индексации (для обратного преобразования indexes → codes).
    /// </summary>
    public IReadOnlyList<string> RowAbsoluteCodes { get; } = rowAbsoluteCodes;
}

public static class FilterStructureBuilder
{
    /// <summary>
    /// Row positions follow the enumeration order of tableData.Keys, not the order of
    /// rowAbsoluteCodes, which is only passed through to the result.
    /// </summary>
    public static TableIndex BuildTableIndexWithObjectId(
        IReadOnlyDictionary<IPropertyOwner, IReadOnlyDictionary<IPropertyQualifier, IPropertyValue>> tableData,
        IReadOnlyList<string> rowAbsoluteCodes) // Сохраняем отдельно, т.к. другой порядок может пригодиться в других случаях
    {
        // Snapshotting the keys fixes each row's position, so the same index means the same row in
        // every column.
        var rows = tableData.Keys.ToArray();
        var rowCount = rows.Length;

        if (rowCount == 0)
        {
            // Returns the shared Empty instance, whose Columns is empty and RowCount is 0.
            return TableIndex.Empty;
        }

        // Columns are taken from the first row's qualifiers only, and every other row is then
        // looked up with those same qualifiers.
        var columns = tableData[rows[0]].Keys.ToArray();
        var columnCount = columns.Length;

        var columnIndexes = new Dictionary<string, ColumnIndex>(
            columnCount, StringComparer.Ordinal);

        foreach (var column in columns)
        {
            // Columns are keyed by the definition's absolute code; a qualifier not implementing
            // IContractPropertySource makes this cast throw.
            var columnCode = ((IContractPropertySource)column).PropertySource.Definition.AbsoluteCode;
            var forwardList = new IIdentifiableObject[rowCount];
            var invertedDraft = new Dictionary<int, List<int>>(rowCount / 10);
            Type? type = null;
            var maxFreq = 0;

            for (var rowIndex = 0; rowIndex < rowCount; rowIndex++)
            {
                var row = rows[rowIndex];
                var value = tableData[row][column];

                var objectId = ResolveObjectId(value);
                // A cell without an ObjectId leaves a null forward slot and no inverted entry, so
                // that row can never match a filter on this column.
                if (objectId == null)
                {
                    continue;
                }

                var stub = IdentifiableObject.Create(objectId.Value, (Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums.IdentifiableObjectType)value.ObjectType);
                forwardList[rowIndex] = stub;
                // The type is set once any cell yields an ObjectId; a column with none reports
                // string in its profile.
                type ??= typeof(IIdentifiableObject);

                if (!invertedDraft.TryGetValue(objectId.Value, out var rowList))
                {
                    rowList = new List<int>(4);
                    invertedDraft[objectId.Value] = rowList;
                }

                rowList.Add(rowIndex);
                // Tracks the longest row list so far, e.g. ObjectId 7 found in rows 0, 3 and 5
                // gives 3.
                if (rowList.Count > maxFreq) maxFreq = rowList.Count;
            }
            // Row lists become arrays already in ascending order, because rows were appended as
            // rowIndex increased.
            var invertedIndex = new ReadOnlyDictionary<int, int[]>(invertedDraft.ToDictionary(
                kv => kv.Key, kv => kv.Value.ToArray()));
            var forwardIndex = Array.AsReadOnly(forwardList);
            // Уникальные ObjectId — не строки!
            var selectivity = rowCount > 0 ? (double)invertedDraft.Count / rowCount : 1;
            // If two qualifiers share an absolute code, the later column replaces the earlier one.
            columnIndexes[columnCode] = new ColumnIndex(
                invertedIndex,
                new ColumnProfile(columnCode, type ?? typeof(string),
                                  rowCount, invertedDraft.Count, maxFreq, selectivity),
                forwardIndex);
        }

        return new TableIndex(new ReadOnlyDictionary<string, ColumnIndex>(columnIndexes),
                              rowCount, rowAbsoluteCodes);
    }

    private static int? ResolveObjectId(IPropertyValue apiCellValue) => apiCellValue.ObjectId;

    /// <summary>
    /// Returns, for each column, the objects selectable under the other filters, and through the
    /// out parameters the rows satisfying all filters.
    /// </summary>
    public static Dictionary<string, List<IIdentifiableObject>> QueryIndex(
        TableIndex tableIndex,
        ITableFilter[] activeFilters,
        out int matchingRowCount,
        out HashSet<int> matchingRowIndexes,
        HashSet<string>? requestedColumns = null)
    {
        // 1. Индексируем фильтры по PropertyCode
        var filterByPc = new Dictionary<string, ITableFilter>(activeFilters.Length);
        foreach (var filter in activeFilters)
        {
            filterByPc[filter.PropertyCode] = filter;
        }

        // 2. Вычисляем MatchingRows (пересечение всех фильтров)
        HashSet<int>? matchingRows = null;
        foreach (var filter in activeFilters)
        {
            // A filter naming a column absent from the index is skipped rather than treated as
            // matching nothing.
            if (!tableIndex.Columns.TryGetValue(filter.PropertyCode, out var colIndex))
            {
                continue;
            }
            // An ObjectId absent from its column means no row can satisfy every filter, so the
            // result is empty with a count of zero.
            if (!colIndex.InvertedIndex.TryGetValue(filter.ObjectId, out var rows))
            {
                matchingRowCount = 0;
                matchingRowIndexes = [];
                return [];
            }
            var rowSet = new HashSet<int>(rows);
            // Narrows the running set, e.g. {1, 2, 5} intersected with {2, 5, 9} leaves {2, 5}.
            matchingRows = matchingRows == null ? rowSet : matchingRows.Intersect(rowSet).ToHashSet() ?? rowSet;
        }
        // No filter touched an indexed column: all rows match, and every column in the index is
        // returned with its distinct non-null objects, whatever requestedColumns holds.
        if (matchingRows == null)
        {
            matchingRowCount = tableIndex.RowCount;
            matchingRowIndexes = [.. Enumerable.Range(0, tableIndex.RowCount)];
            var kv = new Dictionary<string, List<IIdentifiableObject>>(tableIndex.Columns.Count);
            foreach (var (colCode, ci) in tableIndex.Columns)
            {
                kv[colCode] = ci.ForwardIndex.Where(x => x is not null).Distinct().ToList();
            }
            return kv;
        }
        // 3. Строим результат только по matchingRows
        var result = new Dictionary<string, List<IIdentifiableObject>>();
        foreach (var (colCode, colIndex) in tableIndex.Columns)
        {
            if (requestedColumns != null && !requestedColumns.Contains(colCode))
            {
                continue;
            }

            // The column's own filter is left out, so for filters A=1 and B=2 column A lists every
            // value found in rows where B=2, not just 1.
            HashSet<int>? validRows = null;
            foreach (var filter in activeFilters)
            {
                if (filter.PropertyCode == colCode)
                {
                    continue;
                }
                if (!tableIndex.Columns.TryGetValue(filter.PropertyCode, out var filterColIndex))
                {
                    continue;
                }
                if (filterColIndex.InvertedIndex.TryGetValue(filter.ObjectId, out var rows))
                {
                    var rowSet = new HashSet<int>(rows);
                    validRows = validRows != null ? validRows.Intersect(rowSet).ToHashSet() ?? rowSet : rowSet;
                }
                else
                {
                    validRows = [];
                    break;
                }
            }

            if (validRows == null)
            {
                // When only this column's own filter applied, every row counts for it.
                validRows = new HashSet<int>(Enumerable.Range(0, tableIndex.RowCount));
            }

            // Duplicates are dropped using the equality that IIdentifiableObject supplies.
            var objects = new HashSet<IIdentifiableObject>();
            foreach (var row in validRows)
            {
                var apiRow = colIndex.ForwardIndex[row];
                if (apiRow != null)
                {
                    objects.Add(apiRow);
                }
            }

            result[colCode] = [.. objects];
        }
        // Unlike the per-column sets, the count and row set reflect every filter together.
        matchingRowCount = matchingRows.Count;
        matchingRowIndexes = matchingRows;
        return result;
    }
}

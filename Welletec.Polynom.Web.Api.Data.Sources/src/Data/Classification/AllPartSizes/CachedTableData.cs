#nullable enable
#pragma warning disable CA1510
#pragma warning disable SA1600
namespace Welletec.Polynom.Web.Api.Data.Sources.Data.Classification.AllPartSizes;

using Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Сигнатура таблицы для быстрого сравнения набора строк/столбцов.
/// </summary>
public sealed class TableSignature : IEquatable<TableSignature>
{
    public int RowCount { get; }
    public IReadOnlyList<string> RowAbsoluteCodes { get; }
    public IReadOnlyList<string> ColumnAbsoluteCodes { get; }

    public TableSignature(
        int rowCount,
        IReadOnlyList<string> rowAbsoluteCodes,
        IReadOnlyList<string> columnAbsoluteCodes)
    {
        RowCount = rowCount;
        // Copying means later changes to the caller's list cannot alter the signature. Row order
        // counts, because row indexes are positions.
        RowAbsoluteCodes = rowAbsoluteCodes.ToArray();
        // Sorting makes equality independent of column order.
        ColumnAbsoluteCodes = columnAbsoluteCodes.OrderBy(code => code, StringComparer.Ordinal).ToArray();
    }

    public bool Equals(TableSignature? other)
    {
        if (other is null)
        {
            return false;
        }
        return RowCount == other.RowCount &&
               RowAbsoluteCodes.SequenceEqual(other.RowAbsoluteCodes) &&
               ColumnAbsoluteCodes.SequenceEqual(other.ColumnAbsoluteCodes);
    }

    public override bool Equals(object? obj) => Equals(obj as TableSignature);

    /// <summary>
    /// Hashes the same ordered, ordinal-compared codes that Equals compares, so equal signatures
    /// get equal hashes.
    /// </summary>
    public override int GetHashCode()
    {
        var hash = new HashCode();
        hash.Add(RowCount);
        foreach (var r in RowAbsoluteCodes)
        {
            hash.Add(r, StringComparer.Ordinal);
        }

        foreach (var c in ColumnAbsoluteCodes)
        {
            hash.Add(c, StringComparer.Ordinal);
        }

        return hash.ToHashCode();
    }
}

/// <summary>
/// Кэшированные данные фильтрации: индекс + Container + сигнатура таблицы.
/// </summary>
/// <param name="index">Вычисленный <see cref="TableIndex"/> для быстрой фильтрации.</param>
/// <param name="container">Результат фильтрации с размеченными ячейками для отдачи пользователю.</param>
/// <param name="signature">Сигнатура (строки + колонки) для определения необходимости перестроения.</param>
public sealed class CachedTableData(TableIndex index, TableFilterResult container, TableSignature signature)
{
    /// <summary>
    /// Индекс для быстрой фильтрации.
    /// </summary>
    public TableIndex Index { get; } = index;

    /// <summary>
    /// Результат фильтрации (container с размеченными ячейками).
    /// </summary>
    public TableFilterResult Container { get; } = container;

    /// <summary>
    /// Дата создания кэша.
    /// </summary>
    public DateTime CreatedAt { get; } = DateTime.UtcNow;

    /// <summary>
    /// Сигнатура таблицы (строки + колонки).
    /// </summary>
    public TableSignature Signature { get; } = signature;
}

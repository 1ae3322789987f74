using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Параметры операции для сравнения
/// </summary>
public class CompareOperationMetadata : ICompareOperationMetadata
{
    /// <summary>
    /// Отображаемое имя операции
    /// </summary>
    public string DisplayName { get; set; } = string.Empty;

    /// <summary>
    /// Опции сравнения
    /// </summary>
    public List<ICompareOptionMetadata> CompareOptionsMetadata { get; set; } = new();

    /// <summary>
    /// Признак, может ли операция в условии сравнения сравнивать с NULL
    /// </summary>
    public bool IsNullValue { get; set; }

    /// <summary>
    /// Идентификатор операции (PropertyComparisonOperants)
    /// </summary>
    public int Operation { get; set; }
}

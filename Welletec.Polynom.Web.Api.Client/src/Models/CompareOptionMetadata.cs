using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Параметры опций сравнения
/// </summary>
public class CompareOptionMetadata : ICompareOptionMetadata
{
    /// <summary>
    /// Отображаемое имя опции сравнения
    /// </summary>
    public string DisplayName { get; set; } = string.Empty;

    /// <summary>
    /// Идентификатор опции (PropertyComparisonOptions)
    /// </summary>
    public int Option { get; set; }
}

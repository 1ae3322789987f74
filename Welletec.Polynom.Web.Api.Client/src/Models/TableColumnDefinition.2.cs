using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Определение колонки таблицы
/// </summary>
public class TableColumnDefinition : AccessControlObject, ITableColumnDefinition
{
    /// <summary>
    /// Ед изем
    /// </summary>
    public IMeasureUnit? MeasureUnit { get; set; }

    /// <summary>
    /// Идентификатор
    /// </summary>
    public string Id { get; set; } = string.Empty;

    /// <summary>
    /// Квалификатор
    /// </summary>
    public IPropertyQualifier? PropertyQualifier { get; set; }
}

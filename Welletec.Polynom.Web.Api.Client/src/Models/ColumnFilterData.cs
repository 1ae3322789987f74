using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Класс, содержащий информацию об условии отбора значений свойств объекта
/// </summary>
public class ColumnFilterData : IColumnFilterData
{
    /// <summary>
    /// Определение квалификатора свойств
    /// </summary>
    public IIdentifiableObject PropertyQualifier { get; set; }

    /// <summary>
    /// Значение для условия отбора
    /// </summary>
    public IIdentifiableObject? Value { get; set; }
}

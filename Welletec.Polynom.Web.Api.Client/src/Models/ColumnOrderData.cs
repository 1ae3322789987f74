using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Класс, содержащий информацию о порядке и типе сортировки
/// </summary>
public class ColumnOrderData : IColumnOrderData
{
    /// <summary>
    /// Тип сортировки
    /// </summary>
    public OrderType OrderType { get; set; }

    /// <summary>
    /// Определение квалификатора свойств
    /// </summary>
    public IIdentifiableObject PropertyQualifier { get; set; }
}

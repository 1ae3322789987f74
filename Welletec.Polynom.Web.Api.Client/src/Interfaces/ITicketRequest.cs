using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Запрос страницы заявок
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(TicketRequest))]
public interface ITicketRequest : IPaginatedRequest
{
    /// <summary>
    /// Фильтры столбцов
    /// </summary>
    List<IColumnFilterData> Filters { get; set; }

    /// <summary>
    /// Сортировки столбцов
    /// </summary>
    List<IColumnOrderData> Sorts { get; set; }

    /// <summary>
    /// Тип таблицы заявок
    /// </summary>
    TicketTableType TicketTableType { get; set; }
}

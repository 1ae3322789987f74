using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Запрос страницы заявок
/// </summary>
public class TicketRequest : PaginatedRequest, ITicketRequest
{
    /// <summary>
    /// Фильтры столбцов
    /// </summary>
    public List<IColumnFilterData> Filters { get; set; } = new();

    /// <summary>
    /// Сортировки столбцов
    /// </summary>
    public List<IColumnOrderData> Sorts { get; set; } = new();

    /// <summary>
    /// Тип таблицы заявок
    /// </summary>
    public TicketTableType TicketTableType { get; set; }
}

using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Запрос списка связанных объектов элемента
/// </summary>
public class LinkedElementsListViewRequest : PaginatedRequest, ILinkedElementsListViewRequest
{
    /// <summary>
    /// Идентификатор элемента
    /// </summary>
    public int ElementId { get; set; }

    /// <summary>
    /// Строка фильтра
    /// </summary>
    public string? FilterString { get; set; }
}

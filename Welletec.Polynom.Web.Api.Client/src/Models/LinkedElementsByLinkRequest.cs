using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Запрос объектов взаимосвязи
/// </summary>
public class LinkedElementsByLinkRequest : PaginatedRequest, ILinkedElementsByLinkRequest
{
    /// <summary>
    /// Идентификатор взаимосвязи
    /// </summary>
    public int LinkId { get; set; }

    /// <summary>
    /// Строка фильтра
    /// </summary>
    public string? FilterString { get; set; }
}

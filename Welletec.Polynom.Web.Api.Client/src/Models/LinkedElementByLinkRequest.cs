using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Запрос на получение связанного элемента по взаимосвязи
/// </summary>
public class LinkedElementByLinkRequest : WebApiRequest, ILinkedElementByLinkRequest
{
    /// <summary>
    /// Идентификатор взаимосвязи
    /// </summary>
    public int LinkId { get; set; }

    /// <summary>
    /// Идентификатор связанного элемента
    /// </summary>
    public int ObjectId { get; set; }
}

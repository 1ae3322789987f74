using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс - Данные об аргументах метода, отзывающего заявку.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(RevokeTicketRequest))]
public interface IRevokeTicketRequest : IWebApiRequest
{
    /// <summary>
    /// Сообщение, оставленное заявителем.
    /// </summary>
    string? Note { get; set; }

    /// <summary>
    /// Идентификатор отзываемой заявки.
    /// </summary>
    int TicketId { get; set; }
}

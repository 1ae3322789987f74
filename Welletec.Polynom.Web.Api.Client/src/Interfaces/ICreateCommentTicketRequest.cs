/*
 * Requests that a comment be added to a ticket. Source identifies the ticket and Text holds the
 * comment body as a non-nullable string.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Запрос создания комментария к обращению
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(CreateCommentTicketRequest))]
public interface ICreateCommentTicketRequest : IWebApiRequest
{
    IIdentifiableObject Source { get; set; }
    string Text { get; set; }
}

/*
 * Request that adds a comment text to the ticket given by Source.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Запрос создания комментария к обращению
/// </summary>
public class CreateCommentTicketRequest : WebApiRequest, ICreateCommentTicketRequest
{
    /// <summary>
    /// Source has no initializer and is null until set; Text starts empty.
    /// </summary>
    public IIdentifiableObject Source { get; set; }
    public string Text { get; set; } = string.Empty;
}

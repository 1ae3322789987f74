/*
 * Identifier-based request for a ticket's history. It has two flags for system events and user
 * comments, and both default to false.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IGetHistoryTicketRequest" />
public class GetHistoryTicketRequest : IdentifierRequest, IGetHistoryTicketRequest
{
    public bool SystemEvents { get; set; }
    public bool UsersComments { get; set; }
}

#nullable enable

using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IAddToTicketRequest" />
public class AddToTicketRequest : IdentifierRequest, IAddToTicketRequest
{
    /// <inheritdoc cref="IAddToTicketRequest.FileName" />
    public string FileName { get; set; } = string.Empty;

    /// <inheritdoc cref="IAddToTicketRequest.TemporaryFileName" />
    public string TemporaryFileName { get; set; } = string.Empty;

    /// <inheritdoc cref="IAddToTicketRequest.Ticket" />
    public IIdentifiableObject? Ticket { get; set; }
}

#nullable enable

using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IAddToDocumentRequest" />
public class AddToDocumentRequest : IdentifierRequest, IAddToDocumentRequest
{
    /// <inheritdoc cref="IAddToDocumentRequest.CreationDate" />
    public DateTime CreationDate { get; set; } = DateTime.MinValue;

    /// <inheritdoc cref="IAddToDocumentRequest.Document" />
    public IIdentifiableObject? Document { get; set; }

    /// <inheritdoc cref="IAddToDocumentRequest.FileName" />
    public string FileName { get; set; } = string.Empty;

    /// <inheritdoc cref="IAddToDocumentRequest.ModificationDate" />
    public DateTime ModificationDate { get; set; } = DateTime.MinValue;

    /// <inheritdoc cref="IAddToDocumentRequest.TemporaryFileName" />
    public string TemporaryFileName { get; set; } = string.Empty;
}

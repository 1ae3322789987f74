#nullable enable

using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IBinaryPropertyValueRequest" />
public class BinaryPropertyValueRequest : IdentifierRequest, IBinaryPropertyValueRequest
{
    /// <inheritdoc cref="IBinaryPropertyValueRequest.Value" />
    public string? Value { get; set; }
}

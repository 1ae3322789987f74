#nullable enable

using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IBooleanPropertyValueRequest" />
public class BooleanPropertyValueRequest : IdentifierRequest, IBooleanPropertyValueRequest
{
    /// <inheritdoc cref="IBooleanPropertyValueRequest.Value" />
    public bool? Value { get; set; }
}

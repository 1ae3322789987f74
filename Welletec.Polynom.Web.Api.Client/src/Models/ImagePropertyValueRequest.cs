/*
 * Identifier request carrying an image property value as a nullable string.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IImagePropertyValueRequest" />
public class ImagePropertyValueRequest : IdentifierRequest, IImagePropertyValueRequest
{
    /// <summary>
    /// Null by default, unlike the GUID request's empty string.
    /// </summary>
    public string? Value { get; set; }
}

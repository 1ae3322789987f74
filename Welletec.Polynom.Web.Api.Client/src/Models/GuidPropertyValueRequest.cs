/*
 * Identifier request carrying a GUID property value as a string.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IGuidPropertyValueRequest" />
public class GuidPropertyValueRequest : IdentifierRequest, IGuidPropertyValueRequest
{
    /// <summary>
    /// Defaults to empty rather than null; the format is not checked here.
    /// </summary>
    public string Value { get; set; } = string.Empty;
}

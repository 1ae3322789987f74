/*
 * GUID property value that carries the identifier as text.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IGuidPropertyValue" />
public class GuidPropertyValue : PropertyValue, IGuidPropertyValue
{
    /// <summary>
    /// Starts as an empty string, not null.
    /// </summary>
    public string Value { get; set; } = string.Empty;
}

/*
 * Identifier request carrying an integer property value.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IIntegerPropertyValueRequest" />
public class IntegerPropertyValueRequest : IdentifierRequest, IIntegerPropertyValueRequest
{
    /// <summary>
    /// Nullable, so a request can carry no value at all, which is distinct from zero.
    /// </summary>
    public int? Value { get; set; }
}

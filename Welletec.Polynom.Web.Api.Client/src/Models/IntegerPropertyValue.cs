/*
 * Integer property value.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IIntegerPropertyValue" />
public class IntegerPropertyValue : PropertyValue, IIntegerPropertyValue
{
    /// <summary>
    /// Nullable with no initializer; it is a separate property from the inherited IsNull flag.
    /// </summary>
    public int? Value { get; set; }
}

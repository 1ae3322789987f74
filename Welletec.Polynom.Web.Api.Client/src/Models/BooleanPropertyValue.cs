#nullable enable

using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IBooleanPropertyValue" />
public class BooleanPropertyValue : PropertyValue, IBooleanPropertyValue
{
    /// <inheritdoc cref="IBooleanPropertyValue.Value" />
    public bool? Value { get; set; }
}

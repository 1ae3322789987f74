/*
 * Request-side numeric value; it extends IIdentifierRequest rather than IPropertyValue.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Значение настраиваемого свойства с типом Число
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(DoublePropertyValueRequest))]
public interface IDoublePropertyValueRequest : IIdentifierRequest
{
    /// <summary>
    /// Same wrapper type as the read-side value.
    /// </summary>
    IDoubleValue? Value { get; set; }
}

/*
 * Request-side counterpart of the date-time property value; it extends IIdentifierRequest instead
 * of IPropertyValue.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Значение настраиваемого свойства с типом Дата-время
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(DateTimePropertyValueRequest))]
public interface IDateTimePropertyValueRequest : IIdentifierRequest
{
    /// <summary>
    /// Same nullable wrapper type as in the value contract.
    /// </summary>
    IDateTimeValue? Value { get; set; }
}

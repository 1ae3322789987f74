using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Значение свойства типа "перечисление значений типа <see cref="bool"/>".
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(EnumBoolPropertyValue))]
public interface IEnumBoolPropertyValue : IPropertyValue
{
    IEnumBoolItem? Value { get; set; }
}

using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Запрос на получение значения свойства типа "перечисление значений типа <see cref="bool"/>".
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(EnumBoolPropertyValueRequest))]
public interface IEnumBoolPropertyValueRequest : IIdentifierRequest
{
    bool? Value { get; set; }
}

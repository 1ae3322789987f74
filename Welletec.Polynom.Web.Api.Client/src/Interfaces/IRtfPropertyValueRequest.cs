using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс - Тело запроса на добавление значения типа RTF.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(RtfPropertyValueRequest))]
public interface IRtfPropertyValueRequest : IIdentifierRequest
{
    /// <summary>
    /// Значение.
    /// </summary>
    public string? Value { get; set; }
}

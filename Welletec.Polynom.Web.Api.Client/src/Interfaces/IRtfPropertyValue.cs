using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс - Значение свойства типа RTF.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(RtfPropertyValue))]
public interface IRtfPropertyValue : IPropertyValue, IHaveId
{
    /// <summary>
    /// Значение.
    /// </summary>
    string? Value { get; set; }
}

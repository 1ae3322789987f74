/*
 * Wraps a DateTime together with a UseTime flag, serialized through DateTimeValue.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Класс инкапсулирует значение Дата-время
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(DateTimeValue))]
public interface IDateTimeValue
{
    /// <summary>
    /// Stored next to the value; Value itself always carries a time-of-day component.
    /// </summary>
    bool UseTime { get; set; }
    DateTime Value { get; set; }
}

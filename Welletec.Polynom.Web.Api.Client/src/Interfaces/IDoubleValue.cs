/*
 * Numeric value wrapper that holds a value, minimum and maximum bounds, upper and lower
 * tolerances, a measure unit and a mode.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Класс инкапсулирует значение числового типа
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(DoubleValue))]
public interface IDoubleValue
{
    double? LowerTolerance { get; set; }
    double? MaxValue { get; set; }
    IIdentifiableObject? MeasureUnit { get; set; }
    double? MinValue { get; set; }
    /// <summary>
    /// The only non-nullable member; every other number and the unit may be null.
    /// </summary>
    DoublePropertyMode Mode { get; set; }
    double? UpperTolerance { get; set; }
    double? Value { get; set; }
}

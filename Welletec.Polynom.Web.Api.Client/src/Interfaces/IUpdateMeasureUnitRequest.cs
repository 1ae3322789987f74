/*
 * Update of a measure unit's codes, designations and name, and of the factor and offset values
 * relating it to the basic unit.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс UpdateMeasureUnitRequest
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(UpdateMeasureUnitRequest))]
public interface IUpdateMeasureUnitRequest : IUpdateRequest
{
    Optional<string> Code { get; set; }
    Optional<string> CodeOkei { get; set; }
    Optional<string> Designation { get; set; }
    Optional<double> FromBasicFactor { get; set; }
    /// <summary>
    /// FromBasicOffset alone is a plain nullable double rather than Optional, so an absent offset
    /// is expressed as null.
    /// </summary>
    double? FromBasicOffset { get; set; }
    Optional<string> InternationalDesignationOkei { get; set; }
    Optional<string> InternationalLiteralDesignation { get; set; }
    Optional<string> LiteralDesignation { get; set; }
    Optional<string> Name { get; set; }
}

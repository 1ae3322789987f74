/*
 * Numeric property definition that may point to a measure entity, serialized through
 * DoublePropertyDefinition.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Настраиваемое свойство с типом Число
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(DoublePropertyDefinition))]
public interface IDoublePropertyDefinition : IPropertyDefinition
{
    /// <summary>
    /// Nullable, so a numeric property without a measure entity leaves it empty.
    /// </summary>
    IIdentifiableObject? MeasureEntity { get; set; }
}

/*
 * A property source of a contract, with an absolute code, a property type and optional defaults
 * for unit and value.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Источник свойства понятия
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(ContractPropertySource))]
public interface IContractPropertySource : IContractPropertySourceBase, IHaveAbsoluteCode
{
    IPropertySource? PropertySource { get; set; }
    IMeasureUnit? DefaultMeasureUnit { get; set; }
    IPropertyValue? DefaultPropertyValue { get; set; }
    /// <summary>
    /// Null is 0, so an unset type reads as Null.
    /// </summary>
    PropertyType Type { get; set; }
    /// <summary>
    /// Held only by identity, while the default unit is a full measure unit.
    /// </summary>
    IIdentifiableObject? MeasureEntity { get; set; }
}

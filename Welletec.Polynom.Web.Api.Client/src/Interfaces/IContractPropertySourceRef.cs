/*
 * Extends the base property source with references that place it in a property container. These
 * are the property source itself, the default unit and value, the owning concept and an appointed
 * formula, and every one of them is nullable.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Источник свойства понятия в контейнере свойств
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(ContractPropertySourceRef))]
public interface IContractPropertySourceRef : IContractPropertySourceBase
{
    IPropertySourceRef? PropertySource { get; set; }
    IMeasureUnit? DefaultMeasureUnit { get; set; }
    IIdentifiableObject? DefaultPropertyValue { get; set; }
    INamedObject? OwnerContract { get; set; }
    INamedObject? AppointedFormula { get; set; }
}

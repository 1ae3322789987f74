/*
 * A response that returns one property reference inside the property owner container it extends.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Ответ со свойством
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(PropertyResponse))]
public interface IPropertyResponse : IPropertyOwnerContainer
{
    IPropertyRef Property { get; set; }
}

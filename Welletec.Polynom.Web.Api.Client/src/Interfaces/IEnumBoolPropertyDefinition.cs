/*
 * A property definition for a bool enumeration that can also act as a row property definition;
 * Items lists its entries.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Тип свойства "Перечисление" типа <see cref="bool"/>.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(EnumBoolPropertyDefinition))]
public interface IEnumBoolPropertyDefinition : IPropertyDefinition, IRowPropertyDefinition
{
    /// <summary>
    /// Nullable, so a definition may arrive with no item list at all.
    /// </summary>
    List<IEnumBoolItem>? Items { get; set; }
}

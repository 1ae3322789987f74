/*
 * A boolean enumeration item: an item with a description from the base interface, plus the bool
 * value it stands for.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Элемент перечисления типа <see cref="bool"/>.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(EnumBoolItem))]
public interface IEnumBoolItem : IEnumWithDescriptionItem
{
    bool Value { get; set; }
}

/*
 * Element catalog contract with description and id traits, an entry flag and an optional
 * reference.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Класс представляет объект типа "Каталог элементов"
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(ElementCatalog))]
public interface IElementCatalog : IClassifiableCatalog, IHaveDescription, IHaveId
{
    bool? IsEntry { get; set; }
    /// <summary>
    /// Nullable here, although ICreateElementCatalogRequest requires a reference.
    /// </summary>
    IIdentifiableObject? Reference { get; set; }
}

/*
 * Element model contract with classifiable, applicability and id traits, plus material and
 * assortment flags.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Класс представляет объект типа "Элемент"
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(Element))]
public interface IElement : IClassifiableObject, IHaveApplicability, IHaveId
{
    bool IsAssortmentInstancesOwner { get; set; }
    bool IsMaterial { get; set; }
    /// <summary>
    /// Only an identifier, whereas a document's owner group is a named object.
    /// </summary>
    IIdentifiableObject? OwnerGroup { get; set; }
}

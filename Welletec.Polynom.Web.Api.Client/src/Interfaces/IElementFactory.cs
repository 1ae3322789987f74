/*
 * Element factory contract: an identifiable object with codes that owns a list of factory tables.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Класс представляет объект типа "Фабрика элементов"
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(ElementFactory))]
public interface IElementFactory : IIdentifiableObject, IHaveAbsoluteCode, IHaveCode
{
    /// <summary>
    /// Each entry is one table of this factory.
    /// </summary>
    List<IElementFactoryTable> Tables { get; set; }
}

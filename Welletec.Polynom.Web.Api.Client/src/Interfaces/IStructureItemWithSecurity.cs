using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс структурного элемента с ограничением доступа
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(StructureItemWithSecurity))]
public interface IStructureItemWithSecurity : IAccessControlObject
{
    /// <summary>
    /// Структура ограничения доступа к структурному элементу
    /// </summary>
    IIdentifiableObject? Security { get; set; }
}

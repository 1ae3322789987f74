using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс ограничения доступа к структурному элементу
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(StructureSecurity))]
public interface IStructureSecurity : IAccessControlObject
{
    /// <summary>
    /// Объект с установленными правами доступа
    /// </summary>
    IStructureItemWithSecurity? StructureItem { get; set; }
}

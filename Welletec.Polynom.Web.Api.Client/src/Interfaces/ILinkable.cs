using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  /// <summary>
  /// Интерфейс Объект на связи
  /// </summary>
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(Linkable))]
  public interface ILinkable : IAccessControlObject, IHaveWriteAccess, IIdentifiableObject
  {
    /// <summary>
    /// Связанный объект
    /// </summary>
    IIdentifiableObject? LinkedElement { get; set; }

    /// <summary>
    /// Владелец элемента:  если Null, то группа относится к иерархии узлов, если Не Null -
    /// к ролям классификации. ObjectId [-2147483648:2147483647];
    /// TypeId [Undefined = 0, Document = 1, Class = 2, Display = 4, ViewAssociablePart = 8,
    /// ElementsStructureRoot = 21, LinkDefinition = 25, LinkDescription = 26 ]
    /// </summary>
    IIdentifiableObject OwnerGroup { get; set; }
  }
}

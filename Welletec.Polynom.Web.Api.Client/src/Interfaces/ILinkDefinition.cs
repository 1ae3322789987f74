using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  /// <summary>
  /// Интерфейс Определение связи
  /// </summary>
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(LinkDefinition))]
  public interface ILinkDefinition : IAccessControlObject, IHaveWriteAccess, IIdentifiableObject, IHaveId, IHaveCode,IHaveName , IHaveDescription, IHaveAbsoluteCode
  {
    /// <summary>
    /// Конец определения, к которому осуществляется переход
    /// </summary>
    ILinkDefinitionEnd? Destination { get; set; }

    /// <summary>
    /// Признак совместимости связи
    /// </summary>
    LinkDefinitionDirection Direction { get; set; }

    /// <summary>
    /// Множественность определения связи
    /// </summary>
    LinkDefinitionMultiplicity Multiplicity { get; set; }

    /// <summary>
    /// Объект, которому принадлежит группа:
    /// Если Null, то группа относится к узлу иерархии,
    /// Если Не Null, то группа относится к ролям классификации,
    /// ObjectId [-2147483648...2147483647]
    /// TypeId =
    ///   Undefined = 0,
    ///   Document = 1,
    ///   Class = 2,
    ///   Display = 4,
    ///   ViewAssociablePart = 8,
    ///   ElementsStructureRoot = 21,
    ///   LinkDefinition = 25,
    ///   LinkDescription = 26
    /// </summary>
    IIdentifiableObject OwnerGroup { get; set; }

    /// <summary>
    /// Источник связи
    /// </summary>
    ILinkDefinitionEnd? Source { get; set; }

    /// <summary>
    /// Признак использования: true - определение связи может использоваться для фильтрации в запросе; false - не может
    /// </summary>
    bool UseForFiltering { get; set; }
  }
}

using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  /// <summary>
  /// Интерфейс Входные данные запроса узла и его диапазона дерева области видимости на связи
  /// </summary>
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(LinkScopesNodeRequest))]
  public interface ILinkScopesNodeRequest : IWebApiRequest
  {
    /// <summary>
    /// Определение связи, для которой строится дерево. Идентификатор [-2147483648...2147483647]
    /// </summary>
    int ElementId { get; set; }

    /// <summary>
    /// Id текущего узла или 0, если требуется дерево с пустым узлом. Идентификатор [-2147483648...2147483647]
    /// </summary>
    int ObjectId { get; set; }

    /// <summary>
    /// TypeId текущего узла или 0, если требуется дерево с пустым узлом. [Undefined = 0, Document = 1,
    ///   Class = 2, Display = 4, ViewAssociablePart = 8, ElementsStructureRoot = 21, LinkDefinition = 25, LinkDescription = 26]
    /// </summary>
    IdentifiableObjectType TypeId { get; set; }
  }
}

using System.Collections.Generic;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  /// <summary>
  /// Интерфейс Узел дерева связи
  /// </summary>
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(LinkTreeNode))]
  public interface ILinkTreeNode : IApplicableTreeNode
  {
    /// <summary>
    /// Связь. При запросе диапазона связей/узлов схемы не вернется
    /// </summary>
    ILink? Link { get; set; }

    /// <summary>
    /// Экземпляр связи или Null. Если Null - узел определения связи.
    /// В случае, если в вершине определения указано "Одно вхождение связи",
    /// а вхождение уже существует, параметр не будет содержать узлов
    /// </summary>
    IIdentifiableObject? LinkInstance { get; set; }

    /// <summary>
    /// Кратность определения связи: для элемента - элемент и элемент в связи, для конструкции - конструкция и вхождение связи
    /// </summary>
    LinkEndMultiplicity Multiplicity { get; set; }

    /// <summary>
    /// Путь от корня дерева узла. ObjectId [-2147483648...2147483647]; TypeId = 0– заполняется всегда
    /// </summary>
    List<INamedObject>? Path { get; set; }

    /// <summary>
    /// Общее количество объектов
    /// </summary>
    int TotalElementsCount { get; set; }
  }
}

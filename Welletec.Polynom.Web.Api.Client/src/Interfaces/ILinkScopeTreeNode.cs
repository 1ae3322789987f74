using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  /// <summary>
  /// Интерфейс Узел дерева области видимости на связи
  /// </summary>
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(LinkScopeTreeNode))]
  public interface ILinkScopeTreeNode : ITreeNode
  {
    /// <summary>
    /// Признак направленности связи
    /// </summary>
    LinkDefinitionDirection Direction { get; set; }

    /// <summary>
    /// Наименование конца связи, связанного с другим объектом
    /// </summary>
    string OtherEndName { get; set; }

    /// <summary>
    /// Сокращение, по которому можно сослаться на имя связи
    /// </summary>
    string RefersAs { get; set; }

    /// <summary>
    /// Имя перехода
    /// </summary>
    string ThisEndName { get; set; }
  }
}

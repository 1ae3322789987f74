using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  /// <summary>
  /// Интерфейс Входные данные запроса на получение классификации связей, для конкретизации иерархии 
  /// данных (2-ой уровень)
  /// </summary>
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(LinkScopesTreeNodeChildrenRequest))]
  public interface ILinkScopesTreeNodeChildrenRequest : ILinkScopesTreeRequest
  {
    /// <summary>
    /// Конца <see cref="ILinkDefinitionEnd"/> определения связи все еще неизвестен.
    /// <para> Неполный путь для данной связи, указывает путь к родительскому узлу </para>
    /// или атрибут источника для получения пустого дерева, если параметр пуст. (Вычисляемый параметр – зависит от запроса)
    /// </summary>
    IIdentifiableObject? NodeObject { get; set; }
  }
}

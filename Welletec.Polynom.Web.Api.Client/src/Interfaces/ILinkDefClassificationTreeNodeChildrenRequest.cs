using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  /// <summary>
  /// Интерфейс Входные данные запроса на получение классификации связей, которые имеют определения
  /// с определенным видом применимости, для определения иерархии данных (2-ой уровень)
  /// </summary>
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(LinkDefClassificationTreeNodeChildrenRequest))]
  public interface ILinkDefClassificationTreeNodeChildrenRequest : ILinkDefClassificationTreeRequest
  {
    /// <summary>
    /// Конец определения связи все еще неизвестен. Неполный путь для данной свзязи, указывает путь
    /// к родительскому узлу или атрибут источника для получения пуcтого дерева, если параметр пуст
    /// ( Вычисляемый параметр – зависит от запроса)
    /// </summary>
    IIdentifiableObject? NodeObject { get; set; }

    /// <summary>
    /// Номер страницы
    /// </summary>
    int PageNumber { get; set; }

    /// <summary>
    /// Размер страницы
    /// </summary>
    int PageSize { get; set; }
  }
}

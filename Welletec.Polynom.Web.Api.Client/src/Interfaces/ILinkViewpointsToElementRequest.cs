using System.Collections.Generic;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  /// <summary>
  /// Интерфейс Входные данные запроса на связывание элемента-владельца с несколькими представлениями
  /// </summary>
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(LinkViewpointsToElementRequest))]
  public interface ILinkViewpointsToElementRequest : IWebApiRequest
  {
    /// <summary>
    /// Объект типа Элемент, на вхождение которого необходимо добавить связи
    /// </summary>
    IIdentifiableObject Element { get; set; }

    /// <summary>
    /// Список объектов типа Представление для добавления
    /// </summary>
    List<IIdentifiableObject> Viewpoints { get; set; }
  }
}

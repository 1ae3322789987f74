using System.Collections.Generic;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  /// <summary>
  /// Интерфейс Входные данные запроса на связывание нескольких элементов с представлением
  /// </summary>
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(LinkElementsToViewpointRequest))]
  public interface ILinkElementsToViewpointRequest : IWebApiRequest
  {
    /// <summary>
    /// Список объектов типа Элемент, которые необходимо добавить на связь
    /// </summary>
    List<IIdentifiableObject> Elements { get; set; }

    /// <summary>
    /// Представление, которому надо добавить связь на элементы
    /// </summary>
    IIdentifiableObject Viewpoint { get; set; }
  }
}

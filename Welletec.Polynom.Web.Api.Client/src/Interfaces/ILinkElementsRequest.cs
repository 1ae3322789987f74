using System.Collections.Generic;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  /// <summary>
  /// Интерфейс Входные данные запроса на связывание нескольких элементов с элементом-владельцем
  /// </summary>
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(LinkElementsRequest))]
  public interface ILinkElementsRequest : IWebApiRequest
  {
    /// <summary>
    /// Объект типа Элемент-владелец, которому надо добавить связь на элементы
    /// </summary>
    IIdentifiableObject Element { get; set; }

    /// <summary>
    /// Список объектов типа Элемент, которые необходимо добавить на связь
    /// </summary>
    List<IIdentifiableObject> ElementToLinks { get; set; }

    /// <summary>
    /// Объект типа Определение связи
    /// </summary>
    IIdentifiableObject LinkDefinitionEnd { get; set; }
  }
}

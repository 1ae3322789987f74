using System.Collections.Generic;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  /// <summary>
  /// Интерфейс Входные данные запроса на связывание нескольких материалов с сортаментом
  /// в конструкторской спецификации
  /// </summary>
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(LinkMaterialsRequest))]
  public interface ILinkMaterialsRequest : IWebApiRequest
  {
    /// <summary>
    /// Объект типа Сортамент, с которым связаны материалы
    /// </summary>
    IIdentifiableObject Assortment { get; set; }

    /// <summary>
    /// Список объектов типа Материал для добавления на связь
    /// </summary>
    List<IIdentifiableObject> Materials { get; set; }

    /// <summary>
    /// Объект типа Спецификация (СП, РП, ВП)
    /// </summary>
    IIdentifiableObject StandardSpecificationsDocument { get; set; }
  }
}

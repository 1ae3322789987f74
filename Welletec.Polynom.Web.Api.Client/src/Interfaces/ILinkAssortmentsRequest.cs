using System.Collections.Generic;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  /// <summary>
  /// Интерфейс Входные данные запроса на связывание материала с сортаментом
  /// </summary>
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(LinkAssortmentsRequest))]
  public interface ILinkAssortmentsRequest : IWebApiRequest
  {
    /// <summary>
    /// Список объектов типа Сортамент для добавления на связь
    /// </summary>
    List<IIdentifiableObject> Assortments { get; set; }

    /// <summary>
    /// Объект типа Материал, на вхождение связи которого в спецификацию добавляются объекты
    /// типа Сортамент
    /// </summary>
    IIdentifiableObject Material { get; set; }

    /// <summary>
    /// Объект типа Спецификация (СП, РП, ВП)
    /// </summary>
    IIdentifiableObject StandardSpecificationsDocument { get; set; }
  }
}

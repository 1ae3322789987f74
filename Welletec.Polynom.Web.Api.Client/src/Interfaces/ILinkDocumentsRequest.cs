using System.Collections.Generic;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  /// <summary>
  /// Интерфейс Входные данные запроса на связывание нескольких документов с документом-владельцем
  /// </summary>
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(LinkDocumentsRequest))]
  public interface ILinkDocumentsRequest : IWebApiRequest
  {
    /// <summary>
    /// Список объектов типа Документ для добавления, на вхождение связи которых необходимо добавить объекты
    /// </summary>
    List<IIdentifiableObject> DocumentObjects { get; set; }

    /// <summary>
    /// Объект типа Документ-владелец, которому надо добавить свойства
    /// </summary>
    IIdentifiableObject DocumentOwnerObject { get; set; }
  }
}

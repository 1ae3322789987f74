using System.Collections.Generic;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  /// <summary>
  /// Интерфейс Входные данные запроса на связывание документа с несколькими документами-владельцами
  /// </summary>
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(LinkDocumentOwnersRequest))]
  public interface ILinkDocumentOwnersRequest : IWebApiRequest
  {
    /// <summary>
    /// Объект типа Документ, на вхождение связи которого необходимо добавить объекты
    /// </summary>
    IIdentifiableObject Document { get; set; }

    /// <summary>
    /// Список объектов типа Документ для добавления
    /// </summary>
    List<IIdentifiableObject> DocumentOwners { get; set; }
  }
}

using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  /// <summary>
  /// Интерфейс Входные данные запроса на получение списка связанных объектов
  /// </summary>
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(LinkedElementsRequest))]
  public interface ILinkedElementsRequest : IWebApiRequest
  {
    /// <summary>
    /// Объект, информацию о котором необходимо получить
    /// </summary>
    IIdentifiableObject Element { get; set; }

    /// <summary>
    /// Конец определения связи, по которой необходимо получить список объектов
    /// </summary>
    IIdentifiableObject LinkDefinitionEnd { get; set; }
  }
}

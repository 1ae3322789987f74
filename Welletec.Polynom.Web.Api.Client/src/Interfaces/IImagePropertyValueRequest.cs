using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  /// <summary>
  /// Интерфейс Входные данные запроса с идентификатором и значением свойства типа изображение
  /// </summary>
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(ImagePropertyValueRequest))]
  public interface IImagePropertyValueRequest : IIdentifierRequest
  {
    /// <summary>
    /// Значение свойства
    /// </summary>
    string? Value { get; set; }
  }
}

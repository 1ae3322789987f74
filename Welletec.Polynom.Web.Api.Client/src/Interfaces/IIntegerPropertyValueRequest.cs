using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  /// <summary>
  /// Интерфейс Входные данные запроса с идентификатором и целочисленным значением свойства
  /// </summary>
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(IntegerPropertyValueRequest))]
  public interface IIntegerPropertyValueRequest : IIdentifierRequest
  {
    /// <summary>
    /// Целочисленное значение
    /// </summary>
    int? Value { get; set; }
  }
}

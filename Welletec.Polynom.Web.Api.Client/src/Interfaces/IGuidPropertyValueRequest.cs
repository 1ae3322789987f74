using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  /// <summary>
  /// Интерфейс Входные данные запроса с идентификатором и значением свойства типа GUID
  /// </summary>
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(GuidPropertyValueRequest))]
  public interface IGuidPropertyValueRequest : IIdentifierRequest
  {
    /// <summary>Значения свойства [00000000-0000-0000-0000-000000000000:ffffffff-ffff-ffff-ffff-ffffffffffff]</summary>
    string Value { get; set; }
  }
}

using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  /// <summary>
  /// Интерфейс Свойство типа GUID
  /// </summary>
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(GuidPropertyValue))]
  public interface IGuidPropertyValue : IPropertyValue
  {
    /// <summary>Значения свойства [00000000-0000-0000-0000-000000000000:ffffffff-ffff-ffff-ffff-ffffffffffff]</summary>
    string Value { get; set; }
  }
}

using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  /// <summary>
  /// Интерфейс Идентификатор объекта
  /// </summary>
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(HaveId))]
  public interface IHaveId
  {
    /// <summary>Идентификатор объекта [00000000-0000-0000-0000-000000000000:ffffffff-ffff-ffff-ffff-ffffffffffff]</summary>
    string Id { get; set; }
  }
}

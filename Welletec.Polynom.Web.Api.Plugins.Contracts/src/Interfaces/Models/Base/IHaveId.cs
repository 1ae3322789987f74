using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;

namespace Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base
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

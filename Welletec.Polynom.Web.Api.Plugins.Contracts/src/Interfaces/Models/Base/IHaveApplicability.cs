using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;

namespace Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base
{
  /// <summary>
  /// Интерфейс Применимость объекта
  /// </summary>
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(HaveApplicability))]
  public interface IHaveApplicability
  {
    /// <summary>
    /// Применимость объекта
    /// </summary>
    Applicability Applicability { get; set; }
  }
}

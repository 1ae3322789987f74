using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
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

using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;

namespace Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base
{
  /// <summary>
  /// Интерфейс Иконка объекта
  /// </summary>
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(HaveIcon))]
  public interface IHaveIcon
  {
    /// <summary>Код иконки объекта [-2147483648:2147483647]</summary>
    int IconCode { get; set; }

    /// <summary>Цвет иконки объекта в ARGB</summary>
    int? IconColor { get; set; }
  }
}

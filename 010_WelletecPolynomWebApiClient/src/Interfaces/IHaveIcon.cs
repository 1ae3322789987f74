using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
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

using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Полный код объекта
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(HaveAbsoluteCode))]
public interface IHaveAbsoluteCode
{
  /// <summary>
  /// Полный код объекта ('.' - родитель)
  /// </summary>
  string AbsoluteCode { get; set; }
}

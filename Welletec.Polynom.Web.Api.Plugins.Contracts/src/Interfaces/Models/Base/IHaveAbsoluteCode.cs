using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;

namespace Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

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

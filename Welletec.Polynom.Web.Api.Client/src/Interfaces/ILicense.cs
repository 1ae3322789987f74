using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Параметры лицензии для хранилища
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(License))]
public interface ILicense : IAccessControlObject, IHaveWriteAccess, IIdentifiableObject, IHaveDescription
{
  /// <summary>
  /// Признак "выпускать без ограничений"
  /// </summary>
  bool CanReleased { get; set; }

  /// <summary>
  /// Информация для использования в предупреждениях при выходе
  /// </summary>
  string Info { get; set; }
}

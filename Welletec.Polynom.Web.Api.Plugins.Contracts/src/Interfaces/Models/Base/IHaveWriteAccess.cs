using System;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;

namespace Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base
{
  /// <summary>
  /// Интерфейс Доступ к изменению объекта
  /// </summary>
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(HaveWriteAccess))]
  public interface IHaveWriteAccess
  {
    /// <summary>
    /// Доступ к изменению объекта
    /// </summary>
    [Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
    bool WriteAccess { get; set; }
  }
}

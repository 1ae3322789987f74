using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;

namespace Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base
{
  /// <summary>
  /// Интерфейс Определяет принадлежность объекта к классу
  /// (используется для типов объектов, у которых нет возможности определить
  /// класс по идентификатору или типу объекта).
  /// </summary>
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(HaveClassId))]
  public interface IHaveClassId
  {
    /// <summary>Класс объекта [00000000-0000-0000-0000-000000000000:ffffffff-ffff-ffff-ffff-ffffffffffff]</summary>
    string ClassId { get; set; }
  }
}

using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;

namespace Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base
{
  /// <summary>
  /// Интерфейс Код объекта
  /// </summary>
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(HaveCode))]
  public interface IHaveCode
  {
    /// <summary>Код объекта в рамках родителя</summary>
    string Code { get; set; }
  }
}

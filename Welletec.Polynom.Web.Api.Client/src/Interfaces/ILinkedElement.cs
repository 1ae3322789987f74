using System.Collections.Generic;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  /// <summary>
  /// Интерфейс Карточка элемента-источника для поиска данных по связям
  /// </summary>
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(LinkedElement))]
  public interface ILinkedElement : IClassifiableObject
  {
    /// <summary>
    /// Классификация единного типа, на которые ссылается элемент
    /// </summary>
    List<IClassifiableObject>? MultiCatalogedItems { get; set; }
  }
}

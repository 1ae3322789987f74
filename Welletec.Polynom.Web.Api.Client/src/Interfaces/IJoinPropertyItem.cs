using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  /// <summary>
  /// Интерфейс Описание свойства со значением для объединения
  /// </summary>
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(JoinPropertyItem))]
  public interface IJoinPropertyItem : IPropertyValueItem
  {
    /// <summary>
    /// Признак, что данное свойство отмечено для объединения
    /// </summary>
    bool IsChecked { get; set; }
  }
}

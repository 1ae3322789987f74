using System.Collections.Generic;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  /// <summary>
  /// Интерфейс Описание объекта на связи для объединения
  /// </summary>
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(JoinLinkItem))]
  public interface IJoinLinkItem
  {
    /// <summary>
    /// Признак, что данная связь источников данных отмечена для объединения
    /// </summary>
    bool IsChecked { get; set; }

    /// <summary>
    /// Признак, что документ является оригиналом и к нему необходимо добавить связи связанных элементов
    /// </summary>
    bool IsOriginal { get; set; }

    /// <summary>
    /// Конец определения связи, по которому идет объединение элементов и документов
    /// </summary>
    IIdentifiableObject LinkDefinitionEnd { get; set; }

    /// <summary>
    /// Связанные элементы (и документы)
    /// </summary>
    List<IDuplicateObjectItem> LinkedElements { get; set; }
  }
}

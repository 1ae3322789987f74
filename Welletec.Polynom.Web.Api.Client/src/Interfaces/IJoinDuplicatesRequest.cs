using System.Collections.Generic;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  /// <summary>
  /// Интерфейс Структура запроса на объединение дублирующихся объекстов
  /// </summary>
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(JoinDuplicatesRequest))]
  public interface IJoinDuplicatesRequest : IWebApiRequest
  {
    /// <summary>
    /// Документы, выполняющие другую роль в классе объединения документов, но для которых необходимо перенести связи
    /// </summary>
    List<IDuplicateObjectItem>? Documents { get; set; }

    /// <summary>
    /// Элементы для объединения
    /// </summary>
    List<IDuplicateObjectItem>? Elements { get; set; }

    /// <summary>
    /// Связи источников данных, по которым необходимо перенести связи
    /// </summary>
    List<IJoinLinkItem>? Links { get; set; }

    /// <summary>
    /// Свойства
    /// </summary>
    List<IJoinPropertyItem>? Properties { get; set; }

    /// <summary>
    /// Группа источников данных
    /// </summary>
    IAblePropertyValues? Values { get; set; }

    /// <summary>
    /// Представления, которые необходимо перенести
    /// </summary>
    List<IDuplicateObjectItem>? ViewPoints { get; set; }
  }
}

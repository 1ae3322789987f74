using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  /// <summary>
  /// Интерфейс Входные данные запроса для получения узла дерева связи
  /// </summary>
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(LinkTreeNodeRequest))]
  public interface ILinkTreeNodeRequest : IWebApiRequest
  {
    /// <summary>
    /// [-2147483648...2147483647]
    /// Определение связи для построения дерева или экземпляр связи.
    /// С корректными ObjectId и TypeId, по данному типу входному типу будет определено, в каком ключе
    /// будет получение результата - без узла "Экземпляр связи" или с ним  
    /// </summary>
    int ElementId { get; set; }

    /// <summary>
    /// [-2147483648...2147483647]
    /// Конец определения связи, по которой необходимо получить список объектов
    /// </summary>
    int LinkDefinitionEndId { get; set; }

    /// <summary>
    /// [-2147483648...2147483647]
    /// Необязательный параметр, отвечающий за общий принадлежность элементов по документу.
    /// Если - 0, то результат игнорирует документную принадлежность. При указании Id конкретного
    /// документа, результаты ограничиваются областью видимости документа
    /// </summary>
    int ObjectId { get; set; }

    /// <summary>
    /// Необязательный параметр, необходимо задавать его в случае, если ObjectId не ноль.
    /// Указывает на TypeId объекта.
    /// Undefined = 0, Document = 1, Class = 2, Display = 4, ViewAssociablePart = 8,
    /// ElementsStructureRoot = 21, LinkDefinition = 25, LinkDescription = 26
    /// </summary>
    IdentifiableObjectType TypeId { get; set; }
  }
}

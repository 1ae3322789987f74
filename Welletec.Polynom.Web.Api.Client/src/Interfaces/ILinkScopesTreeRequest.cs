using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  /// <summary>
  /// Интерфейс Входные данные запроса на получение классификации связей, которые имеют определения
  /// с определенным видом применимости, для определения иерархии данных (1-ый уровень)
  /// </summary>
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(LinkScopesTreeRequest))]
  public interface ILinkScopesTreeRequest : IPaginatedRequest
  {
    /// <summary>
    /// Связи, для которых необходимо получить дерево
    /// </summary>
    int ElementId { get; set; }

    /// <summary>
    /// Список значений необходимых атрибутов узлов, используется для корректировки атрибутов узлов
    /// (Инициализация свойства задается значением перечисления TreeFilterOptions: [-2147483648:2147483647]
    /// Opened = 1, HasApplicableLinkDef = 2, HasClassifiableObjects = 4, HasInheritedClassifiableObjects = 8)
    /// </summary>
    TreeFilterOptions FilterOptions { get; set; }

    /// <summary>
    /// Необходимо для иерархии наименований. Значение отбора, которое необходимо для фильтрации связей по их
    /// имени (Привести к нижнему регистру, использовать такой метод в свойстве - ToLower ())
    /// ( Вычисляемый параметр – зависит от запроса)
    /// </summary>
    string? FilterString { get; set; }

    /// <summary>
    /// Необходимо для отображения иерархии сущностей на связи. Кол-во сущностей на связи является отображаемым
    /// данным, его значения коррелируется с остальными данными, диапазон значений от [-2147483648:2147483647]
    /// (OwnerGroup = 7, LinkedItemsOwnerGroup=15)
    /// (Линия обзорной структуры элементов=1, Контрольная точка =2, Документ=64)
    /// (Тип объекта за пределами области видимости документа =4, Представление=8, Конструкция=32, Не определено=128,
    /// Только прямые связи= 256, Привязка к дереву в правой панели=65536, Построение компонентных связей=1048576,
    /// Приоритет обратной связи=2097152)
    /// </summary>
    LinkDefClassificationTreeOptions Options { get; set; }
  }
}

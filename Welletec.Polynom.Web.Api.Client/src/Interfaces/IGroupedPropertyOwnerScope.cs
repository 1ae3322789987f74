using System.Collections.Generic;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  /// <summary>
  /// Интерфейс Необходимые для определения доступного набора свойств классификации и типа структуры элементов.
  /// </summary>
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(GroupedPropertyOwnerScope))]
  public interface IGroupedPropertyOwnerScope
  {
    /// <summary>
    /// Дочерние узлы
    /// </summary>
    List<IGroupedPropertyOwnerScope> GroupedOwnerScopes { get; set; }

    /// <summary>
    /// Свойство используется в пересечении или объединении всех узлов уровня.
    /// </summary>
    bool IntersectionType { get; set; }

    /// <summary>
    /// Допустимы следующие типы объектов (тип объекта задается в поле типа объекта [-2147483648:2147483647])   
    /// Документ = 19, Классификация = 20, Запрет копирования = 17, Классификатор интерфейса = 22, Связь = 12,
    /// Элемент в связи = 13, Экземпляр связи = 14, Устаревшее = 15, Свойство классификации = 16, Классификатор свойства = 18,
    /// Свойство классификации с неопределенным типом = 21, Класс эквивалентности = 23, Представление документа = 24,
    /// Представление документа в связи = 25, Область видимости на узле структуры элемента = 26
    /// </summary>
    List<IIdentifiableObject> OwnerScopes { get; set; }
  }
}

using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;


    /// <summary>
/// Объект, являющийся результатом поиска по свойствам
/// </summary>
[JsonDerivedType(typeof(PropertySearchResultObject))]
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
public partial interface IPropertySearchResultObject : IClassifiableObject
{
    /// <summary>
    /// Показывает применимость текущего объекта «Результат поиска по свойствам»
    /// </summary>
   Applicability Applicability { get; set; }

    /// <summary>
    /// Дочерние объекты «Результат поиска по свойствам» объекта родителя
    /// </summary>
   System.Collections.Generic.List<IPropertySearchResultObject>? InnerObjects { get; set; }

    /// <summary>
    /// Пути текущего объекта «Результат поиска по свойствам» из классификаций
    /// </summary>
   System.Collections.Generic.List<System.Collections.Generic.List<INamedObject>>? MultiClassificationPaths { get; set; }

    /// <summary>
    /// Информация о типе строки аналитической таблицы
    /// </summary>
   INamedObject? TableRow { get; set; }

}

using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;


    /// <summary>
/// Запрос на получение множества объектов по 2-м scope и определенному сложному условию
/// </summary>
[JsonDerivedType(typeof(PropertySearchComplexScopesRequest))]
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
public partial interface IPropertySearchComplexScopesRequest : IWebApiRequest
{
    /// <summary>
    /// Сложное условие
    /// </summary>
   IComplexConditionRequest Condition { get; set; }

    /// <summary>
    /// Объект «владелец свойств»
    /// </summary>
   IGroupedPropertyOwnerScope GroupedOwnerScope { get; set; }

    /// <summary>
    /// Индекс страницы
    /// </summary>
   int PageNumber { get; set; }

    /// <summary>
    /// Количество элементов на странице
    /// </summary>
   int PageSize { get; set; }

    /// <summary>
    /// Перечень свойств с их значениями
    /// </summary>
   IAblePropertyValuesRequest Values { get; set; }

}

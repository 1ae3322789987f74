using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;


    /// <summary>
/// Запрос для вычисления элементов дерева результатов поиска
/// </summary>
[JsonDerivedType(typeof(PropertySearchRequest))]
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
public partial interface IPropertySearchRequest : IWebApiRequest
{
    /// <summary>
    /// Сложное условие
    /// </summary>
   IComplexConditionRequest Condition { get; set; }

    /// <summary>
    /// Признак необходимости использования расширенного режима поиска в разных КОИ
    /// </summary>
   bool FastSearch { get; set; }

    /// <summary>
    /// Объект «владелец свойств»
    /// </summary>
   IIdentifiableObject OwnerScope { get; set; }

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

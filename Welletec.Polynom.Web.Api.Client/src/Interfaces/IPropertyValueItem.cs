using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;


    /// <summary>
/// Элемент PropertyValue
/// </summary>
[JsonDerivedType(typeof(PropertyValueItem))]
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
public partial interface IPropertyValueItem
{
    /// <summary>
    /// Использующее контракт
    /// </summary>
   IIdentifiableObject? Contract { get; set; }

    /// <summary>
    /// Определение
    /// </summary>
   IIdentifiableObject? Definition { get; set; }

    /// <summary>
    /// Режим расчета (для расчетных свойств)
    /// </summary>
   EvaluationMode? EvaluationMode { get; set; }

    /// <summary>
    /// Значение
    /// </summary>
   IIdentifiableObject? Value { get; set; }

}

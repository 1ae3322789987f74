using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;


    /// <summary>
/// Значение свойства
/// </summary>
[JsonDerivedType(typeof(PropertyValue))]
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
public partial interface IPropertyValue : IAccessControlObject, IHaveWriteAccess, IIdentifiableObject, IHaveId
{
    /// <summary>
    /// Определение
    /// </summary>
    /// <remarks>
    /// Не выводится в результате запроса
    /// </remarks>
   IIdentifiableObject Definition { get; set; }

    /// <summary>
    /// Тип свойства
    /// </summary>
   PropertyType Type { get; set; }

}

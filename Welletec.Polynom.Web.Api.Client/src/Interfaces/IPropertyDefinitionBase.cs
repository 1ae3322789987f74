using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;
namespace Welletec.Polynom.Web.Api.Client.Interfaces;


    /// <summary>
/// Базовый класс для определения/вложенности
/// </summary>
[JsonDerivedType(typeof(PropertyDefinitionBase))]
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
public partial interface IPropertyDefinitionBase : IAccessControlObject, IHaveWriteAccess, IIdentifiableObject, IHaveAbsoluteCode, IHaveCode, INamedObject, IHaveName
{
    /// <summary>
    /// Тип свойства
    /// </summary>
   PropertyType Type { get; set; }

}

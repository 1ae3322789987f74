using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;


    /// <summary>
/// Информация о владельце свойств
/// </summary>
[JsonDerivedType(typeof(PropertyOwnerResponse))]
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
public partial interface IPropertyOwnerResponse : IPropertyOwnerContainer
{
    /// <summary>
    /// Владелец свойства
    /// </summary>
   IPropertyOwnerRef? PropertyOwner { get; set; }

}

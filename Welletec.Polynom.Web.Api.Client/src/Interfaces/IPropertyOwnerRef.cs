using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;


    /// <summary>
/// Ссылка на объект владелец свойств
/// </summary>
[JsonDerivedType(typeof(PropertyOwnerRef))]
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
public partial interface IPropertyOwnerRef : IAccessControlObject, IHaveWriteAccess, IIdentifiableObject, IHaveId
{
    /// <summary>
    /// Свойства объекта
    /// </summary>
   System.Collections.Generic.List<IPropertyRef> Properties { get; set; }

}

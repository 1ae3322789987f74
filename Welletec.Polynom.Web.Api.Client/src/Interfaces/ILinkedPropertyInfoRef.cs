using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;


    /// <summary>
/// Ссылка на LinkedPropertyInfo
/// </summary>
[JsonDerivedType(typeof(LinkedPropertyInfoRef))]
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
public partial interface ILinkedPropertyInfoRef : IAccessControlObject, IHaveWriteAccess, IIdentifiableObject
{
    /// <summary>
    /// Связываемый объект
    /// </summary>
   IIdentifiableObject? LinkableItem { get; set; }

    /// <summary>
    /// Конец объекта связывания
    /// </summary>
   IIdentifiableObject LinkDefinitionEnd { get; set; }

}

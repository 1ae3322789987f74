using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;


    /// <summary>
/// Значение разрешения для роли
/// </summary>
[JsonDerivedType(typeof(PermissionItem))]
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
public partial interface IPermissionItem : IAccessControlObject, IHaveWriteAccess, IIdentifiableObject
{
    /// <summary>
    /// Разрешение
    /// </summary>
   IIdentifiableObject Permission { get; set; }

    /// <summary>
    /// Роль
    /// </summary>
   IRole Role { get; set; }

    /// <summary>
    /// Значение разрешения для роли
    /// </summary>
   bool? Value { get; set; }

}

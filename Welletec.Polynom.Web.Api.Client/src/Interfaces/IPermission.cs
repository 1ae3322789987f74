using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;


    /// <summary>
/// Разрешение
/// </summary>
[JsonDerivedType(typeof(Permission))]
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
public partial interface IPermission : IAccessControlObject, IHaveWriteAccess, IIdentifiableObject, IHaveCode, IHaveDescription, IHaveId, INamedObject, IHaveName
{
    /// <summary>
    /// Есть ли у текущего пользователя данное разрешение
    /// </summary>
   bool? CurrentUserHasPermission { get; set; }

}

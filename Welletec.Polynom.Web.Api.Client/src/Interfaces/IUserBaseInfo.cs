/*
 * Reduced user contract holding only login, full name, photo flag and administrator flag over the
 * id and access-control members; UserBaseInfo is its registered type.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(UserBaseInfo))]
public interface IUserBaseInfo : IAccessControlObject, IHaveId
{
    string FullName { get; set; }
    bool HasPhoto { get; set; }
    bool IsAdministrator { get; set; }
    string Login { get; set; }
}

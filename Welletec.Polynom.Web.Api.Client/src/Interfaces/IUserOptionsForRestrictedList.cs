/*
 * Read-side option for one restricted list: a non-nullable enabled flag and the list itself, which
 * may be null; UserOptionsForRestrictedList is its registered type.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(UserOptionsForRestrictedList))]
public interface IUserOptionsForRestrictedList : IAccessControlObject
{
    bool IsEnabled { get; set; }
    IRestrictedList? RestrictedList { get; set; }
}

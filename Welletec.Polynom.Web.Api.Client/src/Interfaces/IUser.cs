/*
 * Full user record contract, joining the access-control, code, description, external-id and id
 * contracts with profile fields, positions and roles; User is its one registered derived type.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(User))]
public interface IUser : IAccessControlObject, IHaveCode, IHaveDescription, IHaveExternalId, IHaveId
{
    string AdditionalInfo { get; set; }
    string Email { get; set; }
    string FirstName { get; set; }
    string FullName { get; set; }
    bool HasPhoto { get; set; }
    string Im { get; set; }
    /// <summary>
    /// Non-nullable here, while IUpdateUserRequest carries it as bool?.
    /// </summary>
    bool IsAdministrator { get; set; }
    string LastName { get; set; }
    string Login { get; set; }
    string Patronymic { get; set; }
    string Phone { get; set; }
    List<IPosition> Positions { get; set; }
    List<IRole> Roles { get; set; }
    string Web { get; set; }
}

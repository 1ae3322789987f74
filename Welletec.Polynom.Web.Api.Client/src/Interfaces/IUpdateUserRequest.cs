/*
 * Request contract for editing a user's profile fields, with the user named by Identifier;
 * UpdateUserRequest is its one registered derived type.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(UpdateUserRequest))]
public interface IUpdateUserRequest : IWebApiRequest
{
    string AdditionalInfo { get; set; }
    string Email { get; set; }
    string FirstName { get; set; }
    IIdentifiableObject Identifier { get; set; }
    string Im { get; set; }
    /// <summary>
    /// The only nullable member here, while IUser holds the same flag as a plain bool; the strings
    /// carry no Optional wrapper.
    /// </summary>
    bool? IsAdministrator { get; set; }
    string LastName { get; set; }
    string Patronymic { get; set; }
    string Phone { get; set; }
    string Web { get; set; }
}

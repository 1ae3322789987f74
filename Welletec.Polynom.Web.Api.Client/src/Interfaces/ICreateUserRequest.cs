/*
 * Request contract for creating a user from a login and a password, serialized through
 * CreateUserRequest.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Запрос создания пользователя
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(CreateUserRequest))]
public interface ICreateUserRequest : IWebApiRequest
{
    string Login { get; set; }
    /// <summary>
    /// The password is part of the serialized request as a plain string.
    /// </summary>
    string Password { get; set; }
}

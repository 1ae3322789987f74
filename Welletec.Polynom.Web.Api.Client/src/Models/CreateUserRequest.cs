/*
 * Request to create a user from a login and a password, both plain strings that start empty rather
 * than null.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Запрос создания пользователя
/// </summary>
public class CreateUserRequest : WebApiRequest, ICreateUserRequest
{
    public string Login { get; set; } = string.Empty;
    public string Password { get; set; } = string.Empty;
}

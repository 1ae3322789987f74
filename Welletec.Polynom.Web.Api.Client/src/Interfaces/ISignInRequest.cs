using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;
/// <summary>
/// Interface of sign in request.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(SignInRequest))]
public interface ISignInRequest : ISignInBySystemRequest
{
    /// <summary>
    /// User login.
    /// </summary>
    string Login { get; set; }

    /// <summary>
    /// User password.
    /// </summary>
    string Password { get; set; }
}

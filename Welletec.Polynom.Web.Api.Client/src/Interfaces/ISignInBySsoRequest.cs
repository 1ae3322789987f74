using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;
/// <summary>
/// Interface of sign in by SSO request.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(SignInBySsoRequest))]
public interface ISignInBySsoRequest : IWebApiRequest
{
    /// <summary>
    /// Client type of request.
    /// </summary>
    ClientTypes? ClientType { get; set; }

    /// <summary>
    /// Client name of request. If null, use default module name.
    /// </summary>
    string? ModuleName { get; set; }
}

using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;
/// <summary>
/// Interface of sign in by system request.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(SignInBySystemRequest))]
public interface ISignInBySystemRequest : ISignInBySsoRequest
{
    /// <summary>
    /// Storage id.
    /// </summary>
    string? StorageId { get; set; }
}

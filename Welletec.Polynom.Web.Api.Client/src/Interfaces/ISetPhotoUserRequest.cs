using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// The set user photo request.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(SetPhotoUserRequest))]
public interface ISetPhotoUserRequest: IWebApiRequest
{
    /// <summary>
    /// The User id.
    /// </summary>
    int UserId { get; set; }
}

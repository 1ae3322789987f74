/*
 * Request contract that sets a user's option for one restricted list, named by ObjectId;
 * UpdateUserOptionsForRestrictedListRequest is its one registered derived type.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс UpdateUserOptionsForRestrictedListRequest
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(UpdateUserOptionsForRestrictedListRequest))]
public interface IUpdateUserOptionsForRestrictedListRequest : IWebApiRequest
{
    /// <summary>
    /// Nullable, so the request can carry null instead of true or false.
    /// </summary>
    bool? IsEnabled { get; set; }
    int ObjectId { get; set; }
}

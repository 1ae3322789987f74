/*
 * Update of a user's restricted-list options in which every member is Optional-wrapped.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс UpdateAdditionalUserOptionsRequest
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(UpdateAdditionalUserOptionsRequest))]
public interface IUpdateAdditionalUserOptionsRequest : IWebApiRequest
{
    /// <summary>
    /// The two all-lists flags are separate Optional booleans, and per-list settings travel as
    /// IUpdateUserOptionsForRestrictedListRequest items.
    /// </summary>
    Optional<bool> IsSuitableForAllRestrictedLists { get; set; }
    Optional<bool> IsWithoutAllRestrictedLists { get; set; }
    Optional<List<IUpdateUserOptionsForRestrictedListRequest>> UserOptionsForRestrictedLists { get; set; }
}

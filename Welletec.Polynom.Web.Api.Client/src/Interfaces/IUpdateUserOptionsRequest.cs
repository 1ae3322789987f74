/*
 * Partial-update contract for a user's options: each member is wrapped in Optional, which reports
 * through HasValue whether a value was set, and UpdateUserOptionsRequest is its one registered
 * derived type.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс UpdateUserOptionsRequest
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(UpdateUserOptionsRequest))]
public interface IUpdateUserOptionsRequest : IWebApiRequest
{
    Optional<IUpdateAdditionalUserOptionsRequest> AdditionalUserOptions { get; set; }
    Optional<bool> ObjectAutoSave { get; set; }
    Optional<bool> ViewApplicableOnly { get; set; }
}

/*
 * Update of a restricted list's code, description, name and mandatory flag, all four
 * Optional-wrapped, with the list identified through IUpdateRequest.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(UpdateRestrictedListRequest))]
public interface IUpdateRestrictedListRequest : IUpdateRequest
{
    Optional<string> Code { get; set; }
    Optional<string> Description { get; set; }
    Optional<bool> IsMandatory { get; set; }
    Optional<string> Name { get; set; }
}

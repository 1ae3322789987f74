/*
 * Adds no members to IIdentifierRequest and is the base of most Update*Request interfaces, such as
 * the ticket and element updates.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(UpdateRequest))]
public interface IUpdateRequest : IIdentifierRequest
{
}

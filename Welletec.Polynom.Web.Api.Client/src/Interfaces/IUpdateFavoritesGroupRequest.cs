/*
 * Takes its identifier from IIdentifierRequest and its name from IHaveName, and declares no
 * members of its own.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(UpdateFavoritesGroupRequest))]
public interface IUpdateFavoritesGroupRequest : IIdentifierRequest, IHaveName
{
}

/*
 * Carries an access subject and a structure item for granting a right. Both are nullable, and
 * unlike most requests here it does not extend IWebApiRequest.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <inheritdoc cref="IAddRightRequest" />
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(AddRightRequest))]
public interface IAddRightRequest
{
    IIdentifiableObject? AccessSubject { get; set; }
    IIdentifiableObject? StructureItem { get; set; }
}

/*
 * Update request that sets a class id through IHaveClassId; ChangeIdsForExistingObjects is a plain
 * boolean rather than Optional, so it always carries a value.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(UpdateClassIdRequest))]
public interface IUpdateClassIdRequest : IUpdateRequest, IHaveClassId
{
    bool ChangeIdsForExistingObjects { get; set; }
}

/*
 * Viewpoint contract built on the classifiable-object and id members, adding a reference to its
 * owning group that may be null.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(Viewpoint))]
public interface IViewpoint : IClassifiableObject, IHaveId
{
    IIdentifiableObject? OwnerGroup { get; set; }
}

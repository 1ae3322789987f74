/*
 * Viewpoint catalog contract over the classifiable-catalog and id members, adding a nullable
 * Reference; ViewpointCatalog is its registered derived type.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(ViewpointCatalog))]
public interface IViewpointCatalog : IClassifiableCatalog, IHaveId
{
    IIdentifiableObject? Reference { get; set; }
}

/*
 * Adds no members of its own; it only joins the classifiable-group, class-id and id contracts and
 * registers ViewpointGroup.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(ViewpointGroup))]
public interface IViewpointGroup : IClassifiableGroup, IHaveClassId, IHaveId
{
}

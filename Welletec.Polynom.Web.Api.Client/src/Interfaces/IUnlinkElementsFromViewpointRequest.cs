/*
 * Request to detach a list of elements from one viewpoint; the viewpoint reference is nullable,
 * while the element list is not.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(UnlinkElementsFromViewpointRequest))]
public interface IUnlinkElementsFromViewpointRequest : IWebApiRequest
{
    List<IIdentifiableObject> Elements { get; set; }
    IIdentifiableObject? Viewpoint { get; set; }
}

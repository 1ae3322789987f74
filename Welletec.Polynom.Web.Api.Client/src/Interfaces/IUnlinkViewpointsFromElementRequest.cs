/*
 * Inverse of IUnlinkElementsFromViewpointRequest: a list of viewpoints is detached from one
 * element, and here the single Element reference is non-nullable.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(UnlinkViewpointsFromElementRequest))]
public interface IUnlinkViewpointsFromElementRequest : IWebApiRequest
{
    List<IIdentifiableObject> Viewpoints { get; set; }
    IIdentifiableObject Element { get; set; }
}

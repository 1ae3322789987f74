/*
 * Paged, string-filtered request over a viewpoint tree node named by NodeObject, which may be
 * null; ViewpointTreeNodeRequest is its one registered derived type.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(ViewpointTreeNodeRequest))]
public interface IViewpointTreeNodeRequest : IWebApiRequest
{
    IIdentifiableObject? NodeObject { get; set; }
    string FilterString { get; set; }
    int PageNumber { get; set; }
    int PageSize { get; set; }
}

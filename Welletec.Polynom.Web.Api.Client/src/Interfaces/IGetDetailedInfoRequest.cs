/*
 * A request that names a link source, a link destination and a link definition end, each as an
 * identifiable object. JSON writes GetDetailedInfoRequest by its own shape and writes others as
 * this interface.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GetDetailedInfoRequest))]
public interface IGetDetailedInfoRequest : IWebApiRequest
{
    IIdentifiableObject LinkableDestination { get; set; }
    IIdentifiableObject LinkableSource { get; set; }
    IIdentifiableObject LinkDefinitionEnd { get; set; }
}

/*
 * A request that names a Group as an identifiable object. JSON writes GetColumnsInfoRequest by its
 * own shape and writes other implementations as this interface.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GetColumnsInfoRequest))]
public interface IGetColumnsInfoRequest : IWebApiRequest
{
    IIdentifiableObject Group { get; set; }
}

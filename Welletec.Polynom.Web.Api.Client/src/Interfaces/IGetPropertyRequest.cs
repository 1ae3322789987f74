/*
 * A request that names a Contract, a Definition and an Owner, each as an identifiable object. JSON
 * writes GetPropertyRequest by its own shape and writes others as this interface.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GetPropertyRequest))]
public interface IGetPropertyRequest : IWebApiRequest
{
    IIdentifiableObject Contract { get; set; }
    IIdentifiableObject Definition { get; set; }
    IIdentifiableObject Owner { get; set; }
}

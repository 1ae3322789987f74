/*
 * A request that names a property Definition, a LinkedElement and an Owner, each as an
 * identifiable object. JSON writes GetLinkedPropertyRequest by its own shape and writes others as
 * this interface.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GetLinkedPropertyRequest))]
public interface IGetLinkedPropertyRequest : IWebApiRequest
{
    IIdentifiableObject Definition { get; set; }
    IIdentifiableObject LinkedElement { get; set; }
    IIdentifiableObject Owner { get; set; }
}

/*
 * A request that pairs a Concept with a ConceptAppointer, both as identifiable objects. JSON
 * writes GetConceptAsOwnRequest by its own shape and writes others as this interface.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GetConceptAsOwnRequest))]
public interface IGetConceptAsOwnRequest : IWebApiRequest
{
    IIdentifiableObject Concept { get; set; }
    IIdentifiableObject ConceptAppointer { get; set; }
}

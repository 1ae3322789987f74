/*
 * A request with an int ConceptId and a GroupIdentifier. JSON writes GroupConceptsEditRequest by
 * its own shape and writes other implementations as this interface.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GroupConceptsEditRequest))]
public interface IGroupConceptsEditRequest : IWebApiRequest
{
    int ConceptId { get; set; }
    IIdentifiableObject GroupIdentifier { get; set; }
}

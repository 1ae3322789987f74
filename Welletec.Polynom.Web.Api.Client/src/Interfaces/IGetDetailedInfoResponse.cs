/*
 * Extends the base response with a definition end role and a multiplicity flag for each side of a
 * link, plus the source direction. JSON writes GetDetailedInfoResponse by its own shape and writes
 * other implementations as this interface.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Client.Enums;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GetDetailedInfoResponse))]
public interface IGetDetailedInfoResponse : IWebApiResponse
{
    bool DestinationIsMultiple { get; set; }
    ILinkDefinitionEndRole DestinationLinkDefinitionEnd { get; set; }
    LinkDefinitionDirection SourceDirection { get; set; }
    bool SourceIsMultiple { get; set; }
    ILinkDefinitionEndRole SourceLinkDefinitionEnd { get; set; }
}

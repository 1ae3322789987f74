/*
 * A request with an AllowedApplicability flag, an int ObjectId and an IdentifiableObjectType
 * TypeId. JSON writes GetTemplateRequest by its own shape and writes other implementations as this
 * interface.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Client.Enums;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GetTemplateRequest))]
public interface IGetTemplateRequest : IWebApiRequest
{
    bool AllowedApplicability { get; set; }
    int ObjectId { get; set; }
    IdentifiableObjectType TypeId { get; set; }
}

/*
 * Request contract for editing property qualifiers, addressing a comparing condition definition
 * end by integer id.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Класс-обертка для входного параметра метода вебапи ActionInvoker/editPropertyQualifiers
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(EditPropertyQualifiersRequest))]
public interface IEditPropertyQualifiersRequest : IWebApiRequest
{
    int ComparingConditionDefinitionEndId { get; set; }
    /// <summary>
    /// Nullable, so the qualifier may be omitted from the request.
    /// </summary>
    IIdentifiableObject? PropertyQualifierIdentifier { get; set; }
}

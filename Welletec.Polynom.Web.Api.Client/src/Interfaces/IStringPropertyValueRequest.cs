using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Interface of string type property value request request.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(StringPropertyValueRequest))]
public interface IStringPropertyValueRequest : IIdentifierRequest
{
    /// <summary>
    /// Value property.
    /// </summary>
    string Value { get; set; }
}

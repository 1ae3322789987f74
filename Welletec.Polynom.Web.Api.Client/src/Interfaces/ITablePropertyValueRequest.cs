using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Table type property value request.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(TablePropertyValueRequest))]
public interface ITablePropertyValueRequest : IIdentifierRequest
{
    /// <summary>
    /// Value property.
    /// </summary>
    ITableValueRequest? Value { get; set; }
}

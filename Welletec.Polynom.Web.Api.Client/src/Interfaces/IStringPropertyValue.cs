using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;
/// <summary>
/// Interface of string property value.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(StringPropertyValue))]
public interface IStringPropertyValue : IPropertyValue
{
    /// <summary>
    /// Value.
    /// </summary>
    string Value { get; set; }
}

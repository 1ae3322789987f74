using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;
/// <summary>
/// Table property value.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(TablePropertyValue))]
public interface ITablePropertyValue : IPropertyValue
{
    /// <summary>
    /// Value.
    /// </summary>
    public ITableValue? Value { get; set; }
}

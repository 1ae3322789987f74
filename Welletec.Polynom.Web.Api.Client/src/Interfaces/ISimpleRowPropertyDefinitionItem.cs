using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;
/// <summary>
/// Interface of simple property definition item.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(SimpleRowPropertyDefinitionItem))]
public interface ISimpleRowPropertyDefinitionItem : IRowPropertyDefinitionItem
{
    /// <summary>
    /// Row number.
    /// </summary>
    string? Value { get; set; }
}

using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;
namespace Welletec.Polynom.Web.Api.Client.Interfaces;


    /// <summary>
/// Оптическое значение свойства
/// </summary>
[JsonDerivedType(typeof(OpticPropertyValue))]
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
public partial interface IOpticPropertyValue : IPropertyValue
{
    /// <summary>
    /// Значение
    /// </summary>
   IOpticValue Value { get; set; }

}

using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;
namespace Welletec.Polynom.Web.Api.Client.Interfaces;


    /// <summary>
/// Свойство "сырое значение"
/// </summary>
[JsonDerivedType(typeof(RawPropertyValue))]
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
public partial interface IRawPropertyValue : IPropertyValue
{
    /// <summary>
    /// Значение
    /// </summary>
   string Value { get; set; }

}

using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;


    /// <summary>
/// Запрос на обновление свойства - оптического значения
/// </summary>
[JsonDerivedType(typeof(OpticPropertyValueRequest))]
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
public partial interface IOpticPropertyValueRequest : IIdentifierRequest, IIdentifiableObject
{
    /// <summary>
    /// Новое оптическое значение свойства
    /// </summary>
   IOpticValue Value { get; set; }

}

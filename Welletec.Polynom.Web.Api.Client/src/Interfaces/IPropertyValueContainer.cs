using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;


    /// <summary>
/// Контейнер для значений свойств
/// </summary>
[JsonDerivedType(typeof(PropertyValueContainer))]
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
public partial interface IPropertyValueContainer : IPropertyDefinitionContainer
{
    /// <summary>
    /// Значения свойств
    /// </summary>
   IAblePropertyValues? Values { get; set; }

}

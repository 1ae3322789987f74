using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;


    /// <summary>
/// Контейнер определения свойства
/// </summary>
[JsonDerivedType(typeof(PropertyDefinitionContainer))]
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
public partial interface IPropertyDefinitionContainer : IMeasureEntityContainer
{
    /// <summary>
    /// Определения свойств
    /// </summary>
   IAblePropertyDefinitions? Definitions { get; set; }

}

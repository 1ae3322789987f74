using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Сведения о связанном свойстве: связываемый объект и конец определения связи
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(LinkedPropertyInfo))]
public interface ILinkedPropertyInfo
{
    /// <summary>
    /// Связываемый объект
    /// </summary>
    ILinkable? LinkableItem { get; set; }

    /// <summary>
    /// Конец определения связи
    /// </summary>
    ILinkDefinitionEnd? LinkDefinitionEnd { get; set; }
}

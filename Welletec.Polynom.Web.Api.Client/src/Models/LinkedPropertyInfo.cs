using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Сведения о связанном свойстве: связываемый объект и конец определения связи
/// </summary>
public class LinkedPropertyInfo : ILinkedPropertyInfo
{
    /// <summary>
    /// Связываемый объект
    /// </summary>
    public ILinkable? LinkableItem { get; set; }

    /// <summary>
    /// Конец определения связи
    /// </summary>
    public ILinkDefinitionEnd? LinkDefinitionEnd { get; set; }
}

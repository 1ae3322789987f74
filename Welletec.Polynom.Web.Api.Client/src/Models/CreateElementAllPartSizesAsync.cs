/*
 * Result of element creation: the created element, which is null until set, and a list of
 * viewpoints that starts empty.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Результат создания элемента фабрики
/// </summary>
public class CreateElementAllPartSizesAsync : ICreateElementAllPartSizesAsync
{
    public IElement Element { get; set; }
    public List<IViewpoint> Viewpoints { get; set; } = new();
}

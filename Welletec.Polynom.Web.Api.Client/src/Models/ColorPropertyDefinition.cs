using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Описание цветового свойства
/// </summary>
public class ColorPropertyDefinition : PropertyDefinition, IColorPropertyDefinition
{
}

using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Свойство-изображение
/// </summary>
public class ImagePropertyDefinition : PropertyDefinition, IImagePropertyDefinition
{
}

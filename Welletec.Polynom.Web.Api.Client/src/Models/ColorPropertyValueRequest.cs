using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Запрос цветового значения свойства
/// </summary>
public class ColorPropertyValueRequest : IdentifierRequest, IColorPropertyValueRequest
{
    /// <summary>
    /// Новое значение
    /// </summary>
    public IColorValue Value { get; set; }
}

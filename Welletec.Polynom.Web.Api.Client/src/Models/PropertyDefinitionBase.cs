using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Базовые данные определения свойства
/// </summary>
public class PropertyDefinitionBase : NamedObject, IPropertyDefinitionBase
{
    /// <inheritdoc />
    public string AbsoluteCode { get; set; } = string.Empty;

    /// <inheritdoc />
    public string Code { get; set; } = string.Empty;

    /// <inheritdoc />
    public PropertyType Type { get; set; }

    /// <inheritdoc />
    [Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
    public bool WriteAccess { get; set; }
}

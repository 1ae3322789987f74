using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Определение свойства
/// </summary>
public class PropertyDefinition : PropertyDefinitionBase, IPropertyDefinition
{
    /// <summary>
    /// Значение свойства по умолчанию
    /// </summary>
    public IIdentifiableObject DefaultPropertyValue { get; set; }

    /// <summary>
    /// Описание
    /// </summary>
    public string Description { get; set; }

    /// <inheritdoc/>
    public new string Id { get; set; } = string.Empty;

    /// <inheritdoc/>
    public bool IsSystemObject { get; set; }

    /// <summary>
    /// Базовая группа свойств
    /// </summary>
    public IIdentifiableObject OwnerBaseGroup { get; set; }

    /// <summary>
    /// Группа свойств
    /// </summary>
    public IIdentifiableObject OwnerGroup { get; set; }
}

using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Элемент структуры с настройками таблицы
/// </summary>
public class StructureItemWithTableSettings : AccessControlObject, IStructureItemWithTableSettings
{
    /// <summary>
    /// Переопределены ли настройки таблицы для текущего пользователя
    /// </summary>
    public bool TableSettingsAreOverriddenForCurrentUser { get; set; }

    /// <summary>
    /// Общие настройки таблицы
    /// </summary>
    public IHierarchicalTableSettings? TableSettings { get; set; }

    /// <summary>
    /// Настройки таблицы текущего пользователя
    /// </summary>
    public IIdentifiableObject? TableSettingsForCurrentUser { get; set; }
}

using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Элемент структуры с настройками таблицы
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(StructureItemWithTableSettings))]
public interface IStructureItemWithTableSettings : IAccessControlObject
{
    /// <summary>
    /// Переопределены ли настройки таблицы для текущего пользователя
    /// </summary>
    bool TableSettingsAreOverriddenForCurrentUser { get; set; }

    /// <summary>
    /// Общие настройки таблицы
    /// </summary>
    IHierarchicalTableSettings? TableSettings { get; set; }

    /// <summary>
    /// Настройки таблицы текущего пользователя
    /// </summary>
    IIdentifiableObject? TableSettingsForCurrentUser { get; set; }
}

namespace Welletec.Polynom.Web.Api.Client.Enums;

/// <summary>
/// Тип отображения дерева источников значения свойств объекта.
/// </summary>
[Flags]
public enum ConceptPropertySourcesTreeOptions
{
    /// <summary>
    /// Нет отображения.
    /// </summary>
    None = 0,

    /// <summary>
    /// Отображать свойства понятия и входящие в него понятий.
    /// </summary>
    ShowInheritedConceptPropertySources = 0b_1,

    /// <summary>
    /// Отображать вложенные контракты.
    /// </summary>
    ShowNestedContractPropertySources = 0b_10,

    /// <summary>
    /// Показать без иерархии.
    /// </summary>
    AsListView = 0b_100,

    Mandatory = 0b_1000,

    /// <summary>
    /// Отображение по умолчанию.
    /// </summary>
    Default = None,
}

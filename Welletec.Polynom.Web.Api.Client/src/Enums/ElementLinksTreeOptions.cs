namespace Welletec.Polynom.Web.Api.Client.Enums;

/// <summary>
/// Тип отображения дерева зависимостей объекта.
/// </summary>
[Flags]
public enum ElementLinksTreeOptions
{
    /// <summary>
    /// Нет отображения.
    /// </summary>
    None = 0,

    /// <summary>
    /// Показать без иерархии.
    /// </summary>
    AsListView = 0b_1,

    /// <summary>
    /// Конфигурация элементов дерева по умолчанию.
    /// </summary>
    Default = None,

    /// <summary>Со значениями всех связок элемента.</summary>
    IncludeElementLinksValues = 0b_10,
}

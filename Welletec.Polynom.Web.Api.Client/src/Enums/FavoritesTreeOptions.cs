namespace Welletec.Polynom.Web.Api.Client.Enums;

/// <summary>
/// Тип отображения дерева избранных элементов.
/// </summary>
[Flags]
public enum FavoritesTreeOptions
{
    /// <summary>
    /// Нет отображения.
    /// </summary>
    None = 0,

    /// <summary>
    /// Элементы отображаются в виде дерева.
    /// </summary>
    ShowFavorites = 0b_1,

    /// <summary>
    /// Дерево по умолчанию.
    /// </summary>
    Default = ShowFavorites
}

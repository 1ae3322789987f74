namespace Welletec.Polynom.Web.Api.Client.Enums;

/// <summary>
/// Тип фильтрации элементов.
/// </summary>
[Flags]
public enum FilterType
{
    /// <summary>
    /// Все объекты.
    /// </summary>
    All = 0,

    /// <summary>
    /// Группы и состояния групп.
    /// </summary>
    Groups = 1,

    /// <summary>
    /// Элементы парка.
    /// </summary>
    Objects = 2,

    /// <summary>
    /// Документы.
    /// </summary>
    Documents = 3,

    /// <summary>
    /// Относительные положения.
    /// </summary>
    Viewpoints = 4,

    /// <summary>
    /// Связи.
    /// </summary>
    Links = 5,
}

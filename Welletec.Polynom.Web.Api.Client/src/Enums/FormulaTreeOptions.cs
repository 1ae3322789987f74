namespace Welletec.Polynom.Web.Api.Client.Enums;

/// <summary>
/// Тип отображения дерева выражений запроса.
/// </summary>
[Flags]
public enum FormulaTreeOptions
{
    /// <summary>
    /// Нет.
    /// </summary>
    None = 0,

    /// <summary>
    /// Показать выражения.
    /// </summary>
    ShowFormulas = 1,

    /// <summary>
    /// Дерево по умолчанию.
    /// </summary>
    Default = ShowFormulas
}

using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Данные запроса дерева классификации
/// </summary>
public class ClassificationTreeRequest : WebApiRequest, IClassificationTreeRequest
{
    /// <summary>
    /// Строка фильтрации
    /// </summary>
    public string? FilterString { get; set; }

    /// <summary>
    /// Опции фильтрации
    /// </summary>
    public TreeFilterOptions FilterOptions { get; set; } = TreeFilterOptions.Default;

    /// <summary>
    /// Номер возвращаемой страницы
    /// </summary>
    public int PageNumber { get; set; }

    /// <summary>
    /// Количество объектов на одной странице
    /// </summary>
    public int PageSize { get; set; }

    /// <summary>
    /// Опции запроса
    /// </summary>
    public ClassificationTreeOptions Options { get; set; } = ClassificationTreeOptions.Default;
}

using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Данные запроса дерева источников данных для параметров включения свойств в связь
/// </summary>
public class ConceptPropertySourceTreeRequest : WebApiRequest, IConceptPropertySourceTreeRequest
{
    /// <summary>
    /// Опции запроса
    /// </summary>
    public ConceptPropertySourcesTreeOptions Options { get; set; }

    /// <summary>
    /// Опции фильтрации
    /// </summary>
    public TreeFilterOptions FilterOptions { get; set; } = TreeFilterOptions.Default;

    /// <summary>
    /// Строка фильтрации
    /// </summary>
    public string FilterString { get; set; } = string.Empty;

    /// <summary>
    /// Номер возвращаемой страницы
    /// </summary>
    public int PageNumber { get; set; }

    /// <summary>
    /// Количество объектов на одной странице
    /// </summary>
    public int PageSize { get; set; }
}

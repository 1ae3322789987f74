using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Данные запроса для дерева классификации базового класса, используемого при создании связи или фильтра дерева классификации
/// </summary>
public class ConceptClassificationTreeRequest : WebApiRequest, IConceptClassificationTreeRequest
{
    /// <summary>
    /// Опции фильтрации
    /// </summary>
    public TreeFilterOptions FilterOptions { get; set; } = TreeFilterOptions.Default;

    /// <summary>
    /// Строка фильтрации
    /// </summary>
    public string FilterString { get; set; } = string.Empty;

    /// <summary>
    /// Опции запроса
    /// </summary>
    public ConceptClassificationTreeOptions Options { get; set; } = ConceptClassificationTreeOptions.ShowNameAndDescription;

    /// <summary>
    /// Номер возвращаемой страницы
    /// </summary>
    public int PageNumber { get; set; }

    /// <summary>
    /// Количество объектов на одной странице
    /// </summary>
    public int PageSize { get; set; }
}

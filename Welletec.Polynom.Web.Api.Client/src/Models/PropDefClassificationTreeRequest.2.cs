namespace Welletec.Polynom.Web.Api.Client.Models;

using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

public class PropDefClassificationTreeRequest : WebApiRequest, IPropDefClassificationTreeRequest
{
    #region Public Properties

    /// <summary>
    /// Параметры фильтрации
    /// </summary>
    public TreeFilterOptions FilterOptions { get; set; } = TreeFilterOptions.Default;

    /// <summary>
    /// Строка фильтрации
    /// </summary>
    public string FilterString { get; set; } = string.Empty;

    /// <summary>
    /// Варианты реализации дерева свойств
    /// </summary>
    public PropDefClassificationTreeOptions Options { get; set; }

    /// <summary>
    /// Номер страницы данных.
    /// </summary>
    /// <remarks>Если указать 0, то в ответ будут возвращены все данные.</remarks>
    public int PageNumber { get; set; }

    /// <summary>
    /// Количество элементов в странице.
    /// </summary>
    public int PageSize { get; set; }

    #endregion Public Properties
}

using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Таблица
/// </summary>
public class Table : AccessControlObject, ITable
{
    /// <summary>
    /// Описания
    /// </summary>
    public IAblePropertyDefinitions? Definitions { get; set; }

    /// <summary>
    /// Есть следующая страница
    /// </summary>
    public bool HasNextPage { get; set; }

    /// <summary>
    /// Есть предыдущая страница
    /// </summary>
    public bool HasPreviousPage { get; set; }

    /// <summary>
    /// Единицы измерений
    /// </summary>
    public IAbleMeasureEntities? MeasureEntities { get; set; }

    /// <summary>
    /// Единицы измерений
    /// </summary>
    public IAbleMeasureUnits? MeasureUnits { get; set; }

    /// <summary>
    /// Владелец
    /// </summary>
    public IIdentifiableObject? Owner { get; set; }

    /// <summary>
    /// Номер страницы
    /// </summary>
    public int PageNumber { get; set; }

    /// <summary>
    /// Размер страницы
    /// </summary>
    public int PageSize { get; set; }

    /// <summary>
    /// Общее количество
    /// </summary>
    public int TotalCount { get; set; }

    /// <summary>
    /// Общее количество страниц
    /// </summary>
    public int TotalPages {get; set; }

    /// <summary>
    /// Значения
    /// </summary>
    public IAblePropertyValues? Values { get; set; }

    /// <summary>
    /// Все контракты
    /// </summary>
    public List<IContractRef> AllContracts { get; set; } = new();

    /// <summary>
    /// Колонки
    /// </summary>
    public List<ITableColumn> Columns { get; set; } = new();

    /// <summary>
    /// Концепты
    /// </summary>
    public List<IConcept> Concepts { get; set; } = new();
      
    /// <summary>
    /// Строки
    /// </summary>
    public List<ITableRow> Rows { get; set; } = new();
}

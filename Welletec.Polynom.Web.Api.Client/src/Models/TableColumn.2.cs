using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Таблица(колонка)
/// </summary>
public class TableColumn : AccessControlObject, ITableColumn
{
    /// <summary>
    /// Можно ли использовать фильтр
    /// </summary>
    public bool CanFilter { get; set; }

    /// <summary>
    /// Контракт
    /// </summary>
    public INamedObject? Contract {  get; set; }

    /// <summary>
    /// Описание
    /// </summary>
    public IPropertyDefinitionBase? Definition { get; set; }

    /// <summary>
    /// Отображаемое имя
    /// </summary>
    public string DisplayName { get; set; } = string.Empty;

    /// <summary>
    /// Фильтр
    /// </summary>
    public string? Filter {  get; set; }

    /// <summary>
    /// Значение фильтра
    /// </summary>
    public IIdentifiableObject? FilterValue {  get; set; }

    /// <summary>
    /// Отфильтровано или нет
    /// </summary>
    public bool IsFiltered { get; set; }

    /// <summary>
    /// Единица измерения
    /// </summary>
    public IMeasureUnit? MeasureUnit { get; set; }

    /// <summary>
    /// Тип сортировки
    /// </summary>
    public OrderType OrderType {  get; set; }

    /// <summary>
    /// Квалификатор
    /// </summary>
    public IIdentifiableObject? PropertyQualifier { get; set; }
}

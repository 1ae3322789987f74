using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;
/// <summary>
/// Колонка таблицы
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(TableColumn))]
public interface ITableColumn : IAccessControlObject
{
    /// <summary>
    /// Признак, определяющий, возможна ли фильтрация в колонке таблицы свойства
    /// </summary>
    bool CanFilter { get; set; }

    /// <summary>
    /// Contract object.
    /// </summary>
    INamedObject? Contract { get; set; }

    /// <summary>
    /// Свойство колонки
    /// </summary>
    IPropertyDefinitionBase? Definition { get; set; }

    /// <summary>
    /// Отображаемое имя
    /// </summary>
    string DisplayName { get; set; }

    /// <summary>
    /// Строка для фильтрации
    /// </summary>
    string? Filter { get; set; }

    /// <summary>
    /// Значение колонки
    /// </summary>
    IIdentifiableObject? FilterValue { get; set; }

    /// <summary>
    /// Флаг наличия фильтрации
    /// </summary>
    bool IsFiltered { get; set; }

    /// <summary>
    /// Unit of measurement.
    /// </summary>
    IMeasureUnit? MeasureUnit { get; set; }

    /// <summary>
    /// Тип сортировки
    /// </summary>
    OrderType OrderType { get; set; }

    /// <summary>
    /// Квалификатор свойств.
    /// </summary>
    IIdentifiableObject? PropertyQualifier { get; set; }
}

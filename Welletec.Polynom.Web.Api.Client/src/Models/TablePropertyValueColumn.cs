using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Колонка значения табличного свойства
/// </summary>
public class TablePropertyValueColumn : IdentifiableObject, ITablePropertyValueColumn
{
    /// <summary>
    /// Ширина
    /// </summary>
    public int Width { get; set; }

    /// <summary>
    /// Тип свойства колонки
    /// </summary>
    public PropertyType Type { get; set; }

    /// <summary>
    /// Наименование
    /// </summary>
    public string Name { get; set; } = string.Empty;

    /// <summary>
    /// Значение табличного свойства, которому принадлежит колонка
    /// </summary>
    public IIdentifiableObject? OwnerValue { get; set; }

    /// <summary>
    /// Единица измерения
    /// </summary>
    public IMeasureUnit? MeasureUnit { get; set; }

    /// <summary>
    /// Колонка определения табличного свойства
    /// </summary>
    public ITablePropertyDefinitionColumn? TablePropertyDefinitionColumn { get; set; }

    /// <summary>
    /// Формула
    /// </summary>
    public IIdentifiableObject? Formula { get; set; }
}

using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Колонка значения табличного свойства
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(TablePropertyValueColumn))]
public interface ITablePropertyValueColumn : IIdentifiableObject
{
    /// <summary>
    /// Ширина
    /// </summary>
    int Width { get; set; }

    /// <summary>
    /// Тип свойства колонки
    /// </summary>
    PropertyType Type { get; set; }

    /// <summary>
    /// Наименование
    /// </summary>
    string Name { get; set; }

    /// <summary>
    /// Значение табличного свойства, которому принадлежит колонка
    /// </summary>
    IIdentifiableObject? OwnerValue { get; set; }

    /// <summary>
    /// Единица измерения
    /// </summary>
    IMeasureUnit? MeasureUnit { get; set; }

    /// <summary>
    /// Колонка определения табличного свойства
    /// </summary>
    ITablePropertyDefinitionColumn? TablePropertyDefinitionColumn { get; set; }

    /// <summary>
    /// Формула
    /// </summary>
    IIdentifiableObject? Formula { get; set; }
}

using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;


    /// <summary>
/// Определение свойства с элементами
/// </summary>
[JsonDerivedType(typeof(PropertyDefinitionWithItems))]
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
public partial interface IPropertyDefinitionWithItems : IPropertyDefinition, IHaveId
{
    /// <summary>
    /// Элементы - булевые значения
    /// </summary>
   System.Collections.Generic.List<IEnumBoolItem> EnumBoolItems { get; set; }

    /// <summary>
    /// Элементы - вещественные значения
    /// </summary>
   System.Collections.Generic.List<IEnumDoubleItem> EnumDoubleItems { get; set; }

    /// <summary>
    /// Элементы - целочисленные значения
    /// </summary>
   System.Collections.Generic.List<IEnumIntItem> EnumIntItems { get; set; }

    /// <summary>
    /// Элементы определения
    /// </summary>
   System.Collections.Generic.List<IEnumPropertyDefinitionItem> EnumItems { get; set; }

    /// <summary>
    /// Элементы - строковые значения
    /// </summary>
   System.Collections.Generic.List<IEnumStringItem> EnumStringItems { get; set; }

    /// <summary>
    /// Единицы измерения
    /// </summary>
   System.Collections.Generic.List<IMeasureUnit> MeasureUnits { get; set; }

    /// <summary>
    /// Элементы комплексного типа
    /// </summary>
   System.Collections.Generic.List<ISetPropertyDefinitionItem> SetItems { get; set; }

    /// <summary>
    /// Колонки таблицы
    /// </summary>
   System.Collections.Generic.List<IPropertyDefinition> TableColumns { get; set; }

}

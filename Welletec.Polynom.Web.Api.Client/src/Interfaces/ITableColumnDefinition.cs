using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;
/// <summary>
/// Интерфейс описания колонки таблицы.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(TableColumnDefinition))]
public interface ITableColumnDefinition : IAccessControlObject, IHaveId
{
    /// <summary>
    /// Единица измерения колонки.
    /// </summary>
    IMeasureUnit? MeasureUnit { get; set; }

    /// <summary>
    /// Квалификатор свойств колонки.
    /// </summary>
    IPropertyQualifier? PropertyQualifier { get; set; }
}

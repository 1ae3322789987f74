/*
 * Named, identifiable filter table whose content is split into column and row lists.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Класс представляет объект типа "Таблица фабрики элементов"
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(ElementFactoryFilterTable))]
public interface IElementFactoryFilterTable : IIdentifiableObject, IHaveAbsoluteCode, IHaveName
{
    /// <summary>
    /// Column descriptions of the table.
    /// </summary>
    List<IElementFactoryFilterTableColumn> Columns { get; set; }
    /// <summary>
    /// Rows travel separately from the column list.
    /// </summary>
    List<IElementFactoryFilterTableRow> Rows { get; set; }
}

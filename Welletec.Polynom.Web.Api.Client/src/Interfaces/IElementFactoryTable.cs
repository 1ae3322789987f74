/*
 * A property table from the element factory. It is identified by id, absolute code and name, and
 * holds core properties alongside its rows.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Таблица свойств, описанная в конструкторе изделий.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(ElementFactoryTable))]
public interface IElementFactoryTable : IIdentifiableObject, IHaveAbsoluteCode, IHaveId, IHaveName
{
    List<ICoreProperty> CoreContractPropertySources { get; set; }
    /// <summary>
    /// Rows of the table, each an IElementFactoryTableRow.
    /// </summary>
    List<IElementFactoryTableRow> Rows { get; set; }
}

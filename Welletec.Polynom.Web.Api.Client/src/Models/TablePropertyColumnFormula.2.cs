/*
 * Links a table property column to a formula and a property definition, each held only as a
 * nullable identifiable-object reference.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// WriteAccess is kept as an obsolete flag, and its attribute message points callers to AccessRight
/// instead.
/// </summary>
public class TablePropertyColumnFormula : IdentifiableObject, ITablePropertyColumnFormula
{
    /// <summary>
    /// Формула
    /// </summary>
    public IIdentifiableObject? Formula { get; set; }

    /// <summary>
    /// Описание
    /// </summary>
    public IIdentifiableObject? PropertyDefinition { get; set; }
    
    /// <summary>
    /// Признак возможности записи
    /// </summary>
    [Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
    public bool WriteAccess { get; set; }
}

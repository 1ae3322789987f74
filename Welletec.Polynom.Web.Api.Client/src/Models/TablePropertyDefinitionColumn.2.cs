using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Column of a table property definition. It refers back to its owning definition and can require
/// its values to be unique within the table.
/// </summary>
public class TablePropertyDefinitionColumn : ContractPropertySourceRef, ITablePropertyDefinitionColumn
{
    /// <summary>
    /// Уникальность в рамках таблицы
    /// </summary>
    public bool IsUniqueInTable { get; set; }

    /// <summary>
    /// Собственник
    /// </summary>
    public IIdentifiableObject? TablePropertyDefinition { get; set; }

    /// <summary>
    /// Тип
    /// </summary>
    public PropertyType Type { get; set; }
}

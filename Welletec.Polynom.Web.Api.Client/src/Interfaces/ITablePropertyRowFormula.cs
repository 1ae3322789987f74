using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;
/// <summary>
/// Represents formula for a table row.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(TablePropertyRowFormula))]
public interface ITablePropertyRowFormula
{
    /// <summary>
    /// Column number.
    /// </summary>
    int ColumnNumber { get; set; }

    /// <summary>
    /// Formula.
    /// </summary>
    IIdentifiableObject? Formula { get; set; }

    /// <summary>
    /// Row number.
    /// </summary>
    int RowNumber { get; set; }
}

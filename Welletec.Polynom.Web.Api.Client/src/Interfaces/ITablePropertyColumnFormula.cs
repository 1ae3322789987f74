using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;
/// <summary>
/// Formula as qty_cols column. Formula form: Name is the table column PropertyDefinition, Thesis is the formula, 
/// which must be calculated in the qty_cols column.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(TablePropertyColumnFormula))]
public interface ITablePropertyColumnFormula : IAccessControlObject
{
    /// <summary>
    /// Formula.
    /// </summary>
    IIdentifiableObject? Formula { get; set; }

    /// <summary>
    /// Table column PropertyDefinition.
    /// </summary>
    IIdentifiableObject? PropertyDefinition { get; set; }
}

using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;
/// <summary>
/// Table cell value Request.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(TableCellValueRequest))]
public interface ITableCellValueRequest : IWebApiRequest
{
    /// <summary>
    /// The column number.
    /// </summary>
    int Column { get; set; }

    /// <summary>
    /// The row number.
    /// </summary>
    int Row { get; set; }
    
    /// <summary>
    /// The reference to the value object.
    /// </summary>
    IIdentifiableObject? Value { get; set; }
}

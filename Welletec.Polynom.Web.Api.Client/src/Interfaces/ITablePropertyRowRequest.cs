using System.Collections.Generic;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Interface for TablePropertyRowRequest.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(TablePropertyRowRequest))]
public interface ITablePropertyRowRequest : IWebApiRequest
{
    /// <summary>
    /// List of cell values.
    /// </summary>
    List<IIdentifiableObject> CellValues { get; set; }
}

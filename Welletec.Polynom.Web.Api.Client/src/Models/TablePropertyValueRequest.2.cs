/*
 * Identifier request that carries a table property's content as a nullable ITableValueRequest.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

public class TablePropertyValueRequest : IdentifierRequest, ITablePropertyValueRequest
{
    /// <summary>
    /// Значение
    /// </summary>
    public ITableValueRequest? Value { get; set; }
}

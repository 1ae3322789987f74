/*
 * Property value for tables: the inherited value data plus a nullable ITableValue payload.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

public class TablePropertyValue : PropertyValue, ITablePropertyValue
{
    /// <summary>
    /// Значения
    /// </summary>
    public ITableValue? Value { get; set; }
}

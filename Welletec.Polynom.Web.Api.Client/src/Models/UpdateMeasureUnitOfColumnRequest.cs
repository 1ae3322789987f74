/*
 * Request model linking a table column definition reference to a measure unit reference; both
 * start null.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
namespace Welletec.Polynom.Web.Api.Client.Models;
public class UpdateMeasureUnitOfColumnRequest : IUpdateMeasureUnitOfColumnRequest
{
    public IIdentifiableObject MeasureUnit { get; set; }
    public IIdentifiableObject TableColumnDefinition { get; set; }
}

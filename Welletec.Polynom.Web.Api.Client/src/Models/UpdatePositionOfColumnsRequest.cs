/*
 * Request model giving a structure item and a list of column definition references, empty by
 * default. Its shape matches UpdateColumnsForUserRequest.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
namespace Welletec.Polynom.Web.Api.Client.Models;
public class UpdatePositionOfColumnsRequest : WebApiRequest, IUpdatePositionOfColumnsRequest
{
    public List<IIdentifiableObject> TableColumnDefinitions { get; set; } = new List<IIdentifiableObject>();
    public IIdentifiableObject StructureItem { get; set; }
}

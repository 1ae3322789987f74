/*
 * Request model holding a structure item reference and a list of column definition references,
 * which starts empty rather than null.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
namespace Welletec.Polynom.Web.Api.Client.Models;
public class UpdateColumnsForUserRequest : WebApiRequest, IUpdateColumnsForUserRequest
{
    public List<IIdentifiableObject> TableColumnDefinitions { get; set; } = new List<IIdentifiableObject>();
    public IIdentifiableObject StructureItem { get; set; }
}

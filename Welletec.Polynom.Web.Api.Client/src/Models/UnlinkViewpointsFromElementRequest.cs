/*
 * Request model pairing one element reference with a list of viewpoint references. The list starts
 * empty rather than null.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
namespace Welletec.Polynom.Web.Api.Client.Models;
public class UnlinkViewpointsFromElementRequest : WebApiRequest, IUnlinkViewpointsFromElementRequest
{
    public List<IIdentifiableObject> Viewpoints { get; set; } = new List<IIdentifiableObject>();
    public IIdentifiableObject Element { get; set; }
}

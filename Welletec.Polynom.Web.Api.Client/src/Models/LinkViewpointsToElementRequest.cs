/*
 * Request carrying one element reference and a list of viewpoint references.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    public class LinkViewpointsToElementRequest : WebApiRequest, ILinkViewpointsToElementRequest
    {
        public IIdentifiableObject Element { get; set; }
        /// <summary>
        /// Created empty, so adding viewpoints needs no null check.
        /// </summary>
        public List<IIdentifiableObject> Viewpoints { get; set; } = new List<IIdentifiableObject>();
    }
}

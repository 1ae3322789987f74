/*
 * Request model that pairs one element with a list of viewpoints to link to it.
 */
namespace Welletec.Polynom.Web.Api.Client.Models
{
    using System.Collections.Generic;
    using Welletec.Polynom.Web.Api.Client.Interfaces;

    public class LinkViewpointsToElementRequest
        : WebApiRequest,
          ILinkViewpointsToElementRequest
    {
        public IIdentifiableObject Element { get; set; }

        /// <summary>
        /// Starts empty rather than null.
        /// </summary>
        public List<IIdentifiableObject> Viewpoints { get; set; } = new();
    }
}

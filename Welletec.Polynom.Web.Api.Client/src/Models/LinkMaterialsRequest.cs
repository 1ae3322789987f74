/*
 * Request carrying one assortment reference, a list of material references and a standard
 * specifications document reference.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    public class LinkMaterialsRequest : WebApiRequest, ILinkMaterialsRequest
    {
        public IIdentifiableObject Assortment { get; set; }
        /// <summary>
        /// Starts as an empty list, so callers can add materials without creating the list first.
        /// </summary>
        public List<IIdentifiableObject> Materials { get; set; } = new List<IIdentifiableObject>();
        public IIdentifiableObject StandardSpecificationsDocument { get; set; }
    }
}

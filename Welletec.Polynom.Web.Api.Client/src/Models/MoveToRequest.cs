/*
 * Request carrying two object references: the item and its new owner.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    public class MoveToRequest : WebApiRequest, IMoveToRequest
    {
        public IIdentifiableObject Item { get; set; }
        public IIdentifiableObject Owner { get; set; }
    }
}

/*
 * Request about one identified object, with results returned page by page using the page number
 * and page size that this class declares itself.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    public class OwnConceptPropertySourceRequest : WebApiRequest, IOwnConceptPropertySourceRequest
    {
        /// <inheritdoc/>
        public IIdentifiableObject Identifier { get; set; }

        /// <inheritdoc/>
        public int PageNumber { get; set; }

        /// <inheritdoc/>
        public int PageSize { get; set; }
    }
}

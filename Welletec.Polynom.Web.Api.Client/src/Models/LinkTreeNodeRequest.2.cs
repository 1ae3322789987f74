/*
 * Identifier request extended with an element id and a link definition end id.
 */
namespace Welletec.Polynom.Web.Api.Client.Models
{
    using Welletec.Polynom.Web.Api.Client.Interfaces;

    public class LinkTreeNodeRequest : IdentifierRequest, ILinkTreeNodeRequest
    {
        public int ElementId { get; set; }

        public int LinkDefinitionEndId { get; set; }
    }
}

/*
 * Identifier request extended with an element id and a link definition end id. Both are plain
 * integers that default to zero.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    public class LinkTreeNodeRequest : IdentifierRequest, ILinkTreeNodeRequest
    {
        public int ElementId { get; set; }
        public int LinkDefinitionEndId { get; set; }
    }
}

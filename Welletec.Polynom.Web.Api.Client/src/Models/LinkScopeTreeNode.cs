/*
 * Tree node extended with link-definition details: a direction, a system-object flag and three
 * name strings for this end, the other end and how it refers. The strings default to empty rather
 * than null.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    public class LinkScopeTreeNode : TreeNode, ILinkScopeTreeNode
    {
        public LinkDefinitionDirection Direction { get; set; }
        public bool IsSystemObject { get; set; }
        public string OtherEndName { get; set; } = string.Empty;
        public string RefersAs { get; set; } = string.Empty;
        public string ThisEndName { get; set; } = string.Empty;
    }
}

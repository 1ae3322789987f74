/*
 * Tree node that carries link-definition details: the direction, a system flag and the names of
 * both link ends.
 */
namespace Welletec.Polynom.Web.Api.Client.Models;

using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

public class LinkScopeTreeNode : TreeNode, ILinkScopeTreeNode
{
    public LinkDefinitionDirection Direction { get; set; }

    public bool IsSystemObject { get; set; }

    /// <summary>
    /// The name strings here start empty rather than null.
    /// </summary>
    public string OtherEndName { get; set; } = string.Empty;

    public string RefersAs { get; set; } = string.Empty;

    public string ThisEndName { get; set; } = string.Empty;
}

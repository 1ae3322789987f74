using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Узел дерева области видимости связи: элемент
/// </summary>
public class LinkScopeElementTreeNode : TreeNode, ILinkScopeElementTreeNode
{
}

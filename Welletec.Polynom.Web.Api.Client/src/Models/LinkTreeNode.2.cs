/*
 * Tree node for a link, with its applicability, id, link, link instance, end multiplicity, path
 * and total element count.
 */
namespace Welletec.Polynom.Web.Api.Client.Models;

using System.Collections.Generic;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

public class LinkTreeNode : TreeNode, ILinkTreeNode
{
    /// <summary>
    /// Starts as Allowed unless the caller sets another value.
    /// </summary>
    public Applicability Applicability { get; set; } = Applicability.Allowed;

    public string Id { get; set; } = string.Empty;

    public ILink Link { get; set; }

    public IIdentifiableObject LinkInstance { get; set; }

    public LinkEndMultiplicity Multiplicity { get; set; }

    /// <summary>
    /// Unlike Materials or Viewpoints in these models, Path has no initializer and stays null until
    /// assigned.
    /// </summary>
    public List<INamedObject> Path { get; set; }

    public int TotalElementsCount { get; set; }
}

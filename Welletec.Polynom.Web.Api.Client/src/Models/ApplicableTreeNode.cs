#nullable enable

using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IApplicableTreeNode" />
public class ApplicableTreeNode : TreeNode, IApplicableTreeNode
{
    /// <inheritdoc cref="IHaveApplicability.Applicability" />
    public Applicability Applicability { get; set; }
}

using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Узел дерева классификации
/// </summary>
public class ClassificationTreeNode : TreeNode, IClassificationTreeNode
{
    /// <summary>
    /// Содержит ли узел дерева объекты классификации
    /// </summary>
    public bool HasObjects { get; set; }

    /// <summary>
    /// Признак применимости объекта
    /// </summary>
    public Applicability Applicability { get; set; } = Applicability.Allowed;

    /// <summary>
    /// Идентификатор объекта
    /// </summary>
    public string Id { get; set; } = string.Empty;
}

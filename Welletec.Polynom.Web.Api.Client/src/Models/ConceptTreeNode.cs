using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Узел дерева базового класса
/// </summary>
public class ConceptTreeNode : TreeNode, IConceptTreeNode
{
    /// <summary>
    /// Дочерние узлы
    /// </summary>
    public List<IConceptTreeNode>? Children { get; set; }

    /// <summary>
    /// Источник данных для параметра включения свойств в связь
    /// </summary>
    public IConceptPropertySource? ConceptPropertySource { get; set; }

    /// <summary>
    /// Признак, является ли объект системным
    /// </summary>
    public bool IsSystemObject { get; set; }
}

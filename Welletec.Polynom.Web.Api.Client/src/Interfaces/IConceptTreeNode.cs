/*
 * Describes a node in the base class tree. Children is a nullable list of nodes of this same type,
 * so the tree can nest. Each node may also carry a property source.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Узел дерева базового класса
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(ConceptTreeNode))]
public interface IConceptTreeNode : ITreeNode, ICanBeSystemObject
{
    List<IConceptTreeNode>? Children { get; set; }
    IConceptPropertySource? ConceptPropertySource { get; set; }
}

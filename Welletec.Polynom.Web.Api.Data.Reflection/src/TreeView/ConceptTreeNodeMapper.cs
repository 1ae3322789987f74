using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using ITreeNodeSys = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITreeNode;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.TreeView;

/// <summary>
/// Mapper for <see cref="IConceptTreeNode"/>
/// </summary>
public static class ConceptTreeNodeMapper
{
    /// <summary>
    /// Creates and maps concept tree node <see cref="ConceptTreeNode"/>
    /// </summary>
    /// <param name="source">Source to map from</param>
    /// <returns> Created object of type<see cref="IConceptTreeNode"/></returns>
    public static IConceptTreeNode ToConceptTreeNode(this ITreeNodeSys source)
    {
        var result = new ConceptTreeNode();

        Map(result, source);

        return result;
    }

    /// <summary>
    /// Maps source to destination
    /// </summary>
    /// <param name="dest">Destination to map to</param>
    /// <param name="source">Source to map from</param>
    public static void Map(this IConceptTreeNode dest, ITreeNodeSys? source)
    {
        // Null source leaves dest untouched.
        if (source is null) return;

        // Only the common tree node fields are mapped; this node type adds none.
        TreeNodeMapper.Map(dest, source);
    }
}

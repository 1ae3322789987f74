using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using ITreeNodeSys = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITreeNode;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.TreeView;

/// <summary>
/// Mapper for <see cref="IPropertyTreeNode"/> 
/// </summary>
public static class PropertyTreeNodeMapper
{
    /// <summary>
    /// Creates and maps property tree node<see cref="PropertyTreeNode"/>
    /// </summary>
    /// <param name="source">Source to map from</param>
    /// <returns> Created object of type<see cref="IPropertyTreeNode"/></returns>
    public static IPropertyTreeNode ToPropertyTreeNode(this ITreeNodeSys source)
    {
        var result = new PropertyTreeNode();

        Map(result, source);

        return result;
    }

    /// <summary>
    /// Maps source to destination
    /// </summary>
    /// <param name="dest">Destination to map to</param>
    /// <param name="source">Source to map from</param>
    public static void Map(this IPropertyTreeNode dest, ITreeNodeSys? source)
    {
        if (source is null) return;

        TreeNodeMapper.Map(dest, source);
    }
}

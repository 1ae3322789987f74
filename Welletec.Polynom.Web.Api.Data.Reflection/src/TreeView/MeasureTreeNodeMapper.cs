using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.TreeView;

/// <summary>
/// Mapper for <see cref="IMeasureTreeNode"/>
/// </summary>
public static class MeasureTreeNodeMapper
{
    /// <summary>
    /// Creates and maps measure tree node <see cref="MeasureTreeNode"/>
    /// </summary>
    /// <param name="source">Source to map from</param>
    /// <returns> Created object of type<see cref="IMeasureTreeNode"/></returns>
    public static IMeasureTreeNode ToMeasureTreeNode(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITreeNode source)
    {
        var result = new MeasureTreeNode();

        Map(result, source);

        return result;
    }

    /// <summary>
    /// Maps source to destination
    /// </summary>
    /// <param name="dest">Destination to map to</param>
    /// <param name="source">Source to map from</param>
    public static void Map(this IMeasureTreeNode dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITreeNode source)
    {
        // Null source leaves dest untouched.
        if (source is null) return;

        // Only the common tree node fields are mapped; this node type adds none.
        TreeNodeMapper.Map(dest, source);
    }
}

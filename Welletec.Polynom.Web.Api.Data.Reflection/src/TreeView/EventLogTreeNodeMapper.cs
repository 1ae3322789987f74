using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using ITreeNodeSys = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITreeNode;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.TreeView;

/// <summary>
/// Mapper for <see cref="IEventLogTreeNode"/>
/// </summary>
public static class EventLogTreeNodeMapper
{
    /// <summary>
    /// Creates and maps event log tree node <see cref="EventLogTreeNode"/>
    /// </summary>
    /// <param name="source">Source to map from</param>
    /// <returns> Created object of type<see cref="IEventLogTreeNode"/></returns>
    public static IEventLogTreeNode ToEventLogRoot(this ITreeNodeSys source)
    {
        var result = new EventLogTreeNode();

        Map(result, source);

        return result;
    }

    /// <summary>
    /// Maps source to destination
    /// </summary>
    /// <param name="dest">Destination to map to</param>
    /// <param name="source">Source to map from</param>
    public static void Map(this IEventLogTreeNode dest, ITreeNodeSys? source)
    {
        // Null source leaves dest untouched.
        if (source is null) return;

        // Only the common tree node fields are mapped; this node type adds none.
        TreeNodeMapper.Map(dest, source);
    }
}

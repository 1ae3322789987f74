using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using ITreeNodeSys = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITreeNode;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.TreeView;

/// <summary>
/// Mapper for <see cref="ILinkScopeTreeNode"/> interface
/// </summary>
public static class LinkScopeTreeNodeMapper
{
    /// <summary>
    /// Creates and maps tree node of scopes to end of link <see cref="LinkScopeTreeNode"/>
    /// </summary>
    /// <param name="source">Source to map from</param>
    /// <returns> Created object of type<see cref="ILinkScopeTreeNode"/></returns>
    public static ILinkScopeTreeNode ToLinkScopeTreeNode(this ITreeNodeSys source)
    {
        var result = new LinkScopeTreeNode();

        Map(result, source);

        return result;
    }

    /// <summary>
    /// Maps source to destination
    /// </summary>
    /// <param name="dest">Destination to map to</param>
    /// <param name="source">Source to map from</param>
    public static void Map(this ILinkScopeTreeNode dest, ITreeNodeSys? source)
    {
        // Null source leaves dest untouched.
        if (source is null) return;

        var nodeObject = source.NodeObject;

        TreeNodeMapper.Map(dest, source);
        // The end fields are set only when the node holds a link definition end; otherwise they
        // keep their prior values.
        if (nodeObject is Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkDefinitionEnd endModel)
        {
            // RefersAs and the other end's name come from the opposite end, the own name from this
            // end.
            var refersAs = endModel.OtherEnd.RefersAs;
            dest.RefersAs = refersAs;
            var otherEndName = endModel.OtherEnd.Name;
            dest.OtherEndName = otherEndName;
            var thisEndName = endModel.Name;
            dest.ThisEndName = thisEndName;
        }

        // Written after the common mapping, which already sets Name the same way.
        dest.Name = source.DisplayName;
    }
}

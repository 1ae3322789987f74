using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.TreeView;

/// <summary>
/// Mapper for <see cref="ITreeNode"/>
/// </summary>
public static class TreeNodeMapper
{
    /// <summary>
    /// Creates and maps tree node <see cref="TreeNode"/>
    /// </summary>
    /// <param name="source">Source to map from</param>
    /// <returns> Created object of type<see cref="ITreeNode"/></returns>
    public static ITreeNode ToTreeNode(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITreeNode source)
    {
        var result = new TreeNode();

        Map(result, source);

        return result;
    }

    /// <summary>
    /// Creates and maps applicable tree node <see cref="ApplicableTreeNode"/>
    /// </summary>
    /// <param name="source">Source to map from</param>
    /// <returns> Created object of type<see cref="IApplicableTreeNode"/></returns>
    public static IApplicableTreeNode ToApplicableTreeNode(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITreeNode source)
    {
        var result = new ApplicableTreeNode();

        Map(result, source);

        // Map already ignored a null source; this guard keeps applicability from reading
        // NodeObject on null.
        if (source is not null)
            result.Applicability = HaveApplicabilityMapper.GetApplicability(source.NodeObject);

        return result;
    }

    /// <summary>
    /// Maps source to destination
    /// </summary>
    /// <param name="dest">Destination to map to</param>
    /// <param name="source">Source to map from</param>
    public static void Map(this ITreeNode dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITreeNode? source)
    {
        // Null source leaves dest untouched.
        if (source is null) return;

        IdentifiableObjectMapper.Map(dest, source);
        CanBeSystemObjectMapper.Map(dest, source);
        dest.IconCode = HaveIconMapper.GetIconCode(source);
        dest.Name = source.DisplayName;
        // Count is the number of direct children only; a node with 0 children is a leaf.
        dest.Count = source.Children.Count;
        dest.Leaf = dest.Count == 0;
        // Parent and NodeObject stay unset on dest when absent on the source.
        if (source.Parent is not null)
            dest.Parent = AccessControlObjectMapper.ToAccessControlObjectObject(source.Parent);
        if (source.NodeObject is not null)
        {
            dest.NodeObject = AccessControlObjectMapper.ToAccessControlObjectObject(source.NodeObject);
            // Write access comes from the node's object, not from the tree node itself.
            HaveWriteAccessMapper.Map(dest, source.NodeObject);
        }
    }
}

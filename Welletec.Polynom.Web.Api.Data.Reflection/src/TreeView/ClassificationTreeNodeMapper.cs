using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using ITreeNodeSys = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITreeNode;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.TreeView;

/// <summary>
/// Mapper for <see cref="IClassificationTreeNode"/>
/// </summary>
public static class ClassificationTreeNodeMapper
{
    /// <summary>
    /// Creates and maps classification tree node <see cref="ClassificationTreeNode"/>
    /// </summary>
    /// <param name="source">Source to map from</param>
    /// <returns> Created object of type<see cref="IClassificationTreeNode"/></returns>
    public static IClassificationTreeNode ToClassificationTreeNode(this ITreeNodeSys source)
    {
        var result = new ClassificationTreeNode();

        Map(result, source);

        return result;
    }

    /// <summary>
    /// Maps source to destination
    /// </summary>
    /// <param name="dest">Destination to map to</param>
    /// <param name="source">Source to map from</param>
    public static void Map(this IClassificationTreeNode dest, ITreeNodeSys? source)
    {
        // Null source leaves dest untouched.
        if (source is null) return;

        // Common node fields come first; applicability is then added on top.
        TreeNodeMapper.Map(dest, source);
        HaveApplicabilityMapper.Map(dest, source);
    }
}

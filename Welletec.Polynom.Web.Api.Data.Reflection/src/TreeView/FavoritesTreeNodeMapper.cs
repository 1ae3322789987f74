using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using ITreeNodeSys = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITreeNode;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.TreeView;

/// <summary>
/// Mapper for <see cref="IFavoritesTreeNode"/>
/// </summary>
public static class FavoritesTreeNodeMapper
{
    /// <summary>
    /// Creates and maps favorites tree node <see cref="IFavoritesTreeNode"/>
    /// </summary>
    /// <param name="source">Source to map from</param>
    /// <returns> Created object of type<see cref="IFavoritesTreeNode"/></returns>
    public static IFavoritesTreeNode ToFavoritesTreeNode(this ITreeNodeSys source)
    {
        var result = new FavoritesTreeNode();

        Map(result, source);

        return result;
    }

    /// <summary>
    /// Maps source to destination
    /// </summary>
    /// <param name="dest">Destination to map to</param>
    /// <param name="source">Source to map from</param>
    public static void Map(this IFavoritesTreeNode dest, ITreeNodeSys? source)
    {
        // Null source leaves dest untouched.
        if (source is null) return;

        TreeNodeMapper.Map(dest, source);
        HaveApplicabilityMapper.Map(dest, source);
    }
}

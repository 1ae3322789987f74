namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using Welletec.Polynom.Wrapper.FullMdm.Attributes;
    using Welletec.Polynom.Wrapper.FullMdm.Enums;
    using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Favorites.TreeView;
    using FavoritesTreeOptions = Welletec.Polynom.Wrapper.FullMdm.Enums.FavoritesTreeOptions;

    /// <summary>
    /// Дерево избранного.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public partial interface IFavoritesTree : ITree
    {
        /// <summary>
        /// Параметры дерева избранного.
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        FavoritesTreeOptions Options { get; }

        /// <summary>
        /// Обертка дерева избранного.
        /// </summary>
        new FavoritesTree WrapperFavoritesTree { get; }
    }
}

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using Welletec.Polynom.Wrapper.FullMdm.Attributes;
    using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Favorites;

    /// <summary>
    /// Корневой объект дерева избранного.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public partial interface IFavoritesCatalog : IBaseCatalog, IFavoritesStructureItem, IPropertyOwnerScope
    {
        /// <summary>
        /// Настройки пользователя.
        /// </summary>
        [MetaMemberType(Attributes.MemberTypes.Role)]
        IUserOptions UserOptions { get; }

        /// <summary>
        /// Обертка корневого объекта дерева избранного пользователя.
        /// </summary>
        new Welletec.Polynom.Wrapper.Properties.Extensions.Model.Favorites.IFavoritesCatalog WrapperFavoritesCatalog { get; }
    }
}

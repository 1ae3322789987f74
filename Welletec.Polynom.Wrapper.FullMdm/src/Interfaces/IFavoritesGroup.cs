namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using Welletec.Polynom.Wrapper.FullMdm.Attributes;
    using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Favorites;

    /// <summary>
    /// Группа избранного пользователя.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public partial interface IFavoritesGroup : IBaseGroup, IFavoritesStructureItem, IPropertyOwnerScope, IDeleteableApiObject
    {
        /// <summary>
        /// Корневой объект дерева избранного.
        /// </summary>
        [MetaMemberType(Attributes.MemberTypes.Role)]
        IFavoritesCatalog ParentCatalog { get; }

        /// <summary>
        /// Родительская группа.
        /// </summary>
        [MetaMemberType(Attributes.MemberTypes.Role)]
        IFavoritesGroup ParentGroup { get; }

        /// <summary>
        /// Обертка группы избранного пользователя.
        /// </summary>
        new Welletec.Polynom.Wrapper.Properties.Extensions.Model.Favorites.IFavoritesGroup WrapperFavoritesGroup { get; }

        /// <summary>
        /// Перемещает группу.
        /// </summary>
        /// <param name="targetStructureItem">Целевой объект структуры.</param>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        void MoveTo(IFavoritesStructureItem targetStructureItem);

        /// <summary>
        /// Вычисляет возможность перемещения группы избранного пользователя в новую родительскую структуру.
        /// </summary>
        /// <param name="targetStructureItem">Качество целевой структуры для перемещения.</param>
        /// <returns>Возможность перемещения.</returns>
        bool CanMoveTo(IFavoritesStructureItem targetStructureItem);
    }
}

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using System;
    using Welletec.Polynom.Wrapper.Common.Extensions.Model;
    using Welletec.Polynom.Wrapper.FullMdm.Attributes;
    using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Favorites;

    /// <summary>
    /// Базовый класс для объектов избранного пользователя, которые могут содержать группы избранного.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public partial interface IFavoritesStructureItem : IBaseGroupOwner
    {
        /// <summary>
        /// Группы избранного.
        /// </summary>
        IModelCollection<IFavoritesGroup> FavoritesGroups { get; }

        /// <summary>
        /// Принадлежит ли текущему пользователю.
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        bool BelongsToCurrentUser { get; }

        /// <summary>
        /// Избранные объекты.
        /// </summary>
        IModelCollection<IAbleToBeFavorite> Favorites { get; }

        /// <summary>
        /// Обертка объекта с возможностью содержать группы избранного пользователя.
        /// </summary>
        new Welletec.Polynom.Wrapper.Properties.Extensions.Model.Favorites.IFavoritesStructureItem WrapperFavoritesStructureItem { get; }

        /// <summary>
        /// Создает группу для избранного.
        /// </summary>
        /// <param name="name">Имя.</param>
        /// <param name="id">Идентификатор.</param>
        /// <returns>Созданная группа избранного пользователя.</returns>
        IFavoritesGroup CreateFavoritesGroup(string name, Guid? id = null);

        /// <summary>
        /// Добавляет объект в избранное.
        /// </summary>
        /// <param name="ableToBeFavorite">Объект.</param>
        /// <returns>Успешно ли выполнено.
        /// В случае, если объект уже есть в избранном, будет возвращено false</returns>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        bool AddFavorite(IAbleToBeFavorite ableToBeFavorite);

        /// <summary>
        /// Убирает объект из избранного.
        /// </summary>
        /// <param name="ableToBeFavorite">Объект.</param>
        /// <returns>Успешно ли выполнено.
        /// В случае, если объект уже отсутствует в избранном, будет возвращено false</returns>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        bool RemoveFavorite(IAbleToBeFavorite ableToBeFavorite);

        /// <summary>
        /// Является ли объект избранным в текущей группе или в одной из ее подгрупп.
        /// </summary>
        /// <param name="ableToBeFavorite">Объект.</param>
        /// <returns>True, если объект избранный.</returns>
        bool IsThereFavoriteHereOrBelow(IAbleToBeFavorite ableToBeFavorite);

        /// <summary>
        /// Убирает избранное в текущей группе и в ее подгруппах.
        /// </summary>
        /// <param name="ableToBeFavorite">Объект.</param>
        /// <returns>Успешно ли выполнено.
        /// В случае, если объекта нет в избранном, будет возвращено false</returns>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        bool RemoveFavoriteHereOrBelow(IAbleToBeFavorite ableToBeFavorite);
    }
}

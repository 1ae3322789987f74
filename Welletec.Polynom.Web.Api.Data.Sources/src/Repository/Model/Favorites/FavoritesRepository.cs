using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Favorites;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.DtoMapping;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Favorites;
using Welletec.Polynom.Web.Api.Data.Sources.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Welletec.Polynom.Web.Localization.Resources;
using Microsoft.Extensions.Logging;
using IFavoritesGroup = Welletec.Polynom.Api.IFavoritesGroup;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.Favorites
{
    /// <summary>
    /// Репозиторий для модели <see cref="IFavoritesItem"/>
    /// </summary>
    public class FavoritesRepository : Repository<INamedObject>, IFavoritesRepository
    {
        public FavoritesRepository(ILogger<FavoritesRepository> logger, ISession session) : base(session)
        {
        }

        /// <summary>
        /// Создает список интерфейсов <see cref="INamedObject"/>, который содержит:<para/>
        /// - Текущий <see cref="IFavoritesGroup"/> или <see cref="IFavoritesStructureItem"/><para/>
        /// - Родительские <see cref="IFavoritesGroup"/> для текущего объекта (если работа ведется с Group)<para/>
        /// - Родительский <see cref="IFavoritesGroup"/> от этого набора и все родительские для текущего объекта (если работа ведется с FavoritesItem)
        /// </summary>
        /// <param name="favoritesStructureItem">Интерфейс элемента избранного от которого строится цепочка</param>
        /// <returns>Массив интерфейсов элементов избранного</returns>
        public static List<INamedObject> GetPath(IFavoritesStructureItem favoritesStructureItem)
        {
            // A group supplies its own path chain. Any other structure item, such as the catalog,
            // is mapped from the object itself, and the cast requires it to implement IApiObject.
            List<INamedObject> array;
            if (favoritesStructureItem is IFavoritesGroup group)
                array = PathMapper.Map(group.GetPath());
            else
                array = PathMapper.Map((IApiObject)favoritesStructureItem);

            // The catalog node is found by its type id, and only the first match is normalized. An
            // empty catalog name is replaced with the localized display name so the path never
            // shows a blank root.
            var rootParent = array.FirstOrDefault(x => (DataTypeInfo)x.TypeId == DataTypeInfo.FavoritesCatalog);
            if (rootParent != null)
            {
                if (string.IsNullOrEmpty(rootParent.Name)) //<-нормализация названия представления каталога избранного
                {
                    rootParent.Name = UiStrings.FavoritesCatalogName;
                }

            }

            return array;
        }

        /// <summary>
        /// Получить список элементов избранного
        /// </summary>
        /// <param name="request">Объект <see cref="IIdentifierRequest"/> с идентификатором группы</param>
        /// <exception cref="ApplicationException">Не удалось обработать запрос</exception>
        /// <exception cref="DataNotFoundException">Группа с данным Uid не найдена</exception>
        public async Task<List<IFavoritesItem>> GetByGroupAsync(IIdentifierRequest request, CancellationToken cancellationToken)
        {
            return await Run(() =>
            {
                // The parent must be a favorites group. For items stored directly in the catalog,
                // use GetByCatalogAsync instead.
                var parent = Session.Objects.Get<IFavoritesGroup>(request.ToApiIdentifier());
                if (parent is null)
                    throw DataNotFoundException.FavoritesGroup();

                var list = new List<IFavoritesItem>();

                foreach (var item in parent.Favorites)
                {
                    var favItem = item.ToFavoritesItem();
                    
                    // The owner identifier is the request object itself rather than a new
                    // identifier.
                    favItem.OwnerGroup = request;

                    // Every item shares the parent's path, yet the path is rebuilt on each
                    // iteration. A group with 50 items builds the same path 50 times.
                    favItem.Path = GetPath(parent);

                    list.Add(favItem);
                }
                return list;
            }, cancellationToken);
        }

        /// <summary>
        /// Получить список всех элементов избранного, находящихся в корне
        /// </summary>
        /// <exception cref="ApplicationException">Не удалось обработать запрос</exception>
        public async Task<List<IFavoritesItem>> GetByCatalogAsync(CancellationToken cancellationToken)
        {
            return await Run(() =>
            {
                var catalog = Session.SecurityManager.CurrentUser.Options.FavoritesCatalog;

                var list = new List<IFavoritesItem>();

                foreach (var item in catalog.Favorites)
                {
                    var favItem = item.ToFavoritesItem();
                    
                    // The catalog has no request identifier, so the owner is built from the
                    // catalog's own ObjectId and ObjectType.
                    favItem.OwnerGroup = Models.Base.IdentifiableObject.Create(catalog.ObjectId,
                        catalog.ObjectType);

                    favItem.Path = GetPath(catalog);

                    list.Add(favItem);
                }
                return list;
            }, cancellationToken);
        }

        /// <summary>
        /// Добавить объект в избранное
        /// </summary>
        /// <param name="request">Объект <see cref="IAddToRequest"/> с идентификаторами объекта, добавляемого в избранное, и группы назначения</param>
        /// <exception cref="ApplicationException">Не удалось обработать запрос</exception>
        /// <exception cref="BadRequestException">Невозможно добавить объект в избранное</exception>
        public async Task<IFavoritesItem> AddAsync(
            IAddToRequest request,
            CancellationToken cancellationToken)
        {
            return await TransactionAsync(Session,() =>
            {
                // The owner is not null-checked here, so an unknown owner id surfaces as a failure
                // in AddFavorite rather than as DataNotFoundException.
                var parent = Session.Objects.Get<IFavoritesStructureItem>(request.Owner.ToApiIdentifier());

                var obj = Session.Objects.Get<IAbleToBeFavorite>(request.Item.ToApiIdentifier());

                // An object that is missing or cannot be a favorite is reported as a bad request,
                // not as not found.
                if (obj is null)
                    throw new BadRequestException();

                parent.AddFavorite(obj);

                var result = obj.ToFavoritesItem();
                result.OwnerGroup = request.Owner;
                result.Path = GetPath(parent);

                return result;
            }, cancellationToken);
        }

        /// <summary>
        /// Добавить несколько объектов в избранное
        /// </summary>
        /// <param name="request">Объект <see cref="IAddManyToRequest"/> с идентификаторами объектов, добавляемых в избранное, и группы назначения</param>
        /// <exception cref="ApplicationException">Не удалось обработать запрос</exception>
        /// <exception cref="BadRequestException">Невозможно добавить объект в избранное</exception>
        public async Task<List<IFavoritesItem>> AddManyAsync(
            IAddManyToRequest request,
            CancellationToken cancellationToken)
        {
            return await TransactionAsync(Session, () =>
            {
                var parent = Session.Objects.Get<IFavoritesStructureItem>(request.Owner.ToApiIdentifier());
                var list = new List<IFavoritesItem>();
                
                foreach (var objIdentifier in request.Items)
                {
                    // Items are resolved through CreateApiIdentifier, whereas AddAsync uses
                    // ToApiIdentifier on the request.
                    var obj = Session.Objects.Get<IAbleToBeFavorite>(CreateApiIdentifier(objIdentifier));

                    // One unresolvable item throws and stops the loop. Whether items already added
                    // are kept depends on how TransactionAsync handles the exception.
                    if (obj is null)
                        throw new BadRequestException();

                    parent.AddFavorite(obj);

                    var item = obj.ToFavoritesItem();
                    
                    item.OwnerGroup = request.Owner;
                    // The path depends only on the parent, so every returned item carries the same
                    // path.
                    item.Path = GetPath(parent);

                    list.Add(item);
                }

                return list;
            }, cancellationToken);
        }

        private void DeleteFavoriteObject(IIdentifiableObject identifier)
        {
            // Groups are told apart from ordinary objects by their type id. A missing group is
            // ignored silently, so a batch removal tolerates ids that were already removed.
            if ((DataTypeInfo)identifier.TypeId == DataTypeInfo.FavoritesGroup)
            {
                var group = Session.Objects.Get<IFavoritesGroup>(identifier.ToApiIdentifier());
                if (group is null)
                    return;
                group.Delete();
            }
            else
            {
                // A missing object is also ignored rather than reported.
                var item = Session.Objects.Get<IAbleToBeFavorite>(identifier.ToApiIdentifier());
                if (item is null)
                    return;

                // Objects that are not in favorites are a no-op, so repeated removal requests do
                // not fail.
                if (!item.IsInFavorites) return;
                var catalog = Session.SecurityManager.CurrentUser.Options.FavoritesCatalog;
                // Removal goes through the catalog "here or below", so the object is removed
                // wherever it sits in the user's tree, not only from a particular group. A null
                // catalog skips the removal.
                catalog?.RemoveFavoriteHereOrBelow(item);
            }
        }

        /// <summary>
        /// Удалить объект из избранного
        /// </summary>
        /// <param name="request">Объект <see cref="IIdentifierRequest"/> с идентификатором удаляемого объекта</param>
        /// <exception cref="ApplicationException">Не удалось обработать запрос</exception>
        public async Task RemoveAsync(IIdentifierRequest request, CancellationToken cancellationToken)
        {
            await TransactionAsync(Session, () =>
            {
                DeleteFavoriteObject(request);
            }, cancellationToken);
        }

        /// <summary>
        /// Удалить несколько объектов из избранного
        /// </summary>
        /// <param name="request">Объект <see cref="IRemoveManyRequest"/> с набором идентификаторов удаляемых объектов</param>
        /// <exception cref="ApplicationException">Не удалось обработать запрос</exception>
        public async Task RemoveManyAsync(IRemoveManyRequest request, CancellationToken cancellationToken)
        {
            await TransactionAsync(Session,() =>
            {
                // All identifiers are processed in one transaction. Mixed groups and objects are
                // allowed because each is dispatched by type.
                foreach (var objIdentifier in request.Identifiers)
                {
                    DeleteFavoriteObject(objIdentifier);
                }
            }, cancellationToken);
        }

        /// <summary>
        /// Переместить избранное в другую группу
        /// </summary>
        /// <param name="request">Объект <see cref="IMoveToRequest"/> с идентификатором перемещаемого объекта и идентификатором группы назначения</param>
        /// <exception cref="ApplicationException">Не удалось обработать запрос</exception>
        /// <exception cref="DataNotFoundException">Данный элемент не найден</exception>
        public async Task MoveToGroupAsync(IMoveToRequest request, CancellationToken cancellationToken)
        {
            // Moving an item into itself is rejected before the transaction starts. This checks
            // only direct equality of the two identifiers.
            if (request.Item.Equals(request.Owner))
            {
                throw new AppException("Операция запрещена.");
            }
            await TransactionAsync(Session, () =>
            {
                // The destination may be any structure item, either a group or the catalog.
                var parent = Session.Objects.Get<IFavoritesStructureItem>(request.Owner.ToApiIdentifier());
                if (parent == null)
                {
                    throw DataNotFoundException.FavoritesItem();
                }
                // Groups are moved as groups. Every other type goes through the generic object
                // path below.
                if ((DataTypeInfo)request.Item.TypeId == DataTypeInfo.FavoritesGroup)
                {
                    var group = Session.Objects.Get<IFavoritesGroup>(request.Item.ToApiIdentifier());
                    if (group is null)
                        throw DataNotFoundException.FavoritesGroup();

                    group.MoveTo(parent);
                }
                else
                {
                    // An untyped lookup separates a missing object, which throws, from an existing
                    // object that cannot be a favorite, which returns without doing anything.
                    var obj = Session.Objects.Get(request.Item.ToApiIdentifier());
                    if (obj is null)
                        throw DataNotFoundException.FavoritesItem();

                    if (obj is not IAbleToBeFavorite favObj) return;

                    // An object not currently in favorites is left unchanged. The move never adds
                    // it to favorites.
                    if (favObj.IsInFavorites)
                        favObj.MoveTo(parent);
                }
            }, cancellationToken);
        }

        /// <summary>
        /// Проверить находится ли объект в избранном
        /// </summary>
        /// <param name="request">Объект <see cref="IIdentifierRequest"/> с идентификатором проверяемого объекта</param>
        /// <exception cref="ApplicationException">Не удалось обработать запрос</exception>
        /// <exception cref="DataNotFoundException">Объект не найден</exception>
        public async Task<bool> IsInFavoritesAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
        {
            return await Run(() =>
            {
                var obj = Session.Objects.Get<IAbleToBeFavorite>(request.ToApiIdentifier());

                // A missing object throws rather than reporting false, so false always means the
                // object exists but is not in favorites.
                if (obj is null)
                    throw DataNotFoundException.AbleToBeFavorite();

                return obj.IsInFavorites;
            }, cancellationToken);
        }
    }
}

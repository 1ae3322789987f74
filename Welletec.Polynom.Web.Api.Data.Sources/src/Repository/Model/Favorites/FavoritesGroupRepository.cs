using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Favorites;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Favorites;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Favorites;
using Welletec.Polynom.Web.Api.Data.Sources.Extensions;
using Microsoft.Extensions.Logging;
using Welletec.Polynom.Web.Exceptions;
using IFavoritesGroup = Welletec.Polynom.Web.Api.Data.Interfaces.Models.Favorites.IFavoritesGroup;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.Favorites
{
    /// <summary>
    /// Репозиторий для модели <see cref="IFavoritesGroup"/>
    /// </summary>
    public class FavoritesGroupRepository : BaseRepository<IFavoritesGroup>, IFavoritesGroupRepository
    {
        public ILogger<FavoritesGroupRepository> Logger { get; }

        /// <summary>
        /// Fallback name that CreateAsync writes into the request when the supplied name is null or
        /// empty.
        /// </summary>
        private static readonly string DefaultGroupName = "Новая группа избранного";

        public FavoritesGroupRepository(ILogger<FavoritesGroupRepository> logger, ISession session) : base(session)
        {
            this.Logger = logger;
        }

        public override async Task<IFavoritesGroup> GetByIdAsync(IGetByIdRequest request, CancellationToken cancellationToken = default)
        {
            // The lookup returns null rather than throwing when nothing matches, so a null result
            // is turned into the group-specific DataNotFoundException here.
            var favGroup = await GetByIdentifierAsync<Welletec.Polynom.Api.IFavoritesGroup>(request, group => group.ToFavoritesGroup(), cancellationToken);
            return favGroup ?? throw DataNotFoundException.FavoritesGroup();
        }

        /// <summary>
        /// Получить группу избранного
        /// </summary>
        /// <param name="request">Объект <see cref="IGetByUidRequest"/> со значением Uid группы избранного</param>
        /// <exception cref="ApplicationException">Не удалось обработать запрос</exception>
        /// <exception cref="DataNotFoundException">Объект не найден</exception>
        public async Task<IFavoritesGroup> GetByUidAsync(IGetByUidRequest request, CancellationToken cancellationToken = default)
        {
            return await Run(() =>
            {
                // The id must be a GUID string. A null or malformed value fails inside Guid.Parse
                // before any lookup is made.
                var uid = Guid.Parse(request.Id);

                var result = Session.Objects.Get<Welletec.Polynom.Api.IFavoritesGroup>(uid);

                // Uses the parameterless DataNotFoundException, while the other lookups in this
                // class use the DataNotFoundException.FavoritesGroup() factory.
                if (result is null)
                    throw new DataNotFoundException();

                return result.ToFavoritesGroup();
            }, cancellationToken);
        }
        
        /// <summary>
        /// Получить все группы избранного
        /// </summary>
        /// <exception cref="ApplicationException">Не удалось обработать запрос</exception>
        /// <returns>Список объектов <see cref="IFavoritesGroup"/></returns>
        public async Task<List<IFavoritesGroup>> GetAllAsync(
            CancellationToken cancellationToken = default)
        {
            return await Run(() =>
            {
                // Reads only the top-level groups of the current user's favorites catalog. Nested
                // groups are listed per parent through GetByGroupAsync.
                var catalog = Session.SecurityManager.CurrentUser.Options.FavoritesCatalog;
                
                var list = new List<IFavoritesGroup>();

                foreach (var group in catalog.FavoritesGroups)
                {
                    var item = group.ToFavoritesGroup();

                    list.Add(item);
                }

                return list;
            }, cancellationToken);
        }

        /// <summary>
        /// Получить группы избранного внутри конкретной группы
        /// </summary>
        /// <param name="request">Объект <see cref="IIdentifierRequest"/> с идентификатором группы</param>
        /// <exception cref="ApplicationException">Не удалось обработать запрос</exception>
        /// <exception cref="DataNotFoundException">Группа с данным Uid не найдена</exception>
        /// <returns>Список объектов <see cref="IFavoritesGroup"/></returns>
        public async Task<List<IFavoritesGroup>> GetByGroupAsync(IIdentifierRequest request, CancellationToken cancellationToken)
        {
            return await Run(() =>
            {
                // The parent must resolve as a favorites group. A missing id throws instead of
                // returning an empty list.
                var parent = Session.Objects.Get<Welletec.Polynom.Api.IFavoritesGroup>(request.ToApiIdentifier());

                if (parent is null)
                    throw DataNotFoundException.FavoritesGroup();

                var list = new List<IFavoritesGroup>();

                // Only the direct child groups are returned, not the whole subtree.
                foreach (var group in parent.FavoritesGroups)
                {
                    var item = group.ToFavoritesGroup();

                    list.Add(item);
                }

                return list;
            }, cancellationToken);
        }

        /// <summary>
        /// Создать группу избранного
        /// </summary>
        /// <param name="request">Объект <see cref="ICreateFavoritesGroupRequest"/> с названием и идентификатором </param>
        /// <exception cref="ApplicationException">Не удалось обработать запрос</exception>
        /// <exception cref="DataNotFoundException">Группа с данным Uid не найдена</exception>
        /// <returns>Объекты <see cref="IFavoritesGroup"/></returns>
        public async Task<IFavoritesGroup> CreateAsync(
            ICreateFavoritesGroupRequest request,
            CancellationToken cancellationToken)
        {
            return await TransactionAsync(Session,() =>
            {
                // The default name is written back into the request object itself, so the caller's
                // request shows the substituted name afterwards.
                if (string.IsNullOrEmpty(request.Name))
                    request.Name = DefaultGroupName;

                // The owner is resolved as IFavoritesStructureItem, so a new group can be placed
                // either under another group or directly under the catalog. A missing owner is
                // reported as a missing favorites item, not a missing group.
                var owner = Session.Objects.Get<IFavoritesStructureItem>(request.Parent.ToApiIdentifier());

                if (owner is null)
                    throw DataNotFoundException.FavoritesItem();

                // Runs inside TransactionAsync, so the creation belongs to the same transaction as
                // the owner lookup.
                var newGroup = owner.CreateFavoritesGroup(request.Name);

                return newGroup.ToFavoritesGroup();

            }, cancellationToken);
        }

        /// <summary>
        /// Обновить имя группы избранного
        /// </summary>
        /// <param name="request">Объект <see cref="IUpdateFavoritesGroupRequest"/> с идентификатором и новым именем группы</param>
        /// <exception cref="ApplicationException">Не удалось обработать запрос</exception>
        /// <exception cref="DataNotFoundException">Группа с данным Uid не найдена</exception>
        /// <returns>Объект <see cref="IFavoritesGroup"/></returns>
        public async Task<IFavoritesGroup> UpdateAsync(
            IUpdateFavoritesGroupRequest request,
            CancellationToken cancellationToken)
        {
            return await TransactionAsync(Session, () =>
            {
                var group = Session.Objects.Get<Welletec.Polynom.Api.IFavoritesGroup>(request.ToApiIdentifier());

                if (group is null)
                    throw DataNotFoundException.FavoritesGroup();

                // The name is assigned as given. Unlike CreateAsync, no default is substituted for
                // an empty name.
                group.Name = request.Name;

                return group.ToFavoritesGroup();
            }, cancellationToken);
        }

        /// <summary>
        /// Shared by single and batch deletion. A missing group throws, unlike the lenient removal
        /// in FavoritesRepository.
        /// </summary>
        private void DeleteFavoriteGroup(IIdentifiableObject identifier)
        {
            var group = Session.Objects.Get<Welletec.Polynom.Api.IFavoritesGroup>(identifier.ToApiIdentifier());

            if (group is null)
                throw DataNotFoundException.FavoritesGroup();

            group.Delete();
        }

        /// <summary>
        /// Удалить группу избранного
        /// </summary>
        /// <param name="request">Объект <see cref="IDeleteRequest"/> с идентификатором группы</param>
        /// <exception cref="ApplicationException">Не удалось обработать запрос</exception>
        /// <exception cref="DataNotFoundException">Данный элемент не найден</exception>
        public async Task DeleteAsync(IDeleteRequest request, CancellationToken cancellationToken)
        {
            await TransactionAsync(Session, () => DeleteFavoriteGroup(request), cancellationToken);
        }

        /// <summary>
        /// Удалить несколько групп избранного
        /// </summary>
        /// <param name="request">Объект <see cref="IDeleteManyRequest"/> со списком идентификатором групп</param>
        /// <exception cref="ApplicationException">Не удалось обработать запрос</exception>
        /// <exception cref="DataNotFoundException">Один из элементов не найден</exception>
        public async Task DeleteManyAsync(IDeleteManyRequest request, CancellationToken cancellationToken)
        {
            await TransactionAsync(Session, () =>
            {
                // All deletions run in one transaction. The first missing identifier throws and
                // stops the loop, so later identifiers are not processed.
                foreach (var objIdentifier in request.Identifiers)
                {
                    DeleteFavoriteGroup(objIdentifier);
                }
            }, cancellationToken);
        }
    }
}

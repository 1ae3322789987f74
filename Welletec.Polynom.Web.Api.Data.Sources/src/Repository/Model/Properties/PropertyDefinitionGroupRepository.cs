using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Properties.Definition;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.PropertyDefinitionGroup;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties;
using Welletec.Polynom.Web.Api.Data.Sources.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Welletec.Polynom.Web.Localization.Resources;

using Microsoft.Extensions.Logging;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.Properties
{
    /// <summary>
    /// Репозиторий группы определений
    /// </summary>
    public class PropertyDefinitionGroupRepository : Repository<INamedObject>, IPropertyDefinitionGroupRepository
    {
        /// <summary>
        /// Used when the caller gives a null or empty name. A name made only of spaces is not
        /// replaced and goes through unchanged.
        /// </summary>
        private static readonly string DefaultGroupName = "Новая группа";
        /// <summary>
        /// Репозиторий группы определений
        /// </summary>
        public PropertyDefinitionGroupRepository(ILogger<PropertyDefinitionGroupRepository> logger, ISession session)
            : base(session)
        {
            Logger = logger;
        }
        /// <summary>
        /// Логгер
        /// </summary>
        public ILogger<PropertyDefinitionGroupRepository> Logger { get; }
        /// <summary>
        /// Получить группу определений по UID
        /// </summary>
        /// <param name="uid">Uid</param>
        /// <param name="cancellationToken">Токен отмены задачи</param>
        /// <returns>Группа определений</returns>
        /// <exception cref="DataNotFoundException">если группа определений, соответствующая данному uid, не найдена</exception>
        public async Task<IPropertyDefinitionGroup> GetByUidAsync(string uid, CancellationToken cancellationToken = default)
        {
            return await Run(() =>
            {
                // Guid.Parse throws FormatException on a malformed uid, so bad input fails as a
                // format error, not as DataNotFoundException.
                var id = Guid.Parse(uid);
                var apiPropDefGroup = Session.Objects.Get<IPropDefGroup>(id);

                if (apiPropDefGroup == null)
                {
                    throw new DataNotFoundException();
                }

                return PropertyDefinitionGroupMapper.ToPropertyDefinitionGroup(apiPropDefGroup);
            }, cancellationToken);
        }
        /// <summary>
        /// Получить все группы определений в каталоге
        /// </summary>
        /// <param name="cancellationToken">Токен отмены задачи</param>
        /// <returns>Группа определений</returns>
        public async Task<List<IPropertyDefinitionGroup>> GetAllInCatalogAsync(CancellationToken cancellationToken = default)
        {
            return await Run(() =>
            {
                // Only the catalog's direct groups are listed; nested groups are not included. A
                // catalog with no groups yields an empty list, not an error.
                var apiPropertyDefinitionCatalogGroups = Session.Objects.PropDefCatalog.PropDefGroups;

                var propertyDefinitionGroups = new List<IPropertyDefinitionGroup>();
                foreach (var apiGroup in apiPropertyDefinitionCatalogGroups)
                {
                    var objectGroup = PropertyDefinitionGroupMapper.ToPropertyDefinitionGroup(apiGroup);

                    propertyDefinitionGroups.Add(objectGroup);
                }

                return propertyDefinitionGroups;
            }, cancellationToken);
        }
        /// <summary>
        /// Получить дочерние группы определений в каталоге
        /// </summary>
        /// <param name="propertyDefinitionGroupId">Id группы определений</param>
        /// <param name="cancellationToken">Токен отмены задачи</param>
        /// <returns>Список групп определений</returns>
        /// <exception cref="DataNotFoundException">если группа определений, соответствующий данному id, не найден</exception>
        public async Task<List<IPropertyDefinitionGroup>> GetByGroupAsync(int propertyDefinitionGroupId, CancellationToken cancellationToken)
        {
            return await Run(() =>
            {
                // The int id only identifies an object together with its type, so the identifier
                // is built as a property definition group.
                var apiPropDefGroup = Session.Objects.Get<IPropDefGroup>(CreateApiIdentifier(propertyDefinitionGroupId, IdentifiableObjectType.PropertyDefinitionGroup));
                if (apiPropDefGroup == null)
                    throw DataNotFoundException.PropertyDefinitionGroup();

                // Only direct children are returned. A group without subgroups gives an empty
                // list, while a missing group throws.
                var apiPropertyDefinitionCatalogGroups = apiPropDefGroup.PropDefGroups;

                var propertyDefinitionGroups = new List<IPropertyDefinitionGroup>();
                foreach (var apiGroup in apiPropertyDefinitionCatalogGroups)
                {
                    var objectGroup = PropertyDefinitionGroupMapper.ToPropertyDefinitionGroup(apiGroup);

                    propertyDefinitionGroups.Add(objectGroup);
                }

                return propertyDefinitionGroups;
            }, cancellationToken);
        }
        /// <summary>
        /// Создать группу определений
        /// </summary>
        /// <param name="parentObject">Родительский объект</param>
        /// <param name="groupName">Имя группы определений</param>
        /// <param name="cancellationToken">Токен отмены задачи</param>
        /// <returns>Группа определений</returns>
        /// <exception cref="InvalidObjectTypeException">если класс группы определений не является класом предка каталога определения</exception>
        public async Task<IPropertyDefinitionGroup> CreateAsync(IIdentifiableObject parentObject, string? groupName, CancellationToken cancellationToken = default)
        {
            return await Run(() =>
            {
                if (string.IsNullOrEmpty(groupName))
                {
                    groupName = DefaultGroupName;
                }

                // The parent is fetched as a generic owner first; the switch below decides which
                // kind of owner it is.
                var parentObj = Session.Objects.Get<IPropDefGroupOwner>(CreateApiIdentifier(parentObject));

                if (parentObj is null)
                    throw DataNotFoundException.PropDefGroupOwner();

                IPropDefGroup group;

                // A catalog and a group both own groups, but each exposes its own
                // CreatePropDefGroup, so each case calls it on the concrete type. The catalog case
                // is tested first, which matters only for an object matching both.
                switch (parentObj)
                {
                    case IPropDefCatalog catalog:
                        // Only the creation runs inside the transaction; the parent lookup above
                        // happens before it.
                        group = Transaction(Session, () => catalog.CreatePropDefGroup(groupName));
                        break;
                    case IPropDefGroup groupp:
                        group = Transaction(Session, () => groupp.CreatePropDefGroup(groupName));
                        break;
                    default:
                        // Any other owner type is rejected before anything is created.
                        throw new InvalidObjectTypeException(ErrorStrings.IncorrectPropDefGroupOwner);
                }

                return PropertyDefinitionGroupMapper.ToPropertyDefinitionGroup(group);
            }, cancellationToken);
        }
        /// <summary>
        /// Обновить группу определений
        /// </summary>
        /// <param name="request">Запрос на обновление</param>
        /// <param name="cancellationToken">Токен отмены задачи</param>
        /// <returns>Группа определений</returns>
        /// <exception cref="DataNotFoundException">если группа определений, соответствующий данному id, не найден</exception>
        public async Task<IPropertyDefinitionGroup> UpdateGroupAsync(IUpdatePropertyDefinitionGroupRequest request, CancellationToken cancellationToken)
        {
            return await Run(() =>
            {
                // The lookup and not-found check run before the transaction opens, so a missing
                // group starts no transaction.
                var propertyDefinitionGroup = Session.Objects.Get<IPropDefGroup>(request.ToApiIdentifier());

                if (propertyDefinitionGroup == null)
                    throw DataNotFoundException.PropertyDefinitionGroup();

                // Both fields are changed in one transaction, so a request with a name and a
                // description applies them together.
                Transaction(Session, () =>
                {
                    // Fields without a value are left as they are; a request with neither field
                    // changes nothing but still returns the group.
                    if (request.Name.HasValue)
                        propertyDefinitionGroup.Name = request.Name.Value;

                    if (request.Description.HasValue)
                        propertyDefinitionGroup.Description.Value = request.Description.Value;
                }, cancellationToken);

                // Mapping happens after the transaction, so the result shows the values just
                // written.
                return PropertyDefinitionGroupMapper.ToPropertyDefinitionGroup(propertyDefinitionGroup);
            }, cancellationToken);
        }
        /// <summary>
        /// The caller supplies the transaction; this method only looks up and deletes, and it
        /// throws DataNotFoundException if the id matches no group.
        /// </summary>
        private void DeletePropertyDefinitionGroup(int groupId)
        {
            var propertyDefinitionGroup = Session.Objects.Get<IPropDefGroup>(CreateApiIdentifier(groupId, IdentifiableObjectType.PropertyDefinitionGroup));

            if (propertyDefinitionGroup == null)
                throw DataNotFoundException.PropertyDefinitionGroup();

            propertyDefinitionGroup.Delete();
        }
        /// <summary>
        /// Удалить группу определений
        /// </summary>
        /// <param name="groupId">Id группы определений</param>
        /// <param name="cancellationToken">Токен отмены задачи</param>
        /// <returns>Задача исполнения</returns>
        /// <exception cref="DataNotFoundException">если группа определений, соответствующий данному id, не найден</exception>
        public async Task DeleteGroupAsync(int groupId, CancellationToken cancellationToken)
        {
            await Task.Run(() =>
            {
                // The lookup runs inside the transaction, unlike UpdateGroupAsync, so a missing id
                // throws from within it.
                Transaction(Session, () =>
                {
                    DeletePropertyDefinitionGroup(groupId);
                }, cancellationToken);
            }, cancellationToken);
        }
        /// <summary>
        /// Удалить несколько групп определений
        /// </summary>
        /// <param name="groupIds">Список id групп определений</param>
        /// <param name="cancellationToken">Токен отмены задачи</param>
        /// <returns>Задача исполнения</returns>
        /// <exception cref="DataNotFoundException">если группа определений, соответствующий данному id, не найден</exception>
        public async Task DeleteManyGroupsAsync(List<int> groupIds, CancellationToken cancellationToken)
        {
            await Task.Run(() =>
            {
                Transaction(Session, () =>
                {
                    // All ids are deleted in one transaction in list order. The first missing id
                    // throws and stops the loop, so the ids after it are not processed. An empty
                    // list deletes nothing.
                    foreach (int groupId in groupIds)
                    {
                        DeletePropertyDefinitionGroup(groupId);
                    }
                }, cancellationToken);
            }, cancellationToken);
        }
    }
}

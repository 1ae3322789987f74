using Welletec.Polynom.Common.ManagedRef;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Resources;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;

using System;

using ObjectStorageType = Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType;
using UserFullMdmObjectType = Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
  /// <summary>
  /// Wraps a core security role for the API layer. Name edits, deletion and user membership changes
  /// go through the event loggers, while position changes are handed straight to the position's
  /// core object.
  /// </summary>
  [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
  /// <summary>
  /// Роль
  /// </summary>
  internal class Role : SecurityAccessSubject, Interfaces.IRole
  { 
    #region Кэшированные коллекции

    /// <summary>
    /// Cached collection wrappers. Each is passed by ref to EnsureCollectionMember, which fills it
    /// when the matching collection property is read.
    /// </summary>
    private SoftReference<ICollectionWrappingMember<Interfaces.IUser>> _allUsersMember;
    private SoftReference<ICollectionWrappingMember<Interfaces.IPosition>> _positionsMember;
    private SoftReference<ICollectionWrappingMember<Interfaces.IUser>> _usersMember;

    #endregion
    #region Конструкторы

    /// <summary>
    /// Конструктор
    /// </summary>
    /// <param name="wrapperRole">Обертка роли в core</param>
    /// <param name="registry">Реестр</param>
    /// <param name="subscriptionsManager">Менеджер подписок</param>
    /// <param name="objectIdMapper">Маппер идентификаторов</param>
    public Role(Security.Extensions.Model.IRole wrapperRole, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) :
      base(wrapperRole, registry, subscriptionsManager, objectIdMapper)
    {
      // Assigned before the subscription and the identifier, because both read WrapperRole.
      WrapperRole = wrapperRole;
      // Follows changes of the core role, so this wrapper can notify its own subscribers.
      MainPropertySubscriber.SubscribeTo(WrapperRole, new SubscriptionInfo(SubscriptionPriority.High));

      // The object type is looked up by name. If the enum has no member named "Role", Identifier
      // is not assigned here.
      if (Enum.TryParse("Role", out UserFullMdmObjectType objectType))
        Identifier = new ApiObjectIdentifier(objectType, WrapperRole.ObjectId);
    }

    #endregion

    #region Свойства

    /// <summary>
    /// Логгер событий роли
    /// </summary>
    private RoleLogger RoleLogger => Registry.EventLoggersSource.RoleLogger;

    /// <summary>
    /// Логгер событий пользователя
    /// </summary>
    private UserLogger UserLogger => Registry.EventLoggersSource.UserLogger;

    /// <summary>
    /// Тип хранилища объекта
    /// </summary>
    public override ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(WrapperRole.StorageType);

    /// <summary>
    /// Возможна ли модификация объекта
    /// </summary>
    public override bool WrapperWriteAccess => WrapperRole.WriteAccess;

    /// <summary>
    /// Наименование
    /// </summary>
    public string Name
    {
      // Read through the changeable-name view of the same core role that the setter writes to.
      get => WrapperAbleToHaveChangeableName.Name;
      set
      {
        // Assigning an equal name does nothing and writes no event log entry. The only path that
        // writes the name is the delegate handed to RoleLogger.
        var oldValue = Name;
        if (oldValue != value)
          RoleLogger.LogPropertyEditing<string>((role, _, newValue) => ((IAbleToHaveChangeableName)role).Name = newValue,
            WrapperRole, StringResources.Name, oldValue, value);
      }
    }

    /// <summary>
    /// Пользователи роли
    /// </summary>
    public IModelCollection<Interfaces.IUser> Users =>
      Registry.Factory.EnsureCollectionMember<IUser, Interfaces.IUser>(ref _usersMember, WrapperRole.Users, this, "Users").Collection;

    /// <summary>
    /// Все пользователи роли
    /// </summary>
    public IModelCollection<Interfaces.IUser> AllUsers =>
      Registry.Factory.EnsureCollectionMember<IUser, Interfaces.IUser>(ref _allUsersMember, WrapperRole.AllUsers, this, "AllUsers").Collection;

    /// <summary>
    /// Должности роли
    /// </summary>
    public IModelCollection<Interfaces.IPosition> Positions =>
      Registry.Factory.EnsureCollectionMember<IPosition, Interfaces.IPosition>(ref _positionsMember, WrapperRole.Positions, this, "Positions").Collection;

    /// <summary>
    /// Обертка роли в core
    /// </summary>
    public Security.Extensions.Model.IRole WrapperRole { get; }

    /// <summary>
    /// Обертка субъекта доступа в core
    /// </summary>
    public ISecurityAccessSubject WrapperSecurityAccessSubject => WrapperRole;

    /// <summary>
    /// Обертка элемента безопасности в core
    /// </summary>
    public ISecurityElement WrapperSecurityElement => WrapperRole;

    /// <summary>
    /// Обертка объекта с описанием в core
    /// </summary>
    public IAbleToHaveDescription WrapperAbleToHaveDescription => WrapperRole;

    /// <summary>
    /// Обертка кодируемого объекта в core
    /// </summary>
    public ICodeableApiObject WrapperCodeableApiObject => WrapperRole;

    /// <summary>
    /// Обертка объекта с внешним идентификатором в core
    /// </summary>
    public IAbleToHaveExternalId WrapperAbleToHaveExternalId => WrapperRole;

    /// <summary>
    /// Обертка объекта с изменяемым наименованием в core
    /// </summary>
    public IAbleToHaveChangeableName WrapperAbleToHaveChangeableName => WrapperRole;

    /// <summary>
    /// Обертка объекта с наименованием в core
    /// </summary>
    public IAbleToHaveName WrapperAbleToHaveName => WrapperRole;

    /// <summary>
    /// Обертка удаляемого объекта в core
    /// </summary>
    public IDeleteable WrapperDeleteableApiObject => (IDeleteable)WrapperRole;

    #endregion

    #region Методы

    /// <summary>
    /// Добавляет должность
    /// </summary>
    /// <param name="position">Должность</param>
    public void AddPosition(Interfaces.IPosition position) => position.WrapperPosition.AddRole(WrapperRole);

    /// <summary>
    /// Удаляет должность
    /// </summary>
    /// <param name="position">Должность</param>
    /// <returns>True, если должность удалена</returns>
    public bool RemovePosition(Interfaces.IPosition position) => position.WrapperPosition.RemoveRole(WrapperRole);

    /// <summary>
    /// Удаление
    /// </summary>
    public void Delete() => RoleLogger.LogDeleting(() => WrapperRole.Delete(), WrapperRole);

    /// <summary>
    /// Добавляет пользователя
    /// </summary>
    /// <param name="user">Пользователь</param>
    [MetaOperationOptions(OperationOptions.Unsafe)]
    public void AddUser(Interfaces.IUser user)
    {
      // A null user is not rejected here; null is passed on to the logger. The membership is
      // changed by the core role, and the change is recorded as a user event.
      UserLogger.LogRoleAdding((coreUser, role) => role.AddUser(coreUser), user?.WrapperUser, WrapperRole);
    }

    /// <summary>
    /// Удаляет пользователя
    /// </summary>
    /// <param name="user">Пользователь</param>
    /// <returns>True, если пользователь удален</returns>
    [MetaOperationOptions(OperationOptions.Unsafe)]
    public bool RemoveUser(Interfaces.IUser user)
    {
      // Stays false unless the logger runs the delegate, which stores the core role's answer.
      var result = false;
      UserLogger.LogRoleRemoving((coreUser, role) => result = role.RemoveUser(coreUser), user?.WrapperUser, WrapperRole);
      return result;
    }

    /// <summary>
    /// Проверяет жив ли объект
    /// </summary>
    /// <returns>True, если объект жив, иначе False</returns>
    public override bool WrapperIsAlive() => (WrapperRole as IAbleToDie)?.IsAlive ?? false;

    /// <summary>
    /// Помечает объект и все связанные объекты как действительные для подписчиков
    /// </summary>
    public override void WrapperSignAllDerived()
    {
      // The base wrappers are signed first, then the core object, but only if it is an
      // IModelObject.
      base.WrapperSignAllDerived();
      (WrapperRole as IModelObject)?.SignAllDerived();
    }

    #endregion
  }
}

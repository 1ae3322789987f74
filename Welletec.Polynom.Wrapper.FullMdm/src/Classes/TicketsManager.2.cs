using Welletec.Polynom.Wrapper.Common;
using Welletec.Polynom.Wrapper.Common.Exceptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.Tickets.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using System;
using System.Collections.Generic;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Common.Exceptions;
using Welletec.Polynom.Wrapper.FullMdm.Common.Providers;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.Notifications;
using ICollection = System.Collections.ICollection;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;
using Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketContexts.StructureItemBasedBusinessProcess;
using ITicketsManager = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITicketsManager;
using ITicket = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITicket;
using ITicketMessage = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITicketMessage;
using ITicketMessagesOwner = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITicketMessagesOwner;
using ITicketsCategory = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITicketsCategory;
using ITicketMigrationManager = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITicketMigrationManager;
using ITicketStructureItemContextStorage = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITicketStructureItemContextStorage;
using IClassificationItem = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.IClassificationItem;
using IConcept = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.IConcept;


namespace Welletec.Polynom.Wrapper.FullMdm.Classes 
{
  /// <summary>
  /// API-layer ticket manager: role-filtered ticket lists, categories, ticket and message creation,
  /// responsible-user settings, migration and asynchronous table building, all delegated to
  /// WrapperTicketsManager.
  /// </summary>
  [GenerationOptions( GenerationOptions.ShouldBeGenerated )]
  internal class TicketsManager : ApiObject, ITicketsManager 
  {private ICollectionWrappingMember<ITicket> _allTicketsMember;private ICollectionWrappingMember<ITicket> _myFinishedTicketsMember;private ICollectionWrappingMember<ITicket> _myInactiveTicketsMember;private ICollectionWrappingMember<ITicket> _myIncomingTicketsMember;private ICollectionWrappingMember<ITicket> _myOutgoingTicketsMember;private ICollectionWrappingMember<ITicket> _myProcessedTicketsMember;private ICollectionWrappingMember<ITicket> _myRelatedTicketsMember;private ITicketMigrationManager _ticketMigrationManager;private IObjectIdMapper _objectIdMapper;
      public TicketsManager( Welletec.Polynom.Wrapper.Tickets.Extensions.Model.ITicketsManager wrapperTicketsManager, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
          : base( subscriptionsManager, objectIdMapper, registry)
      {
        WrapperTicketsManager = wrapperTicketsManager;
        // Kept in its own field although the base class also receives it.
        _objectIdMapper = objectIdMapper;
        // Highest priority so derived lists and categories here react to manager changes before
        // lower-priority subscribers.
        MainPropertySubscriber.SubscribeTo( WrapperTicketsManager, new SubscriptionInfo( SubscriptionPriority.Highest ), SubscriptionMode.Default );
        ObjectType type;
        // Identifier is set only when ObjectType has a TicketsManager member; a failed parse
        // leaves the base value.
        if ( Enum.TryParse( "TicketsManager", out type ) )
          Identifier = new ApiObjectIdentifier( type, WrapperTicketsManager.ObjectId );
      }public override ObjectStorageType WrapperStorageType
      {
        get
        {
          return EnumConverter.ToObjectStorageType(WrapperTicketsManager.StorageType);
        }
      }public override bool WrapperWriteAccess
      {
        get
        {
          return WrapperTicketsManager.WriteAccess;
        }
      }
  [MetaMemberType(MemberTypes.DerivedAttribute)]
  public IModelCollection<ITicket> AllTickets
  {
    get
    {
      // Each ticket list lazily builds one collection member on first access and then reuses it;
      // the six role lists below follow the same rule, each with its own field.
      return (_allTicketsMember = _allTicketsMember ?? Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Tickets.Extensions.Model.ITicket, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITicket>(WrapperTicketsManager.AllTickets, this, nameof(AllTickets))).Collection;
    }
  }[MetaMemberType(MemberTypes.DerivedAttribute)]
  public IModelCollection<ITicket> MyRelatedTickets
  {
    get
    {
      return (_myRelatedTicketsMember = _myRelatedTicketsMember ?? Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Tickets.Extensions.Model.ITicket, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITicket>(WrapperTicketsManager.MyRelatedTickets, this, nameof(MyRelatedTickets))).Collection;
    }
  }[MetaMemberType(MemberTypes.DerivedAttribute)]
  public IModelCollection<ITicket> MyInactiveTickets
  {
    get
    {
      return (_myInactiveTicketsMember = _myInactiveTicketsMember ?? Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Tickets.Extensions.Model.ITicket, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITicket>(WrapperTicketsManager.MyInactiveTickets, this, nameof(MyInactiveTickets))).Collection;
    }
  }[MetaMemberType(MemberTypes.DerivedAttribute)]
  public IModelCollection<ITicket> MyOutgoingTickets
  {
    get
    {
      return (_myOutgoingTicketsMember = _myOutgoingTicketsMember ?? Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Tickets.Extensions.Model.ITicket, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITicket>(WrapperTicketsManager.MyOutgoingTickets, this, nameof(MyOutgoingTickets))).Collection;
    }
  }[MetaMemberType(MemberTypes.DerivedAttribute)]
  public IModelCollection<ITicket> MyFinishedTickets
  {
    get
    {
      return (_myFinishedTicketsMember = _myFinishedTicketsMember ?? Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Tickets.Extensions.Model.ITicket, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITicket>(WrapperTicketsManager.MyFinishedTickets, this, nameof(MyFinishedTickets))).Collection;
    }
  }[MetaMemberType(MemberTypes.DerivedAttribute)]
  public IModelCollection<ITicket> MyIncomingTickets
  {
    get
    {
      return (_myIncomingTicketsMember = _myIncomingTicketsMember ?? Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Tickets.Extensions.Model.ITicket, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITicket>(WrapperTicketsManager.MyIncomingTickets, this, nameof(MyIncomingTickets))).Collection;
    }
  }[MetaMemberType(MemberTypes.DerivedAttribute)]
  public IModelCollection<ITicket> MyProcessedTickets
  {
    get
    {
      return (_myProcessedTicketsMember = _myProcessedTicketsMember ?? Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Tickets.Extensions.Model.ITicket, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITicket>(WrapperTicketsManager.MyProcessedTickets, this, nameof(MyProcessedTickets))).Collection;
    }
  }[MetaMemberType(MemberTypes.Role)]
  [Obsolete("Became obsolete in version 24")]
  public ITicketConceptAppointer ConceptAppointer
  {
    get
    {
      // Obsolete; a new appointer comes from the factory on every read and does not depend on the
      // wrapped manager.
      return Registry.Factory.CreateTicketConceptAppointer();
    }
  }[MetaMemberType(MemberTypes.Role)] public INumerator Numerator
      {
        get
        {
          return Registry.Factory.Create(WrapperTicketsManager.Numerator) as INumerator;
        }
      }
  public Welletec.Polynom.Wrapper.Tickets.Extensions.Model.ITicketsManager WrapperTicketsManager { get; }public Welletec.Polynom.Wrapper.Common.Extensions.Model.Numerators.INumeratorOwner WrapperNumeratorOwner
  {
    get
    {
      // The manager itself serves as the numerator owner.
      return WrapperTicketsManager;
    }
  }/// <summary>
  /// Получает настройки по ответственным сотрудникам для структурного элемента
  /// </summary>
  /// <param name="structureItem">Объект структурного элемента, для которого будут получены настройки по ответственным сотрудникам</param>
  /// <returns>Объект-истоложитель настроек по ответственным сотрудникам</returns>
  public ITicketStructureItemContextStorage GetAccountableUsersSettingsFor(IStructureItem structureItem)
  {
    // A null structure item is passed through as null instead of dereferencing it.
    var retVal = WrapperTicketsManager.GetAccountableUsersSettingsFor( structureItem == null ? null : structureItem.WrapperStructureItem );
    // Returns null if the factory result is not an ITicketStructureItemContextStorage.
    return Registry.Factory.Create( retVal ) as ITicketStructureItemContextStorage;
  }/// <summary>
  /// Создает заявку
  /// </summary>
  /// <param name="structureItemLocation">Местоположение структурного элемента, относительно которого будет создана заявка. Передача пустой строки производит построение заявки относительно корневого элемента структуры</param>
  /// <returns>Созданная заявка</returns>
  [MetaOperationOptions( OperationOptions.Unsafe ) ]
  public ITicket CreateTicket(string structureItemLocation)
  {
    // Per the parameter doc, an empty location builds the ticket relative to the structure root;
    // the location is passed through unchecked.
    var retVal = WrapperTicketsManager.CreateTicket( structureItemLocation );
    return Registry.Factory.Create( retVal ) as ITicket;
  }/// <summary>
/// Создает асинхронную операцию, что строит таблицу со всеми созданными соло-версиями соло-заявок, доступных менеджеру соло-заявок.
/// </summary>
/// <returns>Созданная асинхронная операция.</returns>
public IAsyncOperation<ITable> CreateAllTicketsTableAsync()
{
  // The list is handed over as a delegate, so it is read when the asynchronous operation runs, not
  // when it is created; the other table methods share this.
  return CreateTableAsync(() => WrapperTicketsManager.AllTickets);
}/// <summary>
/// Создает асинхронную операцию, что строит таблицу со всеми созданными соло-версиями соло-заявок, к которым пользователь, под которым авторизовано данное приложение, относится напрямую.
/// </summary>
/// <returns>Созданная асинхронная операция.</returns>
public IAsyncOperation<ITable> CreateMyRelatedTicketsTableAsync()
{
  return CreateTableAsync(() => WrapperTicketsManager.MyRelatedTickets);
}/// <summary>
/// Создает асинхронную операцию, что строит таблицу со всеми созданными соло-версиями соло-заявок, к которым пользователь, под которым авторизовано данное приложение, относится напрямую и обработал их.
/// </summary>
/// <returns>Созданная асинхронная операция.</returns>
public IAsyncOperation<ITable> CreateMyInactiveTicketsTableAsync()
{
  return CreateTableAsync(() => WrapperTicketsManager.MyInactiveTickets);
}/// <summary>
/// Создает асинхронную операцию, что строит таблицу со всеми созданными соло-версиями соло-заявок, которые пользователь, под которым авторизовано данное приложение, создал.
/// </summary>
/// <returns>Созданная асинхронная операция.</returns>
public IAsyncOperation<ITable> CreateMyOutgoingTicketsTableAsync()
{
  return CreateTableAsync(() => WrapperTicketsManager.MyOutgoingTickets);
}/// <summary>
/// Создает асинхронную операцию, что строит таблицу со всеми созданными соло-версиями соло-заявок, которые пользователь, под которым авторизовано данное приложение, создал и которые обработаны
/// </summary>
/// <returns>Созданная асинхронная операция.</returns>
public IAsyncOperation<ITable> CreateMyFinishedTicketsTableAsync()
{
  return CreateTableAsync(() => WrapperTicketsManager.MyFinishedTickets);
}/// <summary>
/// Создает асинхронную операцию, что строит таблицу со всеми созданными соло-версиями соло-заявок, к которым пользователь, под которым авторизовано данное приложение, относится напрямую и  которые не обработал их.
/// </summary>
/// <returns>Созданная асинхронная операция.</returns>
public IAsyncOperation<ITable> CreateMyIncomingTicketsTableAsync()
{
  return CreateTableAsync(() => WrapperTicketsManager.MyIncomingTickets);
}/// <summary>
/// Создает асинхронную операцию, что строит таблицу со всеми созданными соло-версиями соло-заявок, которые пользователь, под которым авторизовано данное приложение, создал и которые еще не обработаны
/// </summary>
/// <returns>Созданная асинхронная операция.</returns>
public IAsyncOperation<ITable> CreateMyProcessedTicketsTableAsync()
{
  return CreateTableAsync(() => WrapperTicketsManager.MyProcessedTickets);
}/// <summary>
/// Получает журнал регистрации заявок для карточки.
/// </summary>
/// <param name="sourceObject">Карточка, для которой требуется получить журнал регистрации заявок.</param>
/// <returns>Журнал регистрации заявок, связанный с переданным объектом в виде карточки сведений или <see langword="null"/>, если карточка сведений, на основе которой строится объект оболочки, не найдена.</returns>
public ITicketsLog GetTicketsLog(IApiObject sourceObject)
{
  // sourceObject must not be null, since its Identifier is read directly. If the registry object
  // is not an IClassificationItem, null goes to the wrapped manager.
  var classificationItem = Registry.GetModelObject( sourceObject.Identifier ) as IClassificationItem;
  var result = WrapperTicketsManager.GetTicketsLog( classificationItem );
  // Uses the dedicated factory method rather than Create plus a cast, so the result is not
  // cast-filtered here.
  return Registry.Factory.CreateTicketsLog( result );
}/// <summary>
/// Получает менеджер переноса заявок между разделами
/// </summary>
public ITicketMigrationManager TicketMigrationManager
  {
    get
    {
      // Created once on first read and cached; later changes to the wrapped migration manager are
      // not picked up by this wrapper.
      return _ticketMigrationManager ?? ( _ticketMigrationManager = Registry.Factory.CreateTicketMigrationManager( WrapperTicketsManager.TicketMigrationManager));
    }
  }/// <summary>
  /// Создает сообщение для заявки.
  /// </summary>
  /// <param name="ticketMessagesOwner">Владелец сообщений заявки, для которого необходимо создать ссылку на сообщение и записать его в журнал.</param>
  /// <param name="messageType">Тип сообщения.</param>
  /// <param name="body">Текст сообщения.</param>
  /// <param name="headerStored">Сохраненная часть заголовка сообщения.</param>
  /// <param name="dateOfCreation">Дата создания сообщения.</param>
  /// <param name="isEdited">Признак того, что сообщение отредактировано пользователем.</param>
  /// <param name="author">Автор сообщения.</param>
  /// <returns>Созданное сообщение.</returns>
  public ITicketMessage CreateTicketMessage(ITicketMessagesOwner ticketMessagesOwner, TicketMessageType messageType, string body, string headerStored, DateTime dateOfCreation, bool isEdited, IUser author)
  {
    // ticketMessagesOwner and author must not be null; both are dereferenced for their wrapped
    // objects. The message type is converted to the wrapped enum first.
    var retVal = WrapperTicketsManager.CreateTicketMessage( ticketMessagesOwner.WrapperTicketMessagesOwner, EnumConverter.FromTicketMessageType(messageType), body, headerStored, dateOfCreation, isEdited, author.WrapperUser);
    return Registry.Factory.Create( retVal ) as ITicketMessage;
  }/// <summary>
/// Коллекция соло-версий всех соло-заявок.
/// </summary>
public ITicketsCategory AllTicketsCategory
{
  get
  {
    // A new category wrapper is requested on every read, with this manager as owner; unlike the
    // ticket lists, categories are not cached here.
    return Registry.Factory.CreateTicketsCategory(WrapperTicketsManager.AllTicketsCategory, this);
  }
}/// <summary>
/// Коллекция соло-версий соло-заявок, к которым пользователь, под которым авторизовано данное приложение, относится напрямую.
/// </summary>
public ITicketsCategory MyRelatedTicketsCategory
{
  get
  {
    return Registry.Factory.CreateTicketsCategory(WrapperTicketsManager.MyRelatedTicketsCategory, this);
  }
}/// <summary>
/// Коллекция соло-версий соло-заявок, к которым пользователь, под которым авторизовано данное приложение, относится напрямую и обработал их.
/// </summary>
public ITicketsCategory MyInactiveTicketsCategory
{
  get
  {
    return Registry.Factory.CreateTicketsCategory(WrapperTicketsManager.MyInactiveTicketsCategory, this);
  }
}/// <summary>
/// Коллекция соло-версий соло-заявок, которые пользователь, под которым авторизовано данное приложение, создал.
/// </summary>
public ITicketsCategory MyOutgoingTicketsCategory
{
  get
  {
    return Registry.Factory.CreateTicketsCategory(WrapperTicketsManager.MyOutgoingTicketsCategory, this);
  }
}/// <summary>
/// Коллекция соло-версий соло-заявок, которые пользователь, под которым авторизовано данное приложение, создал и которые еще не обработаны
/// </summary>
public ITicketsCategory MyFinishedTicketsCategory
{
  get
  {
    return Registry.Factory.CreateTicketsCategory(WrapperTicketsManager.MyFinishedTicketsCategory, this);
  }
}/// <summary>
/// Коллекция соло-версий соло-заявок, к которым пользователь, под которым авторизовано данное приложение, относится напрямую и которые не обработал их.
/// </summary>
public ITicketsCategory MyIncomingTicketsCategory
{
  get
  {
    return Registry.Factory.CreateTicketsCategory(WrapperTicketsManager.MyIncomingTicketsCategory, this);
  }
}/// <summary>
/// Коллекция соло-версий соло-заявок, которые пользователь, под которым авторизовано данное приложение, создал и которые уже обработаны.
/// </summary>
public ITicketsCategory MyProcessedTicketsCategory
{
  get
  {
    return Registry.Factory.CreateTicketsCategory(WrapperTicketsManager.MyProcessedTicketsCategory, this);
  }
}
   /// <summary>
   /// A missing wrapped manager counts as not alive rather than throwing.
   /// </summary>
   public override bool WrapperIsAlive()
    {return WrapperTicketsManager?.IsAlive ?? false;}
    /// <summary>
    /// The base state is marked first, then the wrapped manager; a null wrapped manager skips only
    /// the second step.
    /// </summary>
    public override void WrapperSignAllDerived()
    {
    base.WrapperSignAllDerived();
    WrapperTicketsManager?.SignAllDerived();
  }/// <summary>
/// Создает асинхронную операцию, что строит таблицу по переданным элементам.
/// </summary>
/// <param name="items">Элементы, из которых требуется построить таблицу.</param>
/// <returns>Созданная асинхронная операция.</returns>
private IAsyncOperation<Interfaces.ITable> CreateTableAsync(Func<IModelCollection<Welletec.Polynom.Wrapper.Common.Extensions.Model.IModelObject>> items)
{
  // Every table is built against the ticket concept only, whichever list supplies the rows.
  return Registry.AsyncOperationRegistry.CreateTableAsyncOperation(new List<IConcept> { Registry.TicketsModelRegistry.TicketConcept }, items);
}
  }
}

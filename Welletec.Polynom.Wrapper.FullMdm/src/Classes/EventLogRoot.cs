/*
 * Wraps an event-log root from the event-log records model as a FullMdm API object that is also a
 * records group. The storage-time and flag attributes are read and written directly on the wrapped
 * root. The logging switch and record adding go instead to the registry's event-loggers source,
 * with FullMdm enums and identifiers converted to core ones on the way. Session groups are created
 * through the event-log records registry and then wrapped by the factory. The session collection
 * member is built lazily on first access and reused afterwards. Search methods wrap each record
 * found into a new model collection.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Events;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.EventLogRecords;
using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Common.Subscriptions;
using SessionResult = Welletec.Polynom.Wrapper.FullMdm.Enums.SessionRecordsGroupResult;
using Attribute = Welletec.Polynom.Wrapper.FullMdm.Attributes.MetaMemberTypeAttribute;
using MemberTypes = Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes;
using ObjectStorageType = Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType;
using IEventLogRoot = Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model.IEventLogRoot;
using IEventRecord = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEventRecord;
using IRecordsGroup = Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model.IRecordsGroup;
using ISessionRecordsGroup = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ISessionRecordsGroup;
using ITimedRecordsGroup = Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model.ITimedRecordsGroup;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
#pragma warning disable format

	[Attributes.GenerationOptionsAttribute(Attributes.GenerationOptions.ShouldBeGenerated)]
	internal class EventLogRoot : RecordsGroup, Interfaces.IEventLogRoot
	{
		/// <summary>
		/// Null until SessionRecordsGroups is first read, then holds the cached collection member.
		/// </summary>
		private ICollectionWrappingMember<ISessionRecordsGroup> _sessionRecordsGroupsMember;

		/// <summary> Модельный конструктор. Применяется из фабрики (по потребности). </summary>
		public EventLogRoot(IEventLogRoot wrapperEventLogRoot, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(wrapperEventLogRoot, registry, subscriptionsManager, objectIdMapper)
		{
			// Assigned before the two lines below, which both read it; the base constructor
			// already received the same object.
			WrapperEventLogRoot = wrapperEventLogRoot;
			MainPropertySubscriber.SubscribeTo(WrapperEventLogRoot, new SubscriptionInfo(SubscriptionPriority.AboveNormal), SubscriptionMode.Auto);
			// On a parse failure, Identifier keeps whatever value it had after the base
			// constructor ran.
			if (Enum.TryParse("EventLogRoot", out Enums.ObjectType type)) Identifier = new ApiObjectIdentifier(type, WrapperEventLogRoot.ObjectId);
		}

		/// <summary>
		/// Resolved from the registry on each access, so it follows whatever source the registry
		/// currently holds.
		/// </summary>
		private EventLoggersSource EventLoggersSource => Registry.EventLoggersSource;

		/// <inheritdoc />
		public override ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(WrapperEventLogRoot.StorageType);

		/// <inheritdoc />
		public override bool WrapperWriteAccess => WrapperEventLogRoot.WriteAccess;

		#region Свойства

		/// <summary> Включение логгирования </summary>
		public bool IsLoggingEnabled
		{
			get
			{
				// This flag lives in the loggers source and is separate from the
				// IsLoggingEnabledGlobal attribute stored on the wrapped root.
				return EventLoggersSource.IsLoggingEnabled;
			}
			set
			{
				EventLoggersSource.IsLoggingEnabled = value;
				// The notification is raised after every set, even when the new value equals the
				// old one.
				OnPropertyChanged ("IsLoggingEnabled");
			}
		}

		#endregion

		#region Функции доступа

		/// <summary> Добавление записи в журнал регистрации </summary>
		public void AddRecord(string message, Enums.EventRecordType type)
		{
			// The FullMdm record type is converted to the model's record type before being handed
			// on.
			EventLoggersSource.AddRecord(message, EnumConverter.FromEventRecordType(type));
		}

		/// <summary> Добавление записи в журнал регистрации </summary>
		public void AddRecord(string message, Enums.EventRecordType type, IApiObject apiObject)
		{
			// The API object's identifier is mapped to a core identifier; apiObject is
			// dereferenced directly, so it must not be null.
			EventLoggersSource.AddRecord(message, EnumConverter.FromEventRecordType(type), Registry.ObjectIdMapper.ToCoreIdentifier(apiObject.Identifier));
		}

		/// <summary> Добавление записи о группе записей сессии работы </summary>
		public ISessionRecordsGroup AddSessionRecordsGroupDirectly(string moduleName, string machineName, [Attributes.GenerationOptionsAttribute(Attributes.GenerationOptions.DontNeedValidChecking)] IUser user, DateTime openingDateTime, DateTime closingDateTime, SessionResult result)
		{
			var sessionResult = EnumConverter.FromSessionRecordsGroupResult(result);
			// A null user passes 0 as the user id. The group is created under the wrapped root
			// with the given times and the converted result.
			var wrapperSessionRecordsGroup = Registry.EventLogRecordsModelRegistry.CreateSessionRecordsGroup(WrapperEventLogRoot, moduleName, machineName, user?.ObjectId ?? 0, 0, openingDateTime, closingDateTime, sessionResult);
			// Wraps the created model group as an ISessionRecordsGroup API object.
			return Registry.Factory.CreateSessionRecordsGroup(wrapperSessionRecordsGroup);
		}

		#endregion

		#region [Collection] SessionRecordsGroups.   Сессии работы (группы записей о сессиях работы).

		/// <summary>
		/// On first read, builds a collection member over the wrapped root's Children, whose
		/// ITimedRecordsGroup items are exposed as ISessionRecordsGroup, and caches it. Later reads
		/// return the same member's Collection.
		/// </summary>
		public IModelCollection<ISessionRecordsGroup> SessionRecordsGroups => (_sessionRecordsGroupsMember ?? (_sessionRecordsGroupsMember = Registry.Factory.CreateCollectionMember<ITimedRecordsGroup, ISessionRecordsGroup>(WrapperEventLogRoot.Children, this, nameof(SessionRecordsGroups)))).Collection;

		#endregion

		#region Разные свойства

		/// <summary> [Attribute]   Автоматическая очистка журнала: время хранения данных, дней </summary>
		[Attribute(MemberTypes.Attribute)]
		public Int32 AutoClearHistoryStorageTimeInDays
		{
			// Passed straight through to the wrapped root, like the two flags below; no logging or
			// change notification is raised here.
			get { return WrapperEventLogRoot.AutoClearHistoryStorageTimeInDays;}
			set { WrapperEventLogRoot.AutoClearHistoryStorageTimeInDays = value;}
		}

		/// <summary> [Attribute]   Признак необходимости логгирования действий </summary>
		[Attribute(MemberTypes.Attribute)]
		public Boolean IsLoggingEnabledGlobal
		{
			get { return WrapperEventLogRoot.IsLoggingEnabledGlobal;}
			set { WrapperEventLogRoot.IsLoggingEnabledGlobal = value;}
		}

		/// <summary> [Attribute]   Признак необходимости автоматической очистки журнала </summary>
		[Attribute(MemberTypes.Attribute)]
		public Boolean IsAutoClearEnabled
		{
			get { return WrapperEventLogRoot.IsAutoClearEnabled;}
			set { WrapperEventLogRoot.IsAutoClearEnabled = value;}
		}

		/// <inheritdoc />
		public IEventLogRoot WrapperEventLogRoot { get; }

		/// <inheritdoc />
		public IRecordsGroup WrapperRecordsGroup => WrapperEventLogRoot;

		#endregion

		#region Методы

		/// <summary> Очистка журнала регистрации </summary>
		[Attributes.MetaOperationOptions(Attributes.OperationOptions.Unsafe)]
		public void ClearLog()
		{
			// Clearing is delegated entirely to the wrapped root.
			WrapperEventLogRoot.ClearLog();
		}

		/// <summary> Поиск записей в журнале регистрации по сообщению </summary>
		[Attributes.MetaOperationOptions(Attributes.OperationOptions.Unsafe)]
		public IModelCollection<IEventRecord> FindEventRecordsContainsMessage(string message)
		{
			var collection = WrapperEventLogRoot.FindEventRecordsContainsMessage(message);
			// A new collection bound to this object's subscriptions manager is built on every
			// call.
			var newCollection = new ModelCollection<IEventRecord>(SubscriptionsManager);
			// The direct cast throws InvalidCastException if the factory returns an object that is
			// not an IEventRecord.
			newCollection.Assign(collection.Select(item => (IEventRecord) Registry.Factory.Create(item)));
			return newCollection;
		}

		/// <summary> Поиск записей в журнале регистрации по сообщению за  указанный временной интервал </summary>
		[Attributes.MetaOperationOptions(Attributes.OperationOptions.Unsafe)]
		public IModelCollection<IEventRecord> FindEventRecordsContainsMessage(string message, DateTime startDateTime, DateTime finishDateTime)
		{
			// Both interval bounds are passed through unchanged; how they are applied is decided
			// by the wrapped root.
			var collection = WrapperEventLogRoot.FindEventRecordsContainsMessage(message, startDateTime, finishDateTime);
			var newCollection = new ModelCollection<IEventRecord>(SubscriptionsManager);
			newCollection.Assign(collection.Select(item => (IEventRecord) Registry.Factory.Create(item)));
			return newCollection;
		}

		#endregion

		#region IsAlive

		/// <inheritdoc />
		public override bool WrapperIsAlive() => WrapperEventLogRoot?.IsAlive ?? false;

		#endregion

		/// <inheritdoc />
		public override void WrapperSignAllDerived()
		{
			// The base class is signed first, then the wrapped root; a null wrapped root is
			// skipped by the null-conditional call.
			base.WrapperSignAllDerived();
			WrapperEventLogRoot?.SignAllDerived();
		}
	}

#pragma warning restore format
}

using System;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Events;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Engine.Common.Identificable;
using Welletec.Polynom.Common.Subscriptions;
using Attribute = Welletec.Polynom.Wrapper.FullMdm.Attributes.MetaMemberTypeAttribute;
using MemberTypes = Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes;
using EventRecordType = Welletec.Polynom.Wrapper.FullMdm.Enums.EventRecordType;
using IApiEntity = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IApiEntity;
using IEventRecord = Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model.IEventRecord;
using ObjectStorageType = Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType;
using TransactionRecordsGroupResult = Welletec.Polynom.Wrapper.FullMdm.Enums.TransactionRecordsGroupResult;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
#pragma warning disable format

	/// <summary>
	/// Read-only API wrapper over one journal record. Every property reads the wrapped record on
	/// each access and caches nothing.
	/// </summary>
	[Attributes.GenerationOptionsAttribute(Attributes.GenerationOptions.ShouldBeGenerated)]
	internal class EventRecord : ApiObject, Interfaces.IEventRecord
	{
		/// <summary> Модельный конструктор. Применяется из фабрики (по потребности). </summary>
		public EventRecord(IEventRecord wrapperEventRecord, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(subscriptionsManager, objectIdMapper, registry)
		{
			// Kept before the subscription and identifier lines below, which both read this
			// property.
			WrapperEventRecord = wrapperEventRecord;
			MainPropertySubscriber.SubscribeTo(WrapperEventRecord, new SubscriptionInfo(SubscriptionPriority.AboveNormal), SubscriptionMode.Auto);
			// Identifier is assigned only when "EventRecord" parses as an ObjectType member.
			if (Enum.TryParse("EventRecord", out Enums.ObjectType type)) Identifier = new ApiObjectIdentifier(type, WrapperEventRecord.ObjectId);
		}

		/// <inheritdoc />
		public override ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(WrapperEventRecord.StorageType);

		/// <inheritdoc />
		public override bool WrapperWriteAccess => WrapperEventRecord.WriteAccess;

		#region Свойства

		/// <summary> [Attribute]   Идентификатор объекта, в отношении которого производилась операция </summary>
		[Attribute(MemberTypes.Attribute)]
		public ApiObjectIdentifier LoggedObjectId => Registry.ObjectIdMapper.ToFullMdmApiObjectIdentifier(CoreObjectIdentifier.Create(WrapperEventRecord.LoggedTypeId, WrapperEventRecord.LoggedObjectId));

		/// <summary> [Attribute]   Сообщение, описывающее событие </summary>
		[Attribute(MemberTypes.Attribute)]
		public string Message => WrapperEventRecord.Message;

		/// <summary> [Attribute]   Тип записи </summary>
		[Attribute(MemberTypes.Attribute)]
		public EventRecordType Type => (EnumConverter.ToEventRecordType(WrapperEventRecord.Type));

		/// <summary> [Attribute]   Дата и время регистрации записи </summary>
		[Attribute(MemberTypes.Attribute)]
		public DateTime DateTime => WrapperEventRecord.DateTime;

		/// <summary> [Role]   Объект, в отношении которого производилась операция </summary>
		[Attribute(MemberTypes.Role)]
		public IApiObject LoggedObject => Registry.Factory.Create(WrapperEventRecord.LoggedObject) as IApiObject;

		/// <summary> [Role]   Ссылка на журнал: по истечении определенного времени  объект перемещается в архивный журнал (архивный журнал регистрации записи) </summary>
		[Attribute(MemberTypes.Role)]
		public IReference Reference => Registry.Factory.Create(WrapperEventRecord.Reference) as IReference;

		/// <summary> [Role]   Пользователь: объект-пользователь создавший запись о событиях,
		/// произошедших тогда, когда сессия работы была установлена с помощью
		/// объекта-пользователя </summary>
		[Attribute(MemberTypes.Role)]
		public IUser User => Registry.Factory.Create(WrapperEventRecord.User) as IUser;

		/// <summary> [Attribute]   Результат: признак успешности транзакции </summary>
		[Attribute(MemberTypes.Attribute)]
		public TransactionRecordsGroupResult Result => (EnumConverter.ToTransactionRecordsGroupResult(WrapperEventRecord.Result));

		/// <inheritdoc />
		public IEventRecord WrapperEventRecord { get; }

		#endregion

		#region IsAlive

		/// <inheritdoc />
		public override bool WrapperIsAlive() => WrapperEventRecord?.IsAlive ?? false;

		#endregion

		/// <inheritdoc />
		public override void WrapperSignAllDerived()
		{
			base.WrapperSignAllDerived();
			// The null-conditional lets the base cleanup still run if the wrapped record is
			// absent.
			WrapperEventRecord?.SignAllDerived();
		}
	}

#pragma warning restore format
}

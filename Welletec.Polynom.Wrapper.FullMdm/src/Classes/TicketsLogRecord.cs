using System;
using System.ComponentModel;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using WrapperTicketsLogs = Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketsLogs;
using EnumConverter = Welletec.Polynom.Wrapper.FullMdm.Helpers.EnumConverter;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
	/// <summary>
	/// Реализация записи отсортированного по названию журнала талонов и выполненных работ
	/// с полными интерфейсами.
	/// </summary>
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	internal class TicketsLogRecord : ApiObject, ITicketsLogRecord
	{
		/// <summary>
		/// Создает реализацию записи отсортированного по названию журнала талонов и выполненных работ
		/// с полными интерфейсами.
		/// </summary>
		/// <param name="wrapperTicketsLogRecord">Запись отсортированного по названию журнала талонов и выполненных работ.</param>
		/// <param name="registry">Реестр FullMdm.</param>
		/// <param name="subscriptionsManager">Менеджер подписок.</param>
		/// <param name="objectIdMapper">Сопоставитель старого и нового идентификаторов объекта.</param>
		public TicketsLogRecord(WrapperTicketsLogs.ITicketsLogRecord wrapperTicketsLogRecord, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
			: base(subscriptionsManager, objectIdMapper, registry)
		{
			// Set before anything else, since the subscription, the identifier and every
			// overridden member read it.
			WrapperTicketsLogRecord = wrapperTicketsLogRecord;

			// Main-property priority makes changes on the wrapped record reach subscribers of this
			// object as its own change notifications.
			MainPropertySubscriber.SubscribeTo(WrapperTicketsLogRecord, new SubscriptionInfo(SubscriptionPriority.MainProperty));
			// Enum.TryParse matches the exact, case-sensitive member name. If ObjectType has no
			// member "TicketsLogRecord", Identifier is left unset here and no exception is thrown.
			// Renaming that member must keep this string in step.
			if (Enum.TryParse("TicketsLogRecord", out ObjectType objectType))
			{
				// The wrapped record's ObjectId is reused, so the record and its wrapper carry the
				// same id.
				Identifier = new(objectType, WrapperTicketsLogRecord.ObjectId);
			}
		}

		/// <summary>
		/// Gets reference on wrapper TicketsLogRecord object.
		/// </summary>
		public WrapperTicketsLogs.ITicketsLogRecord WrapperTicketsLogRecord { get; }

		/// <summary>
		/// Gets wrapper settings of IStoreable interface.
		/// </summary>
		public override ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(((IStoreable)WrapperTicketsLogRecord).StorageType);

		/// <summary>
		/// Gets wrapper settings of IStoreable interface.
		/// </summary>
		public override bool WrapperWriteAccess => ((IStoreable)WrapperTicketsLogRecord).WriteAccess;

		/// <summary>
		/// Gets ticket.
		/// </summary>
		[MetaMemberType(MemberTypes.Role)]
		public ITicket Ticket => Registry.Factory.Create(WrapperTicketsLogRecord.Ticket) as ITicket;

		/// <summary>
		/// Gets the log.
		/// </summary>
		[MetaMemberType(MemberTypes.Role)]
		public ITicketsLog Log => Registry.Factory.Create(WrapperTicketsLogRecord.Log) as ITicketsLog;

		/// <summary>
		/// Gets the name of the ticket.
		/// </summary>
		[MetaMemberType(MemberTypes.Attribute)]
		public string TicketName => WrapperTicketsLogRecord.TicketName;

		/// <summary>
		/// Gets the number of the ticket.
		/// </summary>
		[MetaMemberType(MemberTypes.Attribute)]
		public string TicketNumber => WrapperTicketsLogRecord.TicketNumber;

		/// <summary>
		/// Gets the date of the completion of the ticket.
		/// </summary>
		[MetaMemberType(MemberTypes.Attribute)]
		public DateTime TicketDateOfCompletion => WrapperTicketsLogRecord.TicketDateOfCompletion;

		/// <summary>
		/// Проверяет является ли обёртка жива ещё (не освобождена).
		/// </summary>
		/// <returns>Возвращает true, если не освобождена. В противном случае - false.</returns>
		public override bool WrapperIsAlive() => ((IAbleToDie)WrapperTicketsLogRecord)?.IsAlive ?? false;

		/// <summary>
		/// Выполняет синхронизацию всех внутренних объектов.
		/// </summary>
		public override void WrapperSignAllDerived()
		{
			// Base objects are synchronised before the wrapped record. When
			// WrapperTicketsLogRecord is null, only this base step runs, because the
			// null-conditional call below is skipped.
			base.WrapperSignAllDerived();
			((IModelObject)WrapperTicketsLogRecord)?.SignAllDerived();
		}
	}
}

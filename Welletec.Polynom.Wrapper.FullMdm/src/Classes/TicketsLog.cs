using System;
using Welletec.Polynom.Common.ManagedRef;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using WrapperTicketsLogs = Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketsLogs;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
	using Helpers;

	/// <summary>
    /// Реализация журнала талонов и выполненных работ
    /// с полными интерфейсами.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class TicketsLog : ApiObject, ITicketsLog
    {
        /// <summary>
        /// Создает реализацию журнала талонов и выполненных работ
        /// с полными интерфейсами.
        /// </summary>
        /// <param name="wrapperTicketsLog">Журнал талонов и выполненных работ.</param>
        /// <param name="registry">Реестр FullMdm.</param>
        /// <param name="subscriptionsManager">Менеджер подписок.</param>
        /// <param name="objectIdMapper">Сопоставитель старого и нового идентификаторов объекта.</param>
        public TicketsLog(WrapperTicketsLogs.ITicketsLog wrapperTicketsLog, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(subscriptionsManager, objectIdMapper, registry)
        {
            // Assigned first because the subscription and the identifier below both read this
            // property.
            WrapperTicketsLog = wrapperTicketsLog;

            // Subscribing at main-property priority passes change notifications of the wrapped log
            // on through this object.
            MainPropertySubscriber.SubscribeTo(WrapperTicketsLog, new SubscriptionInfo(SubscriptionPriority.MainProperty));
            // The match is by exact, case-sensitive member name. If ObjectType has no member
            // "TicketsLog", no exception is thrown and Identifier is not set here.
            if (Enum.TryParse("TicketsLog", out ObjectType objectType))
            {
                // The identifier pairs the object type with the wrapped log's own ObjectId, so
                // both objects share one id.
                Identifier = new(objectType, WrapperTicketsLog.ObjectId);
            }
        }

		/// <summary>
		/// Gets reference on the wrapper TicketsLog record.
		/// </summary>
		public WrapperTicketsLogs.ITicketsLog WrapperTicketsLog { get; }

		/// <summary>
		/// Gets wrapper settings of IStoreable interface.
		/// </summary>
		public override bool WrapperWriteAccess => ((IStoreable)WrapperTicketsLog).WriteAccess;

		/// <summary>
		/// Gets owner of tickets log.
		/// </summary>
		[MetaMemberType(MemberTypes.Role)]
		public IApiObject Owner => Registry.Factory.Create(WrapperTicketsLog.Owner) as IApiObject;

		/// <summary>
		/// Gets collection reference on Completed ticket records member.
		/// </summary>
		public IModelCollection<ITicketsLogRecord> CompletedTicketRecords =>
			Registry.Factory.EnsureCollectionMember(ref _completedTicketRecordsMember, WrapperTicketsLog.CompletedTicketRecords, this, "CompletedTicketRecords").Collection;

		/// <summary>
		/// Passed by ref so EnsureCollectionMember can keep the member it ensures between reads of
		/// CompletedTicketRecords.
		/// </summary>
		private SoftReference<ICollectionWrappingMember<ITicketsLogRecord>> _completedTicketRecordsMember;
    }
}

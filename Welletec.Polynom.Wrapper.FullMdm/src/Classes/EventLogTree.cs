/*
 * Wraps an event-log tree view from the event-log records model as a FullMdm tree. It exposes the
 * tree's current time-range filter values and a method to apply a new text and time filter. The
 * constructor stores the wrapped tree, subscribes to it at above-normal priority and derives the
 * API identifier from a parsed type name. Both filter reads and filter changes go through the
 * wrapped tree's EventLogFilter.
 */
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Events;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView;
using Welletec.Polynom.Wrapper.EventLogRecords;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Common.Subscriptions;
using System;
using EventLogTreeViewFilterInformation = Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model.TreeView.EventLogTreeViewFilterInformation;
using ITree = Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView.ITree;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
#pragma warning disable format

	[Attributes.GenerationOptionsAttribute(Attributes.GenerationOptions.ShouldBeGenerated)]
	internal class EventLogTree : Tree, Interfaces.IEventLogTree
	{
		/// <summary> Модельный конструктор. Применяется из фабрики (по потребности). </summary>
		public EventLogTree(EventLogRecords.Extensions.Model.TreeView.EventLogTree wrapperEventLogTree, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(wrapperEventLogTree, registry, subscriptionsManager, objectIdMapper)
		{
			// Assigned first because the subscription and identifier lines below read it.
			WrapperEventLogTree = wrapperEventLogTree;
			MainPropertySubscriber.SubscribeTo(WrapperEventLogTree, new SubscriptionInfo(SubscriptionPriority.AboveNormal), SubscriptionMode.Auto);
			// When the literal does not parse as an ObjectType member, Identifier is not set by
			// this constructor.
			if (Enum.TryParse("EventLogTree", out Enums.ObjectType type)) Identifier = new ApiObjectIdentifier(type, WrapperEventLogTree.ObjectId);
		}

		/// <inheritdoc />
		public override bool WrapperWriteAccess => WrapperEventLogTree.WriteAccess;

		#region Дополнительные

		/// <summary> Обертка модельного дерева. </summary>
		public EventLogRecords.Extensions.Model.TreeView.EventLogTree WrapperEventLogTree { get; }

		/// <summary> Значение фильтрации: начало временного интервала. </summary>
		public DateTime? FilteredFrom => WrapperEventLogTree.EventLogFilter.From;

		/// <summary> Значение фильтрации: конец временного интервала. </summary>
		public DateTime? FilteredTo => WrapperEventLogTree.EventLogFilter.To;

		/// <summary> Фильтрация. </summary>
		/// <param name="filterString">Фильтр: строка. </param>
		/// <param name="from">Фильтр: начало временного интервала. </param>
		/// <param name="to">Фильтр: конец временного интервала. </param>
		public void Filter(string filterString, DateTime? from, DateTime? to)
		{
			// A fresh filter info is built on each call, and a null from or to is passed on as
			// null.
			var info = new EventLogTreeViewFilterInformation { Text = filterString, From = from, To = to };
			// The wrapped tree's filter applies the info, and FilteredFrom and FilteredTo then
			// read back its From and To.
			WrapperEventLogTree.EventLogFilter.Filter(info);
		}

		/// <inheritdoc />
		public ITree WrapperTree => WrapperEventLogTree;

		#endregion
	}

#pragma warning restore format
}

/*
 * Wraps a group right from the properties model as a FullMdm API object. The constructor keeps the
 * wrapped right, subscribes the inherited main property subscriber to it and builds an identifier
 * from the ObjectType member named after the class and the wrapped object's id. Reads of
 * IsOverridden and write access go straight to the wrapped right. Writes of IsOverridden go
 * through the access control event logger, which is handed the assignment to carry out.
 */
using System;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Exceptions;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// Представляет собой объект типа GroupRight.
    /// </summary>
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	internal class GroupRight: StructureRight, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IGroupRight, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IApiObject
	{
		#region properties

		#region new

		/// <summary>
		/// Признак того, что элемент явно выделен на уровне подчиненных
		/// </summary>
		[MetaMemberType(MemberTypes.DerivedAttribute)]
		public bool IsOverridden
		{
			get
			{
				return WrapperGroupRight.IsOverridden;
			}
			set
			{
				// The old value is read through the getter, so it is the wrapped right's current
				// flag; when it equals the new value nothing is written and nothing is logged.
				var oldValue = this.IsOverridden;
				var newValue = value;
				if (oldValue != newValue)
				{
					// The assignment is passed as a lambda, so the logger performs the write
					// itself. The structure item of the right's security and the subject describe
					// the change. The subject is cast to the security model role, which throws
					// InvalidCastException if a non-null subject is some other type.
					Registry.EventLoggersSource.AccessControlLogger.LogGroupRightOverriding(() => WrapperGroupRight.IsOverridden = newValue, WrapperGroupRight.Security.StructureItem, (Welletec.Polynom.Wrapper.Security.Extensions.Model.IRole)WrapperGroupRight.Subject, newValue);
				}
			}
		}

		#endregion

		#endregion

		#region WrapperApiObject



		/// <summary>
		/// Конструктор для GroupRight.
		/// </summary>
		public GroupRight(
			Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IGroupRight wrapperGroupRight,  
			IFullMdmRegistry registry,
			ISubscriptionsManager subscriptionsManager,
			IObjectIdMapper objectIdMapper)
			: base(wrapperGroupRight, registry, subscriptionsManager, objectIdMapper)
		{
			WrapperGroupRight = wrapperGroupRight;
			// Subscribing in Strict mode at normal priority lets the inherited main property
			// subscriber receive events from the wrapped right.
			SubscriberExtensions.SubscribeTo(MainPropertySubscriber, WrapperGroupRight, new SubscriptionInfo(SubscriptionPriority.Normal), SubscriptionMode.Strict);
			// Parsing the class name finds the matching ObjectType member. If no member has that
			// name, this constructor leaves Identifier unassigned.
			if (Enum.TryParse(nameof(GroupRight), out ObjectType objectType))
			{
				Identifier = new ApiObjectIdentifier(objectType, WrapperGroupRight.ObjectId);
			}
		}



		/// <summary>
		/// Свойство, обозначающее есть ли разрешение на изменение объекта (экземпляр WrapperApiObject).
		/// </summary>
		public override bool WrapperWriteAccess
		{
			// Write access is whatever the wrapped right reports, with no check made at this
			// level.
			get => WrapperGroupRight.WriteAccess;
		}

		#endregion

		#region WrapperGroupRight

		/// <summary>
		/// Получить WrapperGroupRight
		/// </summary>
		public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IGroupRight WrapperGroupRight { get; }

		#endregion

		#region WrapperStructureRight

		/// <summary>
		/// Получить WrapperStructureRight
		/// </summary>
		public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IStructureRight WrapperStructureRight => WrapperGroupRight;

		#endregion


	}
}

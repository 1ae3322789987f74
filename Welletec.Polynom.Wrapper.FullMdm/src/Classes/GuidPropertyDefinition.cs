/*
 * Adapts a Guid property definition from the properties model into a FullMdm API property
 * definition. The constructor keeps the wrapped definition, subscribes the inherited main property
 * subscriber to it and sets an identifier from the ObjectType member named after the class.
 * Storage type is converted through EnumConverter, and write access and liveness come from the
 * wrapped definition. The many Wrapper* properties all return the same wrapped instance, each
 * typed as one of the interfaces it implements. This lets code working against deletion,
 * codification, grouping, qualifier or naming interfaces reach that one object.
 * WrapperSignAllDerived marks the base state first and then the wrapped definition.
 */
using System;
using System.ComponentModel;
using System.Data.Common;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Exceptions;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.GuidProperties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;
using EnumConverter = Welletec.Polynom.Wrapper.FullMdm.Helpers.EnumConverter;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// Представляет собой объект типа GuidPropertyDefinition.
    /// </summary>
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	internal partial class GuidPropertyDefinition: PropertyDefinition, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IGuidPropertyDefinition, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IApiObject
	{
		#region properties

		#region new

		/// <summary>
		/// Способ хранения объекта
		/// </summary>
		public override ObjectStorageType WrapperStorageType
		{
			get
			{
				// The wrapped storage type is converted on every read; nothing is cached. Whatever
				// EnumConverter does with a value it cannot map is what a caller gets.
				return EnumConverter.ToObjectStorageType(WrapperGuidPropertyDefinition.StorageType);
			}
		}

		#endregion

		#endregion

		#region WrapperApiObject



		/// <summary>
		/// Конструктор для GuidPropertyDefinition.
		/// </summary>
		public GuidPropertyDefinition(
			Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.GuidProperties.IGuidPropertyDefinition wrapperGuidPropertyDefinition,  
			IFullMdmRegistry registry,
			ISubscriptionsManager subscriptionsManager,
			IObjectIdMapper objectIdMapper)
			: base(wrapperGuidPropertyDefinition, registry, subscriptionsManager, objectIdMapper)
		{
			// Stored first, because the subscription and identifier lines below read this
			// property.
			WrapperGuidPropertyDefinition = wrapperGuidPropertyDefinition;
			// Strict subscription at normal priority, so changes in the wrapped definition reach
			// the inherited main property subscriber.
			SubscriberExtensions.SubscribeTo(MainPropertySubscriber, WrapperGuidPropertyDefinition, new SubscriptionInfo(SubscriptionPriority.Normal), SubscriptionMode.Strict);
			// If ObjectType has no member named GuidPropertyDefinition, this constructor leaves
			// Identifier unassigned.
			if (Enum.TryParse(nameof(GuidPropertyDefinition), out ObjectType objectType))
			{
				Identifier = new ApiObjectIdentifier(objectType, WrapperGuidPropertyDefinition.ObjectId);
			}
		}



		/// <summary>
		/// Свойство, обозначающее есть ли разрешение на изменение объекта (экземпляр WrapperApiObject).
		/// </summary>
		public override bool WrapperWriteAccess
		{
			// Reflects the wrapped definition's own WriteAccess flag.
			get => WrapperGuidPropertyDefinition.WriteAccess;
		}

		#endregion

		#region WrapperGuidPropertyDefinition

		/// <summary>
		/// Получить WrapperGuidPropertyDefinition
		/// </summary>
		public Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.GuidProperties.IGuidPropertyDefinition WrapperGuidPropertyDefinition { get; }

		#endregion

		#region WrapperPropertyDefinition

		/// <summary>
		/// Получить WrapperPropertyDefinition
		/// </summary>
		public Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions.IPropertyDefinition WrapperPropertyDefinition => WrapperGuidPropertyDefinition;

		#endregion

		#region WrapperDeleteableApiObject

		/// <summary>
		/// Получить WrapperDeleteableApiObject
		/// </summary>
		public Welletec.Polynom.Wrapper.Common.Extensions.Model.IDeleteable WrapperDeleteableApiObject => WrapperGuidPropertyDefinition;

		#endregion

		#region WrapperCodeableApiObject

		/// <summary>
		/// Получить WrapperCodeableApiObject
		/// </summary>
		public Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.ICodeableApiObject WrapperCodeableApiObject => WrapperGuidPropertyDefinition;

		#endregion

		#region WrapperAbsoluteCodeableApiObject

		/// <summary>
		/// Получить WrapperAbsoluteCodeableApiObject
		/// </summary>
		public Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.IAbsoluteCodeableApiObject WrapperAbsoluteCodeableApiObject => WrapperGuidPropertyDefinition;

		#endregion

		#region WrapperBaseGroupMember

		/// <summary>
		/// Получить WrapperBaseGroupMember
		/// </summary>
		public Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroupMember WrapperBaseGroupMember => WrapperGuidPropertyDefinition;

		#endregion

		#region WrapperPropertyQualifier

		/// <summary>
		/// Получить WrapperPropertyQualifier
		/// </summary>
		public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyQualifier WrapperPropertyQualifier => WrapperGuidPropertyDefinition;

		#endregion

		#region WrapperAbleToHaveChangeableName

		/// <summary>
		/// Получить WrapperAbleToHaveChangeableName
		/// </summary>
		public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveChangeableName WrapperAbleToHaveChangeableName => WrapperGuidPropertyDefinition;

		#endregion

		#region WrapperAbleToHaveName

		/// <summary>
		/// Получить WrapperAbleToHaveName
		/// </summary>
		public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName WrapperAbleToHaveName => WrapperGuidPropertyDefinition;

		#endregion

		#region WrapperAbleToHaveDescription

		/// <summary>
		/// Получить WrapperAbleToHaveDescription
		/// </summary>
		public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveDescription WrapperAbleToHaveDescription => WrapperGuidPropertyDefinition;

		#endregion


		#region methods

		/// <summary>
		/// Определяет, "жив" ли объект сервера
		/// </summary>
		public override bool WrapperIsAlive()
		{
			// The "as" cast means a wrapped definition that does not implement IAbleToDie counts
			// as not alive. That case returns false rather than throwing.
			return (WrapperGuidPropertyDefinition as IAbleToDie)?.IsAlive ?? false;
		}

		/// <summary>
		/// Помечает дочерние объекты как живые
		/// </summary>
		public override void WrapperSignAllDerived()
		{
			// The base marking runs before the wrapped definition's. If the wrapped object is not
			// an IModelObject, only the base marking takes place.
			base.WrapperSignAllDerived();
			(WrapperGuidPropertyDefinition as IModelObject)?.SignAllDerived();
		}

		#endregion
	}
}

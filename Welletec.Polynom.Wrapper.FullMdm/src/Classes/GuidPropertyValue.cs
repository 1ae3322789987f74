/*
 * Wraps a Guid property value from the properties model as a FullMdm API object that also serves
 * as a plain Guid value. The Guid, storage type, byte form, write access and liveness are all read
 * from the wrapped value each time. Two instances are equal when their wrapped values are equal.
 * The constructor follows the same sequence as the other wrappers: store, subscribe, then set the
 * identifier.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation;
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
    /// Представляет собой объект типа GuidPropertyValue.
    /// </summary>
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	internal partial class GuidPropertyValue: PropertyValue, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IGuidPropertyValue, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IApiObject, Welletec.Polynom.Common.Values.Guid.IGuidValue, System.IEquatable<GuidPropertyValue> 
		{
		#region properties

		#region new

		/// <summary>
		/// Способ хранения объектов типа GuidPropertyValue_1
		/// </summary>
		public override ObjectStorageType WrapperStorageType
		{
			get
			{
				// Converted from the wrapped value's storage type on every read, through
				// EnumConverter.
				return EnumConverter.ToObjectStorageType(WrapperGuidPropertyValue.StorageType);
			}
		}

		/// <summary>
		/// Значение типа Guid
		/// </summary>
		public System.Guid Value => WrapperGuidPropertyValue.Value;

		#endregion

		#endregion

		#region WrapperApiObject



		/// <summary>
		/// Конструктор для GuidPropertyValue.
		/// </summary>
		public GuidPropertyValue(
			Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.GuidProperties.IGuidPropertyValue wrapperGuidPropertyValue,  
			IFullMdmRegistry registry,
			ISubscriptionsManager subscriptionsManager,
			IObjectIdMapper objectIdMapper)
			: base(wrapperGuidPropertyValue, registry, subscriptionsManager, objectIdMapper)
		{
			// Stored before the subscription and identifier steps, which read it.
			WrapperGuidPropertyValue = wrapperGuidPropertyValue;
			SubscriberExtensions.SubscribeTo(MainPropertySubscriber, WrapperGuidPropertyValue, new SubscriptionInfo(SubscriptionPriority.Normal), SubscriptionMode.Strict);
			// The identifier is set only when ObjectType has a member named after this class;
			// otherwise it stays as the base left it.
			if (Enum.TryParse(nameof(GuidPropertyValue), out ObjectType objectType))
			{
				Identifier = new ApiObjectIdentifier(objectType, WrapperGuidPropertyValue.ObjectId);
			}
		}



		/// <summary>
		/// Свойство, обозначающее есть ли разрешение на изменение объекта (экземпляр WrapperApiObject).
		/// </summary>
		public override bool WrapperWriteAccess
		{
			// Mirrors the wrapped value's WriteAccess.
			get => WrapperGuidPropertyValue.WriteAccess;
		}

		#endregion

		#region methods

		#region new

		/// <summary>
		/// Сравнение с другим значением свойства типа Guid
		/// </summary>
		public bool Equals(GuidPropertyValue other)
		{
			// The cast to object selects the Equals(object) overload on the wrapped value. A null
			// other passes null through "?.", so the result depends on how the wrapped type's
			// Equals treats null; with reference equality, two wrappers of one instance are equal.
			return ((object)WrapperGuidPropertyValue).Equals(other?.WrapperGuidPropertyValue);
		}

		#endregion

		#endregion


		#region WrapperGuidPropertyValue

		/// <summary>
		/// Получить WrapperGuidPropertyValue
		/// </summary>
		public Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.GuidProperties.IGuidPropertyValue WrapperGuidPropertyValue { get; }

		#endregion

		#region WrapperPropertyValue

		/// <summary>
		/// Получить WrapperPropertyValue
		/// </summary>
		public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyValue WrapperPropertyValue => WrapperGuidPropertyValue;

		#endregion



		#region methods

		#region new

		public override byte[] ToBytes()
		{
			// The byte form comes entirely from the wrapped value; this class adds nothing to it.
			return WrapperGuidPropertyValue.ToBytes();
		}

		#endregion

		/// <summary>
		/// Определяет, "жив" ли объект сервера
		/// </summary>
		public override bool WrapperIsAlive()
		{
			// A wrapped value that is not IAbleToDie is reported as not alive.
			return (WrapperGuidPropertyValue as IAbleToDie)?.IsAlive ?? false;
		}

		/// <summary>
		/// Помечает дочерние объекты как живые
		/// </summary>
		public override void WrapperSignAllDerived()
		{
			// Base marking first, then the wrapped value's, but only when the wrapped value
			// implements IModelObject.
			base.WrapperSignAllDerived();
			(WrapperGuidPropertyValue as IModelObject)?.SignAllDerived();
		}

		#endregion
	}
}

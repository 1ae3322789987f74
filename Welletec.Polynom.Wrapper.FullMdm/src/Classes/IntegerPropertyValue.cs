/*
 * Exposes an integer property value from the lower wrapper model as a FullMdm API object, passing
 * the wrapped value to the PropertyValue base and keeping it for its own members. The constructor
 * stores, subscribes and identifies it; after that every member reads through to that object at
 * call time. Equality, the integer Value and the byte form are all delegated, so two adapters
 * compare and serialize exactly as their wrapped values do.
 */
using System.Diagnostics.CodeAnalysis;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Common.Values;
using Welletec.Polynom.Engine.Common;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Exceptions;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes;

#region Generated "Don't Touch"

[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
internal partial class IntegerPropertyValue : PropertyValue, IIntegerPropertyValue, IEquatable<IntegerPropertyValue>
{
	#region .ctor

	public IntegerPropertyValue(
		Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.NumericProperties.IntegerProperties.IIntegerPropertyValue wrapperIntegerPropertyValue,
		IFullMdmRegistry registry,
		ISubscriptionsManager subscriptionsManager,
		IObjectIdMapper objectIdMapper)
		: base(wrapperIntegerPropertyValue, registry, subscriptionsManager, objectIdMapper)
	{
		#region Entity Infrastructure

		// Stored first because the subscription and identifier steps read it.
		WrapperIntegerPropertyValue = wrapperIntegerPropertyValue;

		MainPropertySubscriber.SubscribeTo(WrapperIntegerPropertyValue);

		// If ObjectType has no member named exactly IntegerPropertyValue, TryParse returns false
		// and Identifier is not assigned here.
		if (Enum.TryParse<Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType>("IntegerPropertyValue", out var objectType))
		{
			Identifier = new ApiObjectIdentifier(objectType, WrapperIntegerPropertyValue.ObjectId);
		}

		#endregion Entity Infrastructure
	}

	#endregion .ctor

	#region IIntegerPropertyValue

	#region Infrastructure

	public Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.NumericProperties.IntegerProperties.IIntegerPropertyValue WrapperIntegerPropertyValue { get; }
	public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyValue WrapperPropertyValue => WrapperIntegerPropertyValue;
	/// <summary>
	/// Converted on every read; nothing is cached.
	/// </summary>
	public override ObjectStorageType WrapperStorageType => WrapperIntegerPropertyValue.StorageType.ToObjectStorageType();
	public override bool WrapperWriteAccess => WrapperIntegerPropertyValue.WriteAccess;

	#endregion Infrastructure

	#region IEquatable<IntegerPropertyValue>

	#region Methods

	#region Equals

	public bool Equals(IntegerPropertyValue other)
	{
		// Compares wrapped values, not adapter references. When other is null, null is passed to
		// the wrapped Equals, so the result for null is whatever that method returns.
		return WrapperIntegerPropertyValue.Equals(other?.WrapperIntegerPropertyValue);
	}

	#endregion Equals

	#endregion Methods

	#endregion IEquatable<IntegerPropertyValue>

	#endregion IIntegerPropertyValue

	#region IIntegerPropertyValueData

	#region Methods

	#region Value

	/// <summary>
	/// Read from the wrapped value on each access, never cached.
	/// </summary>
	public int Value => WrapperIntegerPropertyValue.Value;

	#endregion Value

	#endregion Methods

	#endregion IIntegerPropertyValueData

	#region IPropertyValue

	#region Infrastructure

	public override byte[] ToBytes()
	{
		// The explicit cast throws InvalidCastException if the wrapped value does not implement
		// IAbstractValue; otherwise the bytes come entirely from the wrapped value.
		return ((IAbstractValue)WrapperIntegerPropertyValue).ToBytes();
	}

	#endregion Infrastructure

	#endregion IPropertyValue

	#region ApiObject

	#region Methods

	#region IsAlive

	public override bool WrapperIsAlive()
	{
		// False when the wrapped value does not implement IAbleToDie.
		return (WrapperIntegerPropertyValue as IAbleToDie)?.IsAlive ?? false;
	}

	#endregion IsAlive

	#region SignAllDerived

	/// <summary>
	/// Лениво расставляет сигнальную связь со всеми расчитывыемыми из базовых объектами, на которые опирается этот объект.
	/// </summary>
	public override void WrapperSignAllDerived()
	{
		// Base links first, then the wrapped value's own links if it is an IModelObject.
		base.WrapperSignAllDerived();
		(WrapperIntegerPropertyValue as IModelObject)?.SignAllDerived();
	}

	#endregion SignAllDerived

	#endregion Methods

	#endregion ApiObject
}
#endregion Generated

#region User_code_V24

// Здесь вы можете дополнить класс своим кодом, включая реализацию своих собственных интерфейсов.
// Вы можете полностью удалить этот комментарий.
// У ВАС НЕ ДОЛЖНО БЫТЬ КОММЕНТАРИЕВ ДЛЯ ГЕНЕРАЦИИ В ФАЙЛЕ С "USER_CODE"

#endregion

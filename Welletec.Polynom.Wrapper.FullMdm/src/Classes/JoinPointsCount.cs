/*
 * Wraps a join points count from the lower wrapper model as a FullMdm API object. It derives
 * straight from ApiObject, whose constructor receives no wrapped object, so this class alone holds
 * the count, subscribes to it and builds its identifier. Its seven properties are plain read-write
 * pass-throughs: an int Value, MinValue and MaxValue, each paired with its own infinity flag, plus
 * IsRange. Nothing is cached or validated here, so every get and set acts on the wrapped object at
 * once.
 */
using System.Diagnostics.CodeAnalysis;
using Welletec.Polynom.Common.Subscriptions;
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
internal class JoinPointsCount : ApiObject, IJoinPointsCount
{
	#region .ctor

	public JoinPointsCount(
		Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.IJoinPointsCount wrapperJoinPointsCount,
		IFullMdmRegistry registry,
		ISubscriptionsManager subscriptionsManager,
		IObjectIdMapper objectIdMapper)
		: base(subscriptionsManager, objectIdMapper, registry)
	{
		#region Entity Infrastructure

		// Assigned before SubscribeTo and ObjectId are read below.
		WrapperJoinPointsCount = wrapperJoinPointsCount;

		// ApiObject was given no wrapped object, so in this constructor this subscription is the
		// only link made to the wrapped count.
		MainPropertySubscriber.SubscribeTo(WrapperJoinPointsCount);

		// If ObjectType has no member named JoinPointsCount, Identifier is not assigned here.
		if (Enum.TryParse<Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType>("JoinPointsCount", out var objectType))
		{
			Identifier = new ApiObjectIdentifier(objectType, WrapperJoinPointsCount.ObjectId);
		}

		#endregion Entity Infrastructure
	}

	#endregion .ctor

	#region IJoinPointsCount

	#region Infrastructure

	public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.IJoinPointsCount WrapperJoinPointsCount { get; }
	/// <summary>
	/// Converted on every read; WriteAccess is likewise forwarded live.
	/// </summary>
	public override ObjectStorageType WrapperStorageType => WrapperJoinPointsCount.StorageType.ToObjectStorageType();
	public override bool WrapperWriteAccess => WrapperJoinPointsCount.WriteAccess;

	#endregion Infrastructure

	#region Properties

	#region IsRange

	/// <summary>
	/// Every property in this region passes both get and set straight through with no local copy.
	/// </summary>
	[MetaMemberType(MemberTypes.Attribute)]
	public bool IsRange
	{
		get { return WrapperJoinPointsCount.IsRange; }
		set { WrapperJoinPointsCount.IsRange = value; }
	}

	#endregion IsRange

	#region Value

	/// <summary>
	/// Value and IsValueInfinity are separate properties; setting one does not touch the other in
	/// this class, so any link between them happens in the wrapped object.
	/// </summary>
	[MetaMemberType(MemberTypes.Attribute)]
	public int Value
	{
		get { return WrapperJoinPointsCount.Value; }
		set { WrapperJoinPointsCount.Value = value; }
	}

	#endregion Value

	#region IsValueInfinity

	[MetaMemberType(MemberTypes.Attribute)]
	public bool IsValueInfinity
	{
		get { return WrapperJoinPointsCount.IsValueInfinity; }
		set { WrapperJoinPointsCount.IsValueInfinity = value; }
	}

	#endregion IsValueInfinity

	#region MinValue

	/// <summary>
	/// No ordering between MinValue and MaxValue is enforced in this class; each setter passes its
	/// value on unchanged.
	/// </summary>
	[MetaMemberType(MemberTypes.Attribute)]
	public int MinValue
	{
		get { return WrapperJoinPointsCount.MinValue; }
		set { WrapperJoinPointsCount.MinValue = value; }
	}

	#endregion MinValue

	#region IsMinValueInfinity

	[MetaMemberType(MemberTypes.Attribute)]
	public bool IsMinValueInfinity
	{
		get { return WrapperJoinPointsCount.IsMinValueInfinity; }
		set { WrapperJoinPointsCount.IsMinValueInfinity = value; }
	}

	#endregion IsMinValueInfinity

	#region MaxValue

	[MetaMemberType(MemberTypes.Attribute)]
	public int MaxValue
	{
		get { return WrapperJoinPointsCount.MaxValue; }
		set { WrapperJoinPointsCount.MaxValue = value; }
	}

	#endregion MaxValue

	#region IsMaxValueInfinity

	[MetaMemberType(MemberTypes.Attribute)]
	public bool IsMaxValueInfinity
	{
		get { return WrapperJoinPointsCount.IsMaxValueInfinity; }
		set { WrapperJoinPointsCount.IsMaxValueInfinity = value; }
	}

	#endregion IsMaxValueInfinity

	#endregion Properties

	#endregion IJoinPointsCount

	#region ApiObject

	#region Methods

	#region IsAlive

	public override bool WrapperIsAlive()
	{
		// False when the wrapped count does not implement IAbleToDie.
		return (WrapperJoinPointsCount as IAbleToDie)?.IsAlive ?? false;
	}

	#endregion IsAlive

	#region SignAllDerived

	/// <summary>
	/// Лениво расставляет сигнальную связь со всеми расчитывыемыми из базовых объектами, на которые опирается этот объект.
	/// </summary>
	public override void WrapperSignAllDerived()
	{
		// Base links first, then the wrapped count's own links if it is an IModelObject.
		base.WrapperSignAllDerived();
		(WrapperJoinPointsCount as IModelObject)?.SignAllDerived();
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

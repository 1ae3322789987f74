/*
 * Adapts an integer property definition from the lower wrapper model into the FullMdm API object
 * model. The constructor hands the wrapped definition to the PropertyDefinition base, keeps it,
 * subscribes to it and builds an identifier from its object id. Every Wrapper… view property
 * returns that one stored instance typed as a different wrapper interface, so all reads and writes
 * reach a single underlying definition. Liveness checks and derived-signal calls are forwarded to
 * the wrapped object only when it implements the matching engine interface; otherwise they fall
 * back to false or do nothing.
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
internal partial class IntegerPropertyDefinition : PropertyDefinition, IIntegerPropertyDefinition
{
	#region .ctor

	public IntegerPropertyDefinition(
		Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.NumericProperties.IntegerProperties.IIntegerPropertyDefinition wrapperIntegerPropertyDefinition,
		IFullMdmRegistry registry,
		ISubscriptionsManager subscriptionsManager,
		IObjectIdMapper objectIdMapper)
		: base(wrapperIntegerPropertyDefinition, registry, subscriptionsManager, objectIdMapper)
	{
		#region Entity Infrastructure

		// Must be assigned before the subscription and identifier steps below, because both read
		// this property; in any other order they would see null.
		WrapperIntegerPropertyDefinition = wrapperIntegerPropertyDefinition;

		// Subscribes to the same instance that was passed to the base constructor, so the base and
		// this subscription refer to one underlying definition.
		MainPropertySubscriber.SubscribeTo(WrapperIntegerPropertyDefinition);

		// The enum member is looked up by its name as a string; if ObjectType has no member named
		// exactly IntegerPropertyDefinition, TryParse returns false and Identifier is not assigned
		// here.
		if (Enum.TryParse<Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType>("IntegerPropertyDefinition", out var objectType))
		{
			// The identifier takes its id from the wrapped object, so it follows the underlying
			// definition rather than this adapter instance.
			Identifier = new ApiObjectIdentifier(objectType, WrapperIntegerPropertyDefinition.ObjectId);
		}

		#endregion Entity Infrastructure
	}

	#endregion .ctor

	#region IIntegerPropertyDefinition

	#region Infrastructure

	/// <summary>
	/// Set only in the constructor; every Wrapper… view below returns this same reference.
	/// </summary>
	public Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.NumericProperties.IntegerProperties.IIntegerPropertyDefinition WrapperIntegerPropertyDefinition { get; }
	public Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions.IPropertyDefinition WrapperPropertyDefinition => WrapperIntegerPropertyDefinition;
	/// <summary>
	/// Converted through ToObjectStorageType on every read and never cached, so a change in the
	/// wrapped StorageType shows at once; WriteAccess below is forwarded live in the same way.
	/// </summary>
	public override ObjectStorageType WrapperStorageType => WrapperIntegerPropertyDefinition.StorageType.ToObjectStorageType();
	public override bool WrapperWriteAccess => WrapperIntegerPropertyDefinition.WriteAccess;

	#endregion Infrastructure

	#region ICoreApiObject

	#region Infrastructure

	/// <summary>
	/// Each view is the stored definition upcast to one wrapper interface; no new object is made,
	/// so all views share one identity.
	/// </summary>
	public IDeleteable WrapperDeleteableApiObject => WrapperIntegerPropertyDefinition;

	#endregion Infrastructure

	#endregion ICoreApiObject

	#region ICodeableApiObject

	#region Infrastructure

	public Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.ICodeableApiObject WrapperCodeableApiObject => WrapperIntegerPropertyDefinition;

	#endregion Infrastructure

	#endregion ICodeableApiObject

	#region IAbsoluteCodeableApiObject

	#region Infrastructure

	public Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.IAbsoluteCodeableApiObject WrapperAbsoluteCodeableApiObject => WrapperIntegerPropertyDefinition;

	#endregion Infrastructure

	#endregion IAbsoluteCodeableApiObject

	#region IBaseGroupMember

	#region Infrastructure

	public Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroupMember WrapperBaseGroupMember => WrapperIntegerPropertyDefinition;

	#endregion Infrastructure

	#endregion IBaseGroupMember

	#region IPropertyQualifier

	#region Infrastructure

	public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyQualifier WrapperPropertyQualifier => WrapperIntegerPropertyDefinition;

	#endregion Infrastructure

	#endregion IPropertyQualifier

	#region IAbleToHaveChangeableName

	#region Infrastructure

	public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveChangeableName WrapperAbleToHaveChangeableName => WrapperIntegerPropertyDefinition;

	#endregion Infrastructure

	#endregion IAbleToHaveChangeableName

	#region IAbleToHaveName

	#region Infrastructure

	public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName WrapperAbleToHaveName => WrapperIntegerPropertyDefinition;

	#endregion Infrastructure

	#endregion IAbleToHaveName

	#region IAbleToHaveDescription

	#region Infrastructure

	public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveDescription WrapperAbleToHaveDescription => WrapperIntegerPropertyDefinition;

	#endregion Infrastructure

	#endregion IAbleToHaveDescription

	#endregion IIntegerPropertyDefinition

	#region ApiObject

	#region Methods

	#region IsAlive

	public override bool WrapperIsAlive()
	{
		// Returns false when the wrapped object does not implement IAbleToDie, so such a
		// definition counts as not alive instead of throwing.
		return (WrapperIntegerPropertyDefinition as IAbleToDie)?.IsAlive ?? false;
	}

	#endregion IsAlive

	#region SignAllDerived

	/// <summary>
	/// Лениво расставляет сигнальную связь со всеми расчитывыемыми из базовых объектами, на которые опирается этот объект.
	/// </summary>
	public override void WrapperSignAllDerived()
	{
		// Base links are set first; then the wrapped definition's own SignAllDerived runs only if
		// it is an IModelObject, and is skipped silently otherwise.
		base.WrapperSignAllDerived();
		(WrapperIntegerPropertyDefinition as IModelObject)?.SignAllDerived();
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

/*
 * Exposes a table-valued property of the wrapper model as an API object. Most members forward to
 * the wrapped ITablePropertyValue, viewing it through whichever interface each one needs, and any
 * wrapper object they return is turned into its API counterpart through Registry.Factory. The
 * constructor stores the wrapper that every other member reads, subscribes the base
 * MainPropertySubscriber to it and sets Identifier. Collection members are built once on first
 * read and cached in private fields. Role members are mapped through the factory again on every
 * read.
 */
using System;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Common.Values;
using Welletec.Polynom.Common.Values.Table;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes;

[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
internal partial class TablePropertyValue : PropertyValue, ITablePropertyValue
{
	/// <summary>
	/// Each of the four member fields starts null and is filled on the first read of its matching
	/// property; after that, the same wrapping member and its Collection are returned on every
	/// later read.
	/// </summary>
	private ICollectionWrappingMember<IAppointedFormula> _allAppointedFormulasMember;

	private ICollectionWrappingMember<IAppointedFormula> _appointedFormulasMember;

	private ICollectionWrappingMember<ITablePropertyValueColumn> _columnsMember;

	private ICollectionWrappingMember<ITablePropertyRow> _rowsMember;

	private FormulaAppointerLogger FormulaAppointerLogger => Registry.EventLoggersSource.FormulaAppointerLogger;


	public override ObjectStorageType WrapperStorageType => ((IStoreable)WrapperTablePropertyValue).StorageType.ToObjectStorageType();

	public override bool WrapperWriteAccess => ((IStoreable)WrapperTablePropertyValue).WriteAccess;

	public Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TableProperties.ITablePropertyValue WrapperTablePropertyValue { get; }

	/// <summary>
	/// The ?? assignment builds the wrapping member over the wrapper's AppointedFormulas only while
	/// the field is still null, passing this object and the literal member name along.
	/// </summary>
	public IModelCollection<IAppointedFormula> AppointedFormulas => ((IBaseCollectionWrappingMember<IAppointedFormula>)(_appointedFormulasMember ?? (_appointedFormulasMember = Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IAppointedFormula, IAppointedFormula>(((Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IFormulaAppointer)WrapperTablePropertyValue).AppointedFormulas, this, "AppointedFormulas")))).Collection;

	public IModelCollection<IAppointedFormula> AllAppointedFormulas => ((IBaseCollectionWrappingMember<IAppointedFormula>)(_allAppointedFormulasMember ?? (_allAppointedFormulasMember = Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IAppointedFormula, IAppointedFormula>(((Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IFormulaAppointer)WrapperTablePropertyValue).AllAppointedFormulas, this, "AllAppointedFormulas")))).Collection;

	[MetaMemberType(MemberTypes.Derived)]
	public IAbstractValue[][] Value => ((ITableValue)WrapperTablePropertyValue).Value;

	/// <summary>
	/// An empty table array still counts as non-null; only a null Value makes IsNull true.
	/// </summary>
	public override bool IsNull => Value == null;

	[MetaMemberType(MemberTypes.Role)]
	public IPropertyOwner Owner => Registry.Factory.Create(WrapperTablePropertyValue.Owner) as IPropertyOwner;

	public IModelCollection<ITablePropertyRow> Rows => ((IBaseCollectionWrappingMember<ITablePropertyRow>)(_rowsMember ?? (_rowsMember = Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TableProperties.ITablePropertyRow, ITablePropertyRow>(WrapperTablePropertyValue.Rows, this, "Rows")))).Collection;

	public IModelCollection<ITablePropertyValueColumn> Columns => ((IBaseCollectionWrappingMember<ITablePropertyValueColumn>)(_columnsMember ?? (_columnsMember = Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TableProperties.ITablePropertyValueColumn, ITablePropertyValueColumn>(WrapperTablePropertyValue.Columns, this, "Columns")))).Collection;

	[MetaMemberType(MemberTypes.Role)]
	public IPropertyQualifier Qualifier => Registry.Factory.Create(WrapperTablePropertyValue.Qualifier) as IPropertyQualifier;

	public Guid Id => ((Welletec.Polynom.Wrapper.Common.Extensions.Model.IAbleToHaveId)WrapperTablePropertyValue).Id;

	/// <summary>
	/// This view and the next return the same instance as WrapperTablePropertyValue, typed as the
	/// formula-appointer and base property-value interfaces.
	/// </summary>
	public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IFormulaAppointer WrapperFormulaAppointer => WrapperTablePropertyValue;

	public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyValue WrapperPropertyValue => WrapperTablePropertyValue;

	public TablePropertyValue(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TableProperties.ITablePropertyValue wrapperTablePropertyValue, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
		: base((Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyValue)wrapperTablePropertyValue, registry, subscriptionsManager, objectIdMapper)
	{
		// Assigned before the subscription and identifier steps below, because both of them read
		// this property.
		WrapperTablePropertyValue = wrapperTablePropertyValue;
		MainPropertySubscriber.SubscribeTo((IPublisher)WrapperTablePropertyValue, new SubscriptionInfo(SubscriptionPriority.High), default(SubscriptionMode));
		// If ObjectType has no member with this name, TryParse returns false and Identifier is not
		// assigned here.
		if (Enum.TryParse<ObjectType>("TablePropertyValue", out var result))
		{
			Identifier = new ApiObjectIdentifier(result, ((IIdentificable)WrapperTablePropertyValue).ObjectId);
		}
	}

	public IAsyncOperation EvaluateFormulasAsync()
	{
		// The registry builds the operation from this object, and it is returned as is, without
		// being awaited here.
		return Registry.AsyncOperationRegistry.CreateEvaluateAppointerFormulaAsyncOperation(this);
	}

	public IAppointedFormula AddAppointedFormula(IFormulaTargetQualifier formulaTargetQualifier, IFormula formula)
	{
		FormulaAppointerLogger formulaAppointerLogger = FormulaAppointerLogger;
		// The delegate takes the qualifier, appointer and formula as parameters instead of
		// capturing them, and performs the add on the wrapper appointer.
		Func<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IFormulaTargetQualifier, Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IFormulaAppointer, Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IFormula, Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IAppointedFormula> method = (Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IFormulaTargetQualifier conceptPropertySource, Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IFormulaAppointer wrapperFormulaAppointer, Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IFormula wrapperFormula) => wrapperFormulaAppointer.AddAppointedFormula(conceptPropertySource, wrapperFormula);
		// formulaTargetQualifier is dereferenced without a null check, so a null qualifier throws
		// NullReferenceException here, while a null formula is passed on as null.
		Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IAppointedFormula appointedFormula = formulaAppointerLogger.LogAddingAppointedFormula(method, formulaTargetQualifier.WrapperFormulaTargetQualifier, WrapperFormulaAppointer, formula?.WrapperFormula);
		// The wrapper formula returned by the logger is mapped to its API object; a result that is
		// not an IAppointedFormula becomes null.
		return Registry.Factory.Create(appointedFormula) as IAppointedFormula;
	}

	public bool CanAddAppointedFormula(IFormulaTargetQualifier formulaTargetQualifier, IFormula formula)
	{
		// Both arguments use null-conditional access here, so null inputs reach the wrapper's
		// check as null instead of throwing.
		return ((Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IFormulaAppointer)WrapperTablePropertyValue).CanAddAppointedFormula(formulaTargetQualifier?.WrapperFormulaTargetQualifier, formula?.WrapperFormula);
	}

	public override byte[] ToBytes()
	{
		return ((IAbstractValue)WrapperTablePropertyValue).ToBytes();
	}

	[MetaOperationOptions(OperationOptions.Unsafe)]
	public ITablePropertyRow AddRow()
	{
		Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TableProperties.ITablePropertyRow row = WrapperTablePropertyValue.AddRow();
		return Registry.Factory.Create(row) as ITablePropertyRow;
	}

	public override bool WrapperIsAlive()
	{
		// A null wrapper makes ?. yield null, and ?? turns that into false; a non-null wrapper
		// that lacks IAbleToDie would make the cast throw.
		return ((IAbleToDie)WrapperTablePropertyValue)?.IsAlive ?? false;
	}

	public override void WrapperSignAllDerived()
	{
		// The base signing runs before the wrapper's own SignAllDerived; the ?. skips the wrapper
		// call when the reference is null.
		base.WrapperSignAllDerived();
		((IModelObject)WrapperTablePropertyValue)?.SignAllDerived();
	}
}

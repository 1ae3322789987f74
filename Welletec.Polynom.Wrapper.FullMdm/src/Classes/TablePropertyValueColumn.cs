/*
 * Exposes one column of a table property value as an API object whose members forward straight to
 * the wrapped column. Role getters map wrapper objects through Registry.Factory on each read, and
 * the matching setters unwrap the API object, so assigning null writes null into the wrapper. The
 * constructor stores the wrapper, subscribes MainPropertySubscriber to it and sets Identifier, in
 * that order because the later steps read the stored wrapper.
 */
using System;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes;

[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
internal class TablePropertyValueColumn : ApiObject, ITablePropertyValueColumn
{
	public Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TableProperties.ITablePropertyValueColumn WrapperTablePropertyValueColumn { get; }

	public override bool WrapperWriteAccess => ((IStoreable)WrapperTablePropertyValueColumn).WriteAccess;

	[MetaMemberType(MemberTypes.Role)]
	public ITablePropertyValue OwnerValue => Registry.Factory.Create(WrapperTablePropertyValueColumn.OwnerValue) as ITablePropertyValue;

	[MetaMemberType(MemberTypes.Role)]
	public ITablePropertyDefinitionColumn TablePropertyDefinitionColumn => Registry.Factory.Create(WrapperTablePropertyValueColumn.TablePropertyDefinitionColumn) as ITablePropertyDefinitionColumn;

	[MetaMemberType(MemberTypes.Role)]
	public IFormula Formula
	{
		get
		{
			// Gives null when the factory result is not an IFormula.
			return Registry.Factory.Create(WrapperTablePropertyValueColumn.Formula) as IFormula;
		}
		set
		{
			// A null value clears the wrapper's Formula rather than throwing.
			WrapperTablePropertyValueColumn.Formula = value?.WrapperFormula;
		}
	}

	[MetaMemberType(MemberTypes.Role)]
	public IMeasureUnit MeasureUnit
	{
		get
		{
			return Registry.Factory.Create(WrapperTablePropertyValueColumn.MeasureUnit) as IMeasureUnit;
		}
		set
		{
			// Same pattern as Formula: null is written through as null.
			WrapperTablePropertyValueColumn.MeasureUnit = value?.WrapperMeasureUnit;
		}
	}

	[MetaMemberType(MemberTypes.Attribute)]
	public int Width
	{
		get
		{
			return WrapperTablePropertyValueColumn.Width;
		}
		set
		{
			// No range check is made here; the value reaches the wrapper unchanged.
			WrapperTablePropertyValueColumn.Width = value;
		}
	}

	[MetaMemberType(MemberTypes.Attribute)]
	public bool IsFormulaOverriddenByNull
	{
		get
		{
			return WrapperTablePropertyValueColumn.IsFormulaOverriddenByNull;
		}
		set
		{
			WrapperTablePropertyValueColumn.IsFormulaOverriddenByNull = value;
		}
	}

	public TablePropertyValueColumn(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TableProperties.ITablePropertyValueColumn wrapperTablePropertyValueColumn, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
		: base(subscriptionsManager, objectIdMapper, registry)
	{
		WrapperTablePropertyValueColumn = wrapperTablePropertyValueColumn;
		MainPropertySubscriber.SubscribeTo((IPublisher)WrapperTablePropertyValueColumn, new SubscriptionInfo(SubscriptionPriority.High), default(SubscriptionMode));
		// Identifier stays unassigned here if ObjectType has no TablePropertyValueColumn member.
		if (Enum.TryParse<ObjectType>("TablePropertyValueColumn", out var result))
		{
			Identifier = new ApiObjectIdentifier(result, ((IIdentificable)WrapperTablePropertyValueColumn).ObjectId);
		}
	}

	public override void WrapperSignAllDerived()
	{
		base.WrapperSignAllDerived();
		// Base signing first, then the wrapper column's own; the ?. skips a null wrapper.
		WrapperTablePropertyValueColumn?.SignAllDerived();
	}
}

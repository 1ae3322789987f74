/*
 * Exposes an evaluation-property object from the properties model through the FullMdm API layer.
 * Reads go straight to the wrapped object, while changes to the formula and to the
 * use-property-value flag go through the property-owner event logger. The constructor stores the
 * wrapped object, subscribes to it and builds the API identifier. Getters turn wrapped model
 * objects into API objects via the registry factory. Setters compare the old and new values and
 * call the logger only when they differ, handing it a lambda that performs the actual assignment.
 */
using System;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Events;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;

using Welletec.Polynom.Common.Subscriptions;
using Attribute = Welletec.Polynom.Wrapper.FullMdm.Attributes.MetaMemberTypeAttribute;
using MemberTypes = Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes;
using IAppointedFormula = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAppointedFormula;
using IEvaluationPropertyInfo = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IEvaluationPropertyInfo;
using IFormula = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IFormula;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
#pragma warning disable format

	[Attributes.GenerationOptionsAttribute(Attributes.GenerationOptions.ShouldBeGenerated)]
	internal class EvaluationPropertyInfo : ApiObject, Interfaces.IEvaluationPropertyInfo
	{
		/// <summary> Модельный конструктор. Применяется из фабрики (по потребности). </summary>
		public EvaluationPropertyInfo(IEvaluationPropertyInfo wrapperEvaluationPropertyInfo, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(subscriptionsManager, objectIdMapper, registry)
		{
			// Assigned first because the subscription and identifier lines below both read it.
			WrapperEvaluationPropertyInfo = wrapperEvaluationPropertyInfo;
			// Registers the wrapped object with the base class's main property subscriber at
			// AboveNormal priority in Auto mode.
			MainPropertySubscriber.SubscribeTo(WrapperEvaluationPropertyInfo, new SubscriptionInfo(SubscriptionPriority.AboveNormal), SubscriptionMode.Auto);
			// If the literal name does not parse as an ObjectType member, this constructor leaves
			// Identifier unset.
			if (Enum.TryParse("EvaluationPropertyInfo", out Enums.ObjectType type)) Identifier = new ApiObjectIdentifier(type, WrapperEvaluationPropertyInfo.ObjectId);
		}

		/// <summary>
		/// Looked up through the registry on every access rather than cached in a field.
		/// </summary>
		private PropertyOwnerLogger PropertyOwnerLogger => Registry.EventLoggersSource.PropertyOwnerLogger;

		/// <inheritdoc />
		public override bool WrapperWriteAccess => WrapperEvaluationPropertyInfo.WriteAccess;

		#region Свойства

		/// <summary> [Role]   Формула. (Тип: IFormula, входящий в пакет: Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas) </summary>
		[Attribute(MemberTypes.RoleDefault)]
		public IFormula Formula
		{
			// The factory wraps the model formula, and the 'as' cast yields null when the created
			// object is not an IFormula.
			get { return Registry.Factory.Create(WrapperEvaluationPropertyInfo.Formula) as IFormula; }
			set
			{
				// Compares the underlying wrapped formulas rather than the API objects the getter
				// builds; a null API value maps to a null wrapped formula.
				var previousValue = Formula?.WrapperFormula;
				var newValue = value?.WrapperFormula;
				// Assigning the same formula, or null over null, skips the logger entirely.
				// Otherwise the logger gets the owner, contract source, old and new values, plus a
				// lambda that ignores its owner and source arguments and writes the formula onto
				// this wrapped object.
				if (!ReferenceEquals(previousValue, newValue)) PropertyOwnerLogger.LogSettingFormulaToProperty((owner, source, formula) => WrapperEvaluationPropertyInfo.Formula = formula, WrapperEvaluationPropertyInfo.PropertyOwner, WrapperEvaluationPropertyInfo.ContractPropertySource, previousValue, newValue);
			}
		}

		/// <summary> [Attribute]   Признак использования значения свойства при вычислении.</summary>
		[Attribute(MemberTypes.Attribute)]
		public bool UsePropertyValue
		{
			get { return WrapperEvaluationPropertyInfo.UsePropertyValue; }
			set
			{
				// Same pattern as Formula: setting true when the wrapped value is already true
				// does nothing and logs nothing.
				var previousValue = UsePropertyValue;
				var newValue = value;
				// The lambda writes its third argument onto the wrapped object, so the logger
				// decides when the assignment happens.
				if (previousValue != newValue) PropertyOwnerLogger.LogSettingUsePropertyValueForEvaluationOfProperty((owner, source, usePropertyValue) => WrapperEvaluationPropertyInfo.UsePropertyValue = usePropertyValue, WrapperEvaluationPropertyInfo.PropertyOwner, WrapperEvaluationPropertyInfo.ContractPropertySource, previousValue, newValue);
			}
		}

		/// <summary> [Role]   Назначенная формула. (Тип: IAppointedFormula, входящий в пакет: Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas) </summary>
		[Attribute(MemberTypes.RoleDefault)]
		public IAppointedFormula AppointedFormula => Registry.Factory.Create(WrapperEvaluationPropertyInfo.AppointedFormula) as IAppointedFormula;

		/// <inheritdoc />
		public IEvaluationPropertyInfo WrapperEvaluationPropertyInfo { get; }

		#endregion
	}

#pragma warning restore format
}

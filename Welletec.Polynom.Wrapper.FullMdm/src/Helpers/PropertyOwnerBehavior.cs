using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties;
using System.Linq;
using IPropertyOwner = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner;
using IContractRealization = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts.IContractRealization;
using IContract = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IContract;
using IContractPropertySource = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IContractPropertySource;

namespace Welletec.Polynom.Wrapper.FullMdm.Helpers
{
	/// <summary>
	/// Поведение владельца свойств
	/// </summary>
	public class PropertyOwnerBehavior
	{
		/// <summary>
		/// Set once in the constructor; every formula, contract and dynamic-property operation
		/// reads the factory and loggers from this registry.
		/// </summary>
		private readonly IFullMdmRegistry _registry;

		/// <summary>
		/// Логгер владельца свойств
		/// </summary>
		private PropertyOwnerLogger PropertyOwnerLogger
		{
			// Read from the registry on each access rather than cached, so the logger currently
			// held by the registry is always the one used.
			get { return _registry.EventLoggersSource.PropertyOwnerLogger; }
		}

		/// <summary>
		/// CTOR
		/// </summary>
		/// <param name="registry"></param>
		public PropertyOwnerBehavior(IFullMdmRegistry registry)
		{
			_registry = registry;
		}

		/// <summary>
		/// Подсчет формул
		/// </summary>
		/// <param name="propertyOwner"></param>
		/// <param name="formula"> null - для всех формул</param>
		/// <param name="ignoreEvents"></param>
		public void EvaluateFormulas(IPropertyOwner propertyOwner, 
			Properties.Extensions.Model.Formulas.IFormula formula = null, 
			bool ignoreEvents = false)
		{
			// Inaccessible or no longer alive owners are skipped silently, with nothing evaluated
			// and nothing logged.
			if (!CanEvaluateFormula(propertyOwner)) return;

			// IgnoreEvents is added to the option flags only when requested; the same flag is also
			// passed separately to GetOwnerProperties.
			var options = ignoreEvents
				? OwnerPropertiesOptions.ForTablesAndLinks |
				  OwnerPropertiesOptions.Unique |
				  OwnerPropertiesOptions.IgnoreEvents
				: OwnerPropertiesOptions.ForTablesAndLinks |
				  OwnerPropertiesOptions.Unique;

			var properties = propertyOwner.GetOwnerProperties(options, ignoreEvents);
			// A null formula selects every formula property; only conceptual properties are kept,
			// the rest are dropped without notice.
			var conceptualProperties = properties.GetFormulaProperties(formula)
				.OfType<IConceptualProperty>();

			//При вычислении svg-формулы она лочит владельца и разлочивает только когда само досчиталось, 
			//вычисление же формулы, зависящей от этой формулы, завершается раньше
			var propertiesForEvaluation = conceptualProperties.Reverse();

			// Evaluation follows the reversed order, so the last formula property returned is
			// computed first.
			foreach (var prop in propertiesForEvaluation)
			{
				EvaluateFormula(prop);
			}
		}

		/// <summary>
		/// Подсчет формулы
		/// </summary>
		/// <param name="property"></param>
		public void EvaluateFormula(IConceptualProperty property)
		{
			// Checked again per property because this method is public and may be called without
			// EvaluateFormulas; read-only properties are skipped.
			if (!CanEvaluateFormula(property.PropertyOwner) || !property.WriteAccess)
				return;

			// The evaluation runs inside the logger so the value change is recorded together with
			// the property and its owner.
			PropertyOwnerLogger.LogPropertyValueEvaluating(
				() => property.EvaluationPropertyInfo.Evaluate(_registry.Factory.CheckProtectionCallbackFunc()),
				property,
				property.PropertyOwner);
		}

		/// <summary>
		/// Может ли вычисляться формула
		/// </summary>
		/// <param name="propertyOwner"></param>
		/// <returns></returns>
		private bool CanEvaluateFormula(IPropertyOwner propertyOwner)
		{
			// Both the protection check and the alive check must pass; the protection callback is
			// fetched anew from the factory on each call.
			return _registry.Factory.CheckProtectionCallbackFunc().CheckAccess(propertyOwner)
				   && propertyOwner.IsAlive;
		}

		/// <summary>
		/// Типизировать свойство определенного контракта
		/// </summary>
		/// <param name="propertyOwner"></param>
		/// <param name="contract"></param>
		/// <returns></returns>
		public IContractRealization RealizeContract(IPropertyOwner propertyOwner,
			IContract contract)
		{
			// A null contract is passed on as a null wrapper contract; the realization itself
			// happens inside the logging call.
			return PropertyOwnerLogger.LogRealizingOwnContract(
				(processingPropertyOwner, processingContract) =>
					processingPropertyOwner.RealizeContract(processingContract),
				propertyOwner, contract?.WrapperContract);
		}

		/// <summary>
		/// Удаление возможности использования контракта в свойствах объекта
		/// </summary>
		/// <param name="propertyOwner"></param>
		/// <param name="contract"></param>
		/// <returns></returns>
		public bool DerealizeContract(IPropertyOwner propertyOwner,
			IContract contract)
		{
			// Returns whatever the owner reports for the derealization, recorded by the logger.
			return PropertyOwnerLogger.LogDerealizingOwnContract(
				(processingPropertyOwner, processingContract) =>
					processingPropertyOwner.DerealizeContract(processingContract),
				propertyOwner, contract?.WrapperContract);
		}

		/// <summary>
		/// Добавление динамического свойства
		/// </summary>
		/// <param name="propertyOwner"></param>
		/// <param name="contractPropertySource">
		/// Источник свойства (Свойства, которыми владеет обертка, и источник создают наборы свойств)
		/// </param>
		public void AddDynamicProperty(IPropertyOwner propertyOwner,
			IContractPropertySource contractPropertySource)
		{
			// The logger's lambda arguments are ignored; the captured owner and wrapper source are
			// used directly.
			PropertyOwnerLogger.LogAddDynamicProperty(
				(_, _) => propertyOwner.AddDynamicProperty(
					contractPropertySource?.WrapperContractPropertySource),
				propertyOwner,
				contractPropertySource?.WrapperContractPropertySource);
		}
	}
}
